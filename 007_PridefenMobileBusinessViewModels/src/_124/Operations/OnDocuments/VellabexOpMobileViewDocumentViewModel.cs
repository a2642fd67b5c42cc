/*
 * An operation for viewing a document on mobile. To the inherited operation fields it adds an
 * audit-trail flag, the list of viewable fields, acceptance-rule text and a document-metadata
 * endpoint. The parameterized constructor sets the inherited ConcreteOperationEndPoint and the
 * three given values and creates a blank metadata endpoint. The parameterless constructor leaves
 * every member at its default.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._123.DomainEntities;
using Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.OnDocuments;

namespace Pridefen.Mobile.Business.ViewModels.Versions._124.Operations.OnDocuments
{
    [DataContract]
    public class VellabexOpMobileViewDocumentViewModel : VellabexOperationViewModel
    {
        [DataMember]
        public bool ShowAuditTrail { get; set; }

        [DataMember]
        public List<VellabexDocumentDataIdentifierViewModel> ViewableFields { get; set; }

        [DataMember]
        public string AcceptanceRules { get; set; }
        [DataMember]
        public VellabexEndPointViewModel DocumentMetadataEndpoint { get; set; }

        public VellabexOpMobileViewDocumentViewModel(VellabexEndPointViewModel pOperationEndpoint, bool pShowAuditTrail,
            List<VellabexDocumentDataIdentifierViewModel> pViewableFields, string pAcceptanceRules)
        {
            ConcreteOperationEndPoint = pOperationEndpoint;
            ShowAuditTrail = pShowAuditTrail;
            ViewableFields = pViewableFields;
            AcceptanceRules = pAcceptanceRules;
            // This is a new empty endpoint with no link to pOperationEndpoint, so callers must
            // fill it in after construction.
            DocumentMetadataEndpoint = new VellabexEndPointViewModel();
        }

        /// <summary>
        /// Unlike the other constructor, this leaves DocumentMetadataEndpoint, ViewableFields and
        /// AcceptanceRules null and ShowAuditTrail false.
        /// </summary>
        public VellabexOpMobileViewDocumentViewModel()
        { }
    }
}
