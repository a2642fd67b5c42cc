/*
 * Links a process id, kept as a string, to the metadata fields defined for that process.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._120.DomainEntities.NotificationList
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
