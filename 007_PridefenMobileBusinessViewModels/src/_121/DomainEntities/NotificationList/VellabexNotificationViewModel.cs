/*
 * Base notification model with an id, tags, title and message pairs, a creation time and a
 * navigation target. All setters are private, so the values are fixed by the constructor or by the
 * serializer. The KnownType attributes let a document-event subclass and its document id travel
 * wherever this base type is declared.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Enumerators;

namespace Pridefen.Mobile.Business.ViewModels.Versions._121.DomainEntities.NotificationList
{
    [DataContract]
    [KnownType(typeof(VellabexNotificationDocumentEventViewModel))]
    [KnownType(typeof(VellabexDocumentId))]
    public class VellabexNotificationViewModel
    {
        [DataMember]
        public string Id { get; private set; }
        [DataMember]
        public IList<string> Tags { get; private set; }
        [DataMember]
        public List<KeyValuePair<string, string>> Title { get; private set; }
        [DataMember]
        public List<KeyValuePair<string, string>> Message { get; private set; }
        [DataMember]
        public System.DateTime CreationDate { get; private set; }
        [DataMember]
        public CaptureLinkPage NavigationLink { get; private set; }

        public VellabexNotificationViewModel(string pId, IList<string> pTags, IDictionary<string, string> pTitle, IDictionary<string, string> pMessage, System.DateTime pCreationDate, CaptureLinkPage pNavigationLink)
        {
            Id = pId;
            // The tag list is kept by reference and may be null, so later changes to the caller's
            // list show through here.
            Tags = pTags;
            // A null dictionary becomes an empty list, so Title and Message are never null after
            // construction. ToList copies the pairs in the dictionary's enumeration order, so the
            // lists stay unchanged if the dictionary is modified later.
            Title = pTitle != null ? pTitle.ToList() : new List<KeyValuePair<string, string>>();
            Message = pMessage != null ? pMessage.ToList() : new List<KeyValuePair<string, string>>();
            CreationDate = pCreationDate;
            NavigationLink = pNavigationLink;
        }
    }
}
