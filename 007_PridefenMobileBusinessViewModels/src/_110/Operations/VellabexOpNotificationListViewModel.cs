/*
 * Notification list operation: it adds one endpoint for listing notifications, a separate endpoint
 * for searching documents, and a list of metadata entries, one per process.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._110.DomainEntities;
using Pridefen.Mobile.Business.ViewModels.Versions._110.DomainEntities.NotificationList;

namespace Pridefen.Mobile.Business.ViewModels.Versions._110.Operations
{
    [DataContract]
    public class VellabexOpNotificationListViewModel : VellabexOperationViewModel
    {
        [DataMember]
        public VellabexEndPointViewModel NotificationListEndPoint { get; set; }

        [DataMember]
        public VellabexEndPointViewModel SearchDocumentsEndPoint { get; set; }

        [DataMember]
        public List<VellabexProcessMetadataViewModel> ProcessesMetadata { get; set; }
    }
}
