/*
 * An external validation over several fields that adds a list of field ids to populate. Each
 * constructor calls the matching base overload and then stores that list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._120.DomainEntities;

namespace Pridefen.Mobile.Business.ViewModels.Versions._120.Operations.EForm
{
    [DataContract]
    public class VellabexMultipleFieldsPopulateExternalValidationViewModel : VellabexMultipleFieldsExternalValidationViewModel
    {
        [DataMember]
        public IList<int> FieldsToPopulate { get; set; }

        /// <summary>
        /// Leaves FieldsToPopulate and all the base lists null.
        /// </summary>
        public VellabexMultipleFieldsPopulateExternalValidationViewModel(){}

        /// <summary>
        /// The base constructor sets the validation members and an empty WarningMessages list, with
        /// WaitForResponse false; FieldsToPopulate is then stored by reference, not copied.
        /// </summary>
        public VellabexMultipleFieldsPopulateExternalValidationViewModel(List<int> pFieldsToValidate, VellabexEndPointViewModel pValidationEndpoint, ValidationTriggerEventViewModel pValidateOnEvent, List<int> pFieldsToPopulate) : base(pFieldsToValidate, pValidationEndpoint, pValidateOnEvent)
        {
            FieldsToPopulate = pFieldsToPopulate;
        }

        /// <summary>
        /// Like the previous overload, but it passes WaitForResponse through to the base
        /// constructor.
        /// </summary>
        public VellabexMultipleFieldsPopulateExternalValidationViewModel(List<int> pFieldsToValidate, VellabexEndPointViewModel pValidationEndpoint, ValidationTriggerEventViewModel pValidateOnEvent, bool pWaitForResponse, List<int> pFieldsToPopulate) : base(pFieldsToValidate, pValidationEndpoint, pValidateOnEvent, pWaitForResponse)
        {
            FieldsToPopulate = pFieldsToPopulate;
        }
    }
}
