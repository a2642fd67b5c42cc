/*
 * Extends the inherited operation with two endpoints, one for the notification list and one for
 * document search, plus a list of metadata per process. Each member is a settable data member with
 * no default value.
 */
using Pridefen.Mobile.Business.ViewModels.Versions._121.DomainEntities;
using Pridefen.Mobile.Business.ViewModels.Versions._121.DomainEntities.NotificationList;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._121.Operations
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
