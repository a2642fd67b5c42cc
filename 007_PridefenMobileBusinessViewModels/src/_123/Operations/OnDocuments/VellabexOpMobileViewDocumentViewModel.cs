/*
 * An operation for viewing a document on mobile. It records whether the audit trail is shown,
 * which fields can be seen and the acceptance rules.
 */
using Pridefen.Mobile.Business.ViewModels.Versions._123.DomainEntities;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.OnDocuments
{
    [DataContract]
    public class VellabexOpMobileViewDocumentViewModel : VellabexOperationViewModel
    {
        #region Data Memebers

        [DataMember]
        public bool ShowAuditTrail { get; set; }

        [DataMember]
        public List<VellabexDocumentDataIdentifierViewModel> ViewableFields { get; set; }

        [DataMember]
        public string AcceptanceRules { get; set; }

        #endregion Data Memebers

        #region Constructors

        public VellabexOpMobileViewDocumentViewModel(VellabexEndPointViewModel pOperationEndpoint, bool pShowAuditTrail, List<VellabexDocumentDataIdentifierViewModel> pViewableFields, string pAcceptanceRules)
        {
            // The endpoint goes into ConcreteOperationEndPoint, a member inherited from the base
            // operation view model.
            ConcreteOperationEndPoint = pOperationEndpoint;
            ShowAuditTrail = pShowAuditTrail;
            ViewableFields = pViewableFields;
            AcceptanceRules = pAcceptanceRules;
        }

        /// <summary>
        /// Leaves the field list and the rules null and the flag false.
        /// </summary>
        public VellabexOpMobileViewDocumentViewModel() { }

        #endregion Constructors

    }
}
