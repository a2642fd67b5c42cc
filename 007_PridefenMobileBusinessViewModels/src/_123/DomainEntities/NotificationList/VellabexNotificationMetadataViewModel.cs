/*
 * Holds a list of metadata field entries. Nothing here creates the list, so it stays null until
 * assigned or deserialized.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.DomainEntities.NotificationList
{
    [DataContract]
    public class VellabexNotificationMetadataViewModel
    {
        [DataMember]
        public List<VellabexMetadataFieldViewModel> Fields { get; set; }
    }
}
