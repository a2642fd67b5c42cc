/*
 * Serializable notification record whose values are fixed by its constructor. Afterwards the
 * private setters let only the data-contract serializer change them. Title and message arrive as
 * dictionaries but are stored as lists of key/value pairs. The KnownType entries name the derived
 * notification types, including the ones in the 124 and 130 namespaces, so those instances can
 * travel wherever this base type is declared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Enumerators;
using Pridefen.Mobile.Business.ViewModels.Versions._124.DomainEntities.NotificationList;
using Pridefen.Mobile.Business.ViewModels.Versions._130.DomainEntities.NotificationList;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.DomainEntities.NotificationList
{
    [DataContract]
    [KnownType(typeof(VellabexNotificationDocumentEventViewModel))]
    [KnownType(typeof(Versions._124.DomainEntities.NotificationList.VellabexNotificationDocumentToAmendViewModel))]
    [KnownType(typeof(Versions._130.DomainEntities.NotificationList.VellabexNotificationDocumentToAmendViewModel))]
    [KnownType(typeof(VellabexDocumentId))]
    public class VellabexNotificationViewModel
    {
        [DataMember]
        public string Id { get; private set; }

        [DataMember]
        public IList<string> Tags { get; private set; }

        /// <summary>
        /// A list built from a dictionary has unique keys, but a deserialized list is not checked
        /// and can hold repeated keys.
        /// </summary>
        [DataMember]
        public List<KeyValuePair<string, string>> Title { get; private set; }

        [DataMember]
        public List<KeyValuePair<string, string>> Message { get; private set; }

        [DataMember]
        public DateTime CreationDate { get; private set; }

        [DataMember]
        public CaptureLinkPage NavigationLink { get; private set; }

        /// <summary>
        /// Id, tags and the navigation link are stored as given without checks. Only title and
        /// message get null handling.
        /// </summary>
        public VellabexNotificationViewModel(string pId, IList<string> pTags, IDictionary<string, string> pTitle, IDictionary<string, string> pMessage, DateTime pCreationDate, CaptureLinkPage pNavigationLink)
        {
            Id = pId;
            Tags = pTags;
            // A null dictionary becomes an empty list rather than null, so pTitle == null gives
            // Title.Count == 0. A dictionary with two entries gives a two-element list in the
            // dictionary's enumeration order.
            Title = (pTitle != null ) ? pTitle.ToList() : new List<KeyValuePair<string, string>>();
            Message = (pMessage != null ) ? pMessage.ToList() : new List<KeyValuePair<string, string>>();
            CreationDate = pCreationDate;
            NavigationLink = pNavigationLink;
        }
    }
}
