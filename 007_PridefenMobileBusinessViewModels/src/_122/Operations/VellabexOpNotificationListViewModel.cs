/*
 * Serializable operation that adds two endpoint settings and a list of per-process metadata to the
 * inherited operation members. Each is a plain settable property, so any of them is null when it
 * is absent from a deserialized payload.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._122.DomainEntities;
using Pridefen.Mobile.Business.ViewModels.Versions._122.DomainEntities.NotificationList;

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.Operations
{
    [DataContract]
    public class VellabexOpNotificationListViewModel : DomainEntities.VellabexOperationViewModel
    {
        [DataMember]
        public VellabexEndPointViewModel NotificationListEndPoint { get; set; }

        [DataMember]
        public VellabexEndPointViewModel SearchDocumentsEndPoint { get; set; }

        /// <summary>
        /// The list is never created here, so it stays null until it is assigned.
        /// </summary>
        [DataMember]
        public List<VellabexProcessMetadataViewModel> ProcessesMetadata { get; set; }
    }
}
