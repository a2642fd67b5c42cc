/*
 * Describes a notification about a document that must be amended. The base event type receives the
 * id, tags, title and message dictionaries, creation time, navigation link and document id. This
 * type adds the list of fields to amend and the e-form id.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Enumerators;
using Pridefen.Mobile.Business.ViewModels.Versions._123.DomainEntities.NotificationList;

namespace Pridefen.Mobile.Business.ViewModels.Versions._124.DomainEntities.NotificationList
{
    [DataContract]
    public class VellabexNotificationDocumentToAmendViewModel : VellabexNotificationDocumentEventViewModel
    {
        [DataMember]
        public List<string> FieldsToAmend { get; set; }
        [DataMember]
        public string EformId { get; set; }

        public VellabexNotificationDocumentToAmendViewModel(string pId, IList<string> pTags, IDictionary<string, string> pTitle, IDictionary<string, string> pMessage, DateTime pCreationDate, CaptureLinkPage pNavigationLink, VellabexDocumentId pDocumentId, List<string> pFieldsToAmend, string pEformId) : base(pId, pTags, pTitle, pMessage, pCreationDate, pNavigationLink, pDocumentId)
        {
            // The list is kept by reference, not copied, so later changes to the caller's list
            // show up here. A null argument stays null.
            FieldsToAmend = pFieldsToAmend;
            EformId = pEformId;
        }
    }


}
