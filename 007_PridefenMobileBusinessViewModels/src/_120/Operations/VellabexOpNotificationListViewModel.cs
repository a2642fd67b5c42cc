/*
 * Extends the base operation contract with two endpoints, one for the notification list and one
 * for searching documents, and with a list of per-process metadata entries. All three are
 * serialized as plain data members.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._120.DomainEntities.NotificationList;

namespace Pridefen.Mobile.Business.ViewModels.Versions._120.Operations
{
    [DataContract]
    public class VellabexOpNotificationListViewModel : DomainEntities.VellabexOperationViewModel
    {
        [DataMember]
        public DomainEntities.VellabexEndPointViewModel NotificationListEndPoint { get; set; }
        [DataMember]
        public DomainEntities.VellabexEndPointViewModel SearchDocumentsEndPoint { get; set; }

        /// <summary>
        /// No default list is created, so this stays null when it is not assigned or is absent from
        /// a deserialized payload.
        /// </summary>
        [DataMember]
        public List<VellabexProcessMetadataViewModel> ProcessesMetadata { get; set; }
    }
}
