/*
 * A notification that adds a document identifier to the base notification data. The constructor
 * hands the shared arguments to the base constructor, which turns title and message dictionaries
 * into lists, and only then stores the document id.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Enumerators;

namespace Pridefen.Mobile.Business.ViewModels.Versions._110.DomainEntities.NotificationList
{
    [DataContract]
    [KnownType(typeof(VellabexDocumentId))]
    public class VellabexNotificationDocumentEventViewModel : VellabexNotificationViewModel
    {        
        [DataMember]
        public VellabexDocumentId DocumentId { get; private set; }

        public VellabexNotificationDocumentEventViewModel(string pId, IList<string> pTags, IDictionary<string, string> pTitle, IDictionary<string, string> pMessage,
            DateTime pCreationDate, CaptureLinkPage pNavigationLink, VellabexDocumentId pDocumentId) : base(pId, pTags, pTitle, pMessage, pCreationDate, pNavigationLink)
        {
            // Stored as given, so a null document id is kept and serialized as null.
            DocumentId = pDocumentId;
        }
    }
}
