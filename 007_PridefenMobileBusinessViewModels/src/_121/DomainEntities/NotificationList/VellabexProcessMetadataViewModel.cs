/*
 * Links a process id string to the notification metadata, a list of id-and-label fields, that
 * applies to that process.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._121.DomainEntities.NotificationList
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
