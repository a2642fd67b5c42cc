/*
 * An external validation rule that also lists field ids to populate. Each constructor chains to
 * the matching base constructor and then stores FieldsToPopulate, so endpoint, trigger and the
 * empty warning list are set up first.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._110.DomainEntities;

namespace Pridefen.Mobile.Business.ViewModels.Versions._110.Operations.EForm
{
    [DataContract]
    public class VellabexMultipleFieldsPopulateExternalValidationViewModel : VellabexMultipleFieldsExternalValidationViewModel
    {
        [DataMember]
        public IList<int> FieldsToPopulate { get; set; }

        /// <summary>
        /// Runs the base parameterless constructor, so WarningMessages and FieldsToPopulate both
        /// stay null.
        /// </summary>
        public VellabexMultipleFieldsPopulateExternalValidationViewModel()
        {
        }

        public VellabexMultipleFieldsPopulateExternalValidationViewModel(List<int> pFieldsToValidate, VellabexEndPointViewModel pValidationEndpoint,
            ValidationTriggerEventViewModel pValidateOnEvent, List<int> pFieldsToPopulate)
            : base(pFieldsToValidate, pValidationEndpoint, pValidateOnEvent)
        {
            // Stores the caller's list reference. WaitForResponse stays false on this path.
            FieldsToPopulate = pFieldsToPopulate;
        }

        /// <summary>
        /// Forwards the wait flag to the base, which the other overload does not do.
        /// </summary>
        public VellabexMultipleFieldsPopulateExternalValidationViewModel(List<int> pFieldsToValidate, VellabexEndPointViewModel pValidationEndpoint, 
            ValidationTriggerEventViewModel pValidateOnEvent, bool pWaitForResponse, List<int> pFieldsToPopulate)
            : base(pFieldsToValidate, pValidationEndpoint, pValidateOnEvent, pWaitForResponse)
        {
            FieldsToPopulate = pFieldsToPopulate;
        }
    }
}
