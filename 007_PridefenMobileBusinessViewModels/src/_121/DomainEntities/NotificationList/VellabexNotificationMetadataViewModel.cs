/*
 * Holds the list of id-and-label metadata fields. VellabexProcessMetadataViewModel pairs one of
 * these with a process id.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._121.DomainEntities.NotificationList
{
    [DataContract]
    public class VellabexNotificationMetadataViewModel
    {
        [DataMember]
        public List<VellabexMetadataFieldViewModel> Fields { get; set; }
    }
}
