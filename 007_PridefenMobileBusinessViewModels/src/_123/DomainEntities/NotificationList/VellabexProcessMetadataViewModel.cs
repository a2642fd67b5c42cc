/*
 * Links a process identifier string to its notification metadata. Neither property has a default,
 * so either may be null.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.DomainEntities.NotificationList
{
    [DataContract]
    public class VellabexProcessMetadataViewModel
    {
        [DataMember]
        public string ProcessId { get; set; }

        [DataMember]
        public VellabexNotificationMetadataViewModel Metadata { get; set; }
    }
}
