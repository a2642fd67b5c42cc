/*
 * External validation variant that adds a list of fields to populate to what the base external
 * validation carries. Its two parameterized constructors mirror the base ones. They pass the
 * fields to validate, the endpoint, the trigger event and, in the second, a wait flag up to the
 * base before storing the populate list. The parameterless constructor leaves FieldsToPopulate
 * null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._123.DomainEntities;
using Pridefen.Mobile.Business.ViewModels.Versions._140.Operations.EForm.Fidelity;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.EForm
{
    /// <summary>
    /// The KnownType entry lets the serializer accept a VellabexOnlineSubmissionViewModel wherever this
    /// type's members expect a base type.
    /// </summary>
    [DataContract]
    [KnownType(typeof(VellabexOnlineSubmissionViewModel))]
    public class VellabexMultipleFieldsPopulateExternalValidationViewModel : VellabexMultipleFieldsExternalValidationViewModel
    {
        [DataMember]
        public IList<int> FieldsToPopulate { get; set; }

        public VellabexMultipleFieldsPopulateExternalValidationViewModel()
        { }

        public VellabexMultipleFieldsPopulateExternalValidationViewModel(List<int> pFieldsToValidate, VellabexEndPointViewModel pValidationEndpoint, ValidationTriggerEventViewModel pValidateOnEvent, List<int> pFieldsToPopulate)
            : base(pFieldsToValidate, pValidationEndpoint, pValidateOnEvent)
        {
            // The caller's List<int> is stored by reference in the IList<int> property, not
            // copied, and may be null.
            FieldsToPopulate = pFieldsToPopulate;
        }

        /// <summary>
        /// Same as the constructor above, but it forwards the wait flag to the base overload that
        /// accepts it.
        /// </summary>
        public VellabexMultipleFieldsPopulateExternalValidationViewModel(List<int> pFieldsToValidate, VellabexEndPointViewModel pValidationEndpoint, ValidationTriggerEventViewModel pValidateOnEvent, bool pWaitForResponse, List<int> pFieldsToPopulate)
            : base(pFieldsToValidate, pValidationEndpoint, pValidateOnEvent, pWaitForResponse)
        {
            FieldsToPopulate = pFieldsToPopulate;
        }
    }
}
