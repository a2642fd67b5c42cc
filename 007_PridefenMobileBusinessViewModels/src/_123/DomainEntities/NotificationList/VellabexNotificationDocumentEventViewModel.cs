/*
 * Notification that also carries a document identifier. All shared values go through the base
 * constructor, which turns the title and message dictionaries into lists. The KnownType entry lets
 * the serializer accept the identifier type.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Enumerators;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.DomainEntities.NotificationList
{
    [DataContract]
    [KnownType(typeof(VellabexDocumentId))]
    public class VellabexNotificationDocumentEventViewModel : VellabexNotificationViewModel
    {
        [DataMember]
        public VellabexDocumentId DocumentId { get; private set; }

        public VellabexNotificationDocumentEventViewModel(string pId, IList<string> pTags, IDictionary<string, string> pTitle, IDictionary<string, string> pMessage, DateTime pCreationDate, CaptureLinkPage pNavigationLink, VellabexDocumentId pDocumentId)
            : base(pId, pTags, pTitle, pMessage, pCreationDate, pNavigationLink)
        {
            // The identifier is stored as given. Null is accepted and is serialized as a null
            // member.
            DocumentId = pDocumentId;
        }
    }
}
