/*
 * An operation entry for a notification list. Besides the inherited operation fields, it carries
 * one endpoint for the list, one for searching documents, and metadata for each process. The
 * constructor sets nothing, so all three members stay null until they are assigned.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._123.DomainEntities;
using Pridefen.Mobile.Business.ViewModels.Versions._123.DomainEntities.NotificationList;


namespace Pridefen.Mobile.Business.ViewModels.Versions._123.Operations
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

        public VellabexOpNotificationListViewModel()
        {
            
        }
    }
}
