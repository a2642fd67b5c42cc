/*
 * Pairs a process id string with its notification metadata. Both are plain setters and may be
 * null.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.DomainEntities.NotificationList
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
