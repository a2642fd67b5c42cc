/*
 * Adds FieldsToPopulate, a list of field ids, to the external multi-field validation. Each
 * argument constructor passes its leading arguments to the matching base constructor, which makes
 * WarningMessages empty, and then stores the populate list as given.
 */
using Pridefen.Mobile.Business.ViewModels.Versions._122.DomainEntities;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.Operations.EForm
{
    [DataContract]
    public class VellabexMultipleFieldsPopulateExternalValidationViewModel : VellabexMultipleFieldsExternalValidationViewModel
    {
        [DataMember]
        public IList<int> FieldsToPopulate { get; set; }

        /// <summary>
        /// Through this constructor, FieldsToPopulate and WarningMessages both stay null.
        /// </summary>
        public VellabexMultipleFieldsPopulateExternalValidationViewModel()
        {
        }

        public VellabexMultipleFieldsPopulateExternalValidationViewModel(List<int> pFieldsToValidate, VellabexEndPointViewModel pValidationEndpoint,
            ValidationTriggerEventViewModel pValidateOnEvent, List<int> pFieldsToPopulate)
            : base(pFieldsToValidate, pValidationEndpoint, pValidateOnEvent)
        {
            this.FieldsToPopulate = pFieldsToPopulate;
        }

        /// <summary>
        /// Also forwards pWaitForResponse. For example, passing true leaves WaitForResponse true,
        /// while the shorter constructor leaves it false.
        /// </summary>
        public VellabexMultipleFieldsPopulateExternalValidationViewModel(List<int> pFieldsToValidate, VellabexEndPointViewModel pValidationEndpoint,
            ValidationTriggerEventViewModel pValidateOnEvent, bool pWaitForResponse, List<int> pFieldsToPopulate)
            : base(pFieldsToValidate, pValidationEndpoint, pValidateOnEvent, pWaitForResponse)
        {
            this.FieldsToPopulate = pFieldsToPopulate;
        }

    }
}
