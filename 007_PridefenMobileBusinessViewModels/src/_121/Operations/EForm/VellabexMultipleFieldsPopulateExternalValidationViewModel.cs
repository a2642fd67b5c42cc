/*
 * External multi-field validation that also names the template fields to fill. The two
 * constructors differ only in whether they pass a wait-for-response flag to the base.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._121.DomainEntities;

namespace Pridefen.Mobile.Business.ViewModels.Versions._121.Operations.EForm
{
    [DataContract]
    public class VellabexMultipleFieldsPopulateExternalValidationViewModel : VellabexMultipleFieldsExternalValidationViewModel
    {
        [DataMember]
        public IList<int> FieldsToPopulate { get; set; }

        /// <summary>
        /// Leaves FieldsToPopulate null.
        /// </summary>
        public VellabexMultipleFieldsPopulateExternalValidationViewModel() {}

        /// <summary>
        /// The list reference is stored as given, so later changes to the caller's list show
        /// through here.
        /// </summary>
        public VellabexMultipleFieldsPopulateExternalValidationViewModel(List<int> pFieldsToValidate, VellabexEndPointViewModel pValidationEndpoint, ValidationTriggerEventViewModel pValidateOnEvent, List<int> pFieldsToPopulate) : base(pFieldsToValidate, pValidationEndpoint, pValidateOnEvent)
        {
            FieldsToPopulate = pFieldsToPopulate;
        }


        public VellabexMultipleFieldsPopulateExternalValidationViewModel(List<int> pFieldsToValidate, VellabexEndPointViewModel pValidationEndpoint, ValidationTriggerEventViewModel pValidateOnEvent, bool pWaitForResponse, List<int> pFieldsToPopulate) : base(pFieldsToValidate, pValidationEndpoint, pValidateOnEvent, pWaitForResponse)
        {
            FieldsToPopulate = pFieldsToPopulate;
        }
    }
}
