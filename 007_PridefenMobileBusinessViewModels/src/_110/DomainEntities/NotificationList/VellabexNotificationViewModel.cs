/*
 * The base notification for DataContract serialization. Document event, amend and push operation
 * subclasses are declared as known types, so a member typed as this class can carry them. The
 * constructor copies its arguments into privately set properties and turns the title and message
 * dictionaries into lists of key-value pairs.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Linq;
using Pridefen.Mobile.Business.ViewModels.Enumerators;
using Pridefen.Mobile.Business.ViewModels.Versions._140.DomainEntities.Notifications;

namespace Pridefen.Mobile.Business.ViewModels.Versions._110.DomainEntities.NotificationList
{
    [DataContract]
    [KnownType(typeof(VellabexDocumentId))]
    [KnownType(typeof(VellabexPushOperationNotificationViewModel))]
    [KnownType(typeof(VellabexNotificationDocumentToAmendViewModel))]
    [KnownType(typeof(VellabexNotificationDocumentEventViewModel))]
    public class VellabexNotificationViewModel
    {
        [DataMember]
        public string Id { get; private set; }

        [DataMember]
        public IList<string> Tags { get; private set; }

        /// <summary>
        /// A list rather than a dictionary. Keys are unique when copied from the constructor's
        /// IDictionary, but the list itself does not enforce that afterwards.
        /// </summary>
        [DataMember]
        public List<KeyValuePair<string, string>> Title { get; private set; }

        [DataMember]
        public List<KeyValuePair<string, string>> Message { get; private set; }

        [DataMember]
        public DateTime CreationDate { get; private set; }

        [DataMember]
        public CaptureLinkPage NavigationLink { get; private set; }

        public VellabexNotificationViewModel(string pId, IList<string> pTags, IDictionary<string, string> pTitle, IDictionary<string, string> pMessage, 
            DateTime pCreationDate, CaptureLinkPage pNavigationLink)
        {
            Id = pId;
            // Kept as the same reference, and null stays null, unlike Title and Message.
            Tags = pTags;
            // A null dictionary becomes an empty list, so Title is never null after construction.
            // ToList builds a new list, so later changes to the caller's dictionary do not reach
            // Title.
            Title = pTitle != null ? pTitle.ToList() : new List<KeyValuePair<string, string>>();
            Message = pMessage != null ? pMessage.ToList() : new List<KeyValuePair<string, string>>();
            CreationDate = pCreationDate;
            NavigationLink = pNavigationLink;
        }
    }
}
