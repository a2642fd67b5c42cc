using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Enumerators;

namespace Pridefen.Mobile.Business.ViewModels.Versions._110.DomainEntities.NotificationList
{
    /// <summary>
    /// Notification asking the user to amend specific fields of a document.
    /// </summary>
    [DataContract]
    public class VellabexNotificationDocumentToAmendViewModel : VellabexNotificationDocumentEventViewModel
    {
        /// <summary>
        ///     Gets or sets the ID's of the fields to amend.
        /// </summary>
        [DataMember]
        public List<string> FieldsToAmend { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating the EformId of the document.
        /// </summary>
        [DataMember]
        public string EformId { get; set; }

        /// <summary>
        /// FieldsToAmend is stored as given and may be null.
        /// </summary>
        public VellabexNotificationDocumentToAmendViewModel(string pId, IList<string> pTags, IDictionary<string, string> pTitle, IDictionary<string, string> pMessage,
            DateTime pCreationDate, CaptureLinkPage pNavigationLink, VellabexDocumentId pDocumentId, List<string> pFieldsToAmend, string pEformId)
            : base(pId, pTags, pTitle, pMessage, pCreationDate, pNavigationLink, pDocumentId)
        {
            FieldsToAmend = pFieldsToAmend;
            EformId = pEformId;
        }
    }
}
