/*
 * Holds one notification as private-set data members that only the constructor assigns. Title and
 * Message come in as dictionaries and are stored as lists of key/value pairs. Tags and
 * NavigationLink are stored as given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Enumerators;

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.DomainEntities.NotificationList
{
    /// <summary>
    /// The KnownType entries let the document-event subtype and its DocumentId be read where this
    /// base type is declared.
    /// </summary>
    [DataContract]
    [KnownType(typeof(VellabexNotificationDocumentEventViewModel))]
    [KnownType(typeof(VellabexDocumentId))]
    public class VellabexNotificationViewModel
    {
        [DataMember]
        public string Id { get; private set; }

        [DataMember]
        public IList<string> Tags { get; private set; }

        /// <summary>
        /// Kept as a list of pairs, so a dictionary {a:"x", b:"y"} becomes two pairs in the
        /// dictionary's enumeration order.
        /// </summary>
        [DataMember]
        public List<KeyValuePair<string, string>> Title { get; private set; }

        [DataMember]
        public List<KeyValuePair<string, string>> Message { get; private set; }

        [DataMember]
        public DateTime CreationDate { get; private set; }

        [DataMember]
        public CaptureLinkPage NavigationLink { get; private set; }

        public VellabexNotificationViewModel(string pId, IList<string> pTags, IDictionary<string, string> pTitle,
            IDictionary<string, string> pMessage, DateTime pCreationDate, CaptureLinkPage pNavigationLink)
        {
            Id = pId;
            Tags = pTags;
            // ToList copies the pairs, so later changes to the caller's dictionary do not show
            // here, and null becomes an empty list rather than null.
            Title = pTitle != null ? pTitle.ToList() : new List<KeyValuePair<string, string>>();
            Message = pMessage != null ? pMessage.ToList() : new List<KeyValuePair<string, string>>();
            CreationDate = pCreationDate;
            NavigationLink = pNavigationLink;
        }
    }
}
