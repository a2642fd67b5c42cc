/*
 * Holds the field list for one set of notification metadata. Fields has no initializer, so it is
 * null until assigned.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.DomainEntities.NotificationList
{
    [DataContract]
    public class VellabexNotificationMetadataViewModel
    {
        [DataMember]
        public List<VellabexMetadataFieldViewModel> Fields { get; set; }
    }
}
