/*
 * A notification tied to one document. The base constructor fills the shared fields, and this type
 * adds only DocumentId, which is stored as given and may be null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Enumerators;

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.DomainEntities.NotificationList
{
    [DataContract]
    [KnownType(typeof(VellabexDocumentId))]
    public class VellabexNotificationDocumentEventViewModel : VellabexNotificationViewModel
    {
        [DataMember]
        public VellabexDocumentId DocumentId { get; private set; }

        /// <summary>
        /// The base constructor turns the Title and Message dictionaries into lists, and a null
        /// dictionary becomes an empty list.
        /// </summary>
        public VellabexNotificationDocumentEventViewModel(string pId, IList<string> pTags, IDictionary<string, string> pTitle,
            IDictionary<string, string> pMessage, DateTime pCreationDate, CaptureLinkPage pNavigationLink, VellabexDocumentId pDocumentId)
            : base(pId, pTags, pTitle, pMessage, pCreationDate, pNavigationLink)
        {
            DocumentId = pDocumentId;
        }
    }
}
