/*
 * Notification raised for a document: it passes the common notification data to the base
 * constructor and adds the document's id.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Enumerators;

namespace Pridefen.Mobile.Business.ViewModels.Versions._120.DomainEntities.NotificationList
{
    /// <summary>
    /// Registers the id type so the serializer accepts it in this member.
    /// </summary>
    [KnownType(typeof(VellabexDocumentId))]
    [DataContract]
    public class VellabexNotificationDocumentEventViewModel : VellabexNotificationViewModel
    {
        public VellabexNotificationDocumentEventViewModel(string pId, IList<string> pTags,
            IDictionary<string, string> pTitle, IDictionary<string, string> pMessage, DateTime pCreationDate,
            CaptureLinkPage pNavigationLink, VellabexDocumentId pDocumentId)
            : base(pId, pTags, pTitle, pMessage, pCreationDate, pNavigationLink)
        {
            // The id is stored as given, so a null argument leaves DocumentId null; the private
            // setter keeps it fixed afterward.
            DocumentId = pDocumentId;
        }

        [DataMember]
        public VellabexDocumentId DocumentId { get; private set; }
    }
}
