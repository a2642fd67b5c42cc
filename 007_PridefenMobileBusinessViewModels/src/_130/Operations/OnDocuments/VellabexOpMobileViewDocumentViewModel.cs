/*
 * An operation for viewing a document on mobile. It extends the inherited operation fields with an
 * audit-trail flag, the viewable fields, acceptance-rule text and a document-metadata endpoint.
 * One constructor assigns the inherited ConcreteOperationEndPoint and the three given values and
 * adds a blank metadata endpoint. The parameterless constructor leaves everything at its defaults.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._123.DomainEntities;
using Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.OnDocuments;

namespace Pridefen.Mobile.Business.ViewModels.Versions._130.Operations.OnDocuments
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
            // A fresh, empty endpoint that is unrelated to pOperationEndpoint. Callers must
            // populate it after construction.
            DocumentMetadataEndpoint = new VellabexEndPointViewModel();
        }

        /// <summary>
        /// Leaves DocumentMetadataEndpoint, ViewableFields and AcceptanceRules null and
        /// ShowAuditTrail false.
        /// </summary>
        public VellabexOpMobileViewDocumentViewModel()
        { }
    }
}
