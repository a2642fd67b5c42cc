/*
 * A notification that also points to a specific document. The constructor passes the six common
 * values to the base notification and keeps only the document id itself.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Enumerators;

namespace Pridefen.Mobile.Business.ViewModels.Versions._121.DomainEntities.NotificationList
{
    [DataContract]
    [KnownType(typeof(VellabexDocumentId))]
    public class VellabexNotificationDocumentEventViewModel : VellabexNotificationViewModel
	{
	    [DataMember]
        public VellabexDocumentId DocumentId { get; private set; }

	    /// <summary>
	    /// The base constructor turns the title and message dictionaries into lists and replaces
	    /// null ones with empty lists. The document id is stored as given and may be null.
	    /// </summary>
	    public VellabexNotificationDocumentEventViewModel(
	        string pId, 
            IList<string> pTags,
            IDictionary<string, string> pTitle,
	        IDictionary<string, string> pMessage, 
	        System.DateTime pCreationDate, 
	        CaptureLinkPage pNavigationLink, 
            VellabexDocumentId pDocumentId) : base(pId, pTags, pTitle, pMessage, pCreationDate, pNavigationLink)
	    {
            DocumentId = pDocumentId;
	    }
    }
}
