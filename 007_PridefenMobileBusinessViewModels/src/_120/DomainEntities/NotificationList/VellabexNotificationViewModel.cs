/*
 * Notification data set once through the constructor: an id, tags, keyed title and message texts,
 * a creation time and a navigation link. The constructor turns the title and message dictionaries
 * into key-value lists, and every setter is private.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Enumerators;

namespace Pridefen.Mobile.Business.ViewModels.Versions._120.DomainEntities.NotificationList
{
    /// <summary>
    /// Known types let the document event subclass and its id type serialize where this base type
    /// is declared.
    /// </summary>
    [KnownType(typeof(VellabexNotificationDocumentEventViewModel))]
    [KnownType(typeof(VellabexDocumentId))]
    [DataContract]
    public class VellabexNotificationViewModel
    {
        public VellabexNotificationViewModel(string pId, IList<string> pTags, IDictionary<string, string> pTitle,
            IDictionary<string, string> pMessage, DateTime pCreationDate, CaptureLinkPage pNavigationLink)
        {
            Id = pId;
            // Tags are kept by reference and stay null when null is passed, unlike Title and
            // Message.
            Tags = pTags;
            // ToList copies the entries into a new list in dictionary order, so later changes to
            // the dictionary don't reach the notification; a null dictionary gives an empty list,
            // and two entries give a two-item list.
            Title = pTitle != null ? pTitle.ToList() : new List<KeyValuePair<string, string>>();
            Message = pMessage != null ? pMessage.ToList() : new List<KeyValuePair<string, string>>();
            CreationDate = pCreationDate;
            NavigationLink = pNavigationLink;
        }

        [DataMember]
        public string Id { get; private set; }

        [DataMember]
        public IList<string> Tags { get; private set; }

        [DataMember]
        public List<KeyValuePair<string, string>> Title { get; private set; }

        [DataMember]
        public List<KeyValuePair<string, string>> Message { get; private set; }

        [DataMember]
        public DateTime CreationDate { get; private set; }

        [DataMember]
        public CaptureLinkPage NavigationLink { get; private set; }
    }
}
