/*
 * An operation for viewing a document: whether to show the audit trail, which fields may be
 * viewed, and the acceptance rules.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._120.DomainEntities;

namespace Pridefen.Mobile.Business.ViewModels.Versions._120.Operations.OnDocuments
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

        public VellabexOpMobileViewDocumentViewModel(VellabexEndPointViewModel pOperationEndpoint, bool pShowAuditTrail, List<VellabexDocumentDataIdentifierViewModel> pViewableFields, string pAcceptanceRules)
        {
            // The endpoint goes into the inherited ConcreteOperationEndPoint, not into a member of
            // this class.
            base.ConcreteOperationEndPoint = pOperationEndpoint;
            ShowAuditTrail = pShowAuditTrail;
            ViewableFields = pViewableFields;
            AcceptanceRules = pAcceptanceRules;
        }

        /// <summary>
        /// Leaves the field list and the rules null and ShowAuditTrail false.
        /// </summary>
        public VellabexOpMobileViewDocumentViewModel(){}
    }
}
