/*
 * Extends the external group validation with a list of field ids to populate. Its constructors
 * pass the validation settings to the matching base constructors and then set FieldsToPopulate.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._16.DomainEntities;

namespace Pridefen.Mobile.Business.ViewModels.Versions._16.Operations.EForm
{
    [DataContract]
    public class VellabexMultipleFieldsPopulateExternalValidationViewModel : VellabexMultipleFieldsExternalValidationViewModel
    {
        [DataMember]
        public IList<int> FieldsToPopulate { get; set; }

        /// <summary>
        /// Sets nothing, so FieldsToPopulate stays null, and so does WarningMessages, because the
        /// parameterless base constructor runs.
        /// </summary>
        public VellabexMultipleFieldsPopulateExternalValidationViewModel(){}

        public VellabexMultipleFieldsPopulateExternalValidationViewModel(List<int> pFieldsToValidate, VellabexEndPointViewModel pValidationEndpoint, ValidationTriggerEventViewModel pValidateOnEvent,  List<int> pFieldsToPopulate) : base(pFieldsToValidate, pValidationEndpoint, pValidateOnEvent)
        {
            FieldsToPopulate = pFieldsToPopulate;   //Esses campos deverão ser populados com as respostas da aplicação da log do processament
        }

        /// <summary>
        /// The wait flag goes to the four-argument base constructor, which also creates the empty
        /// WarningMessages list before FieldsToPopulate is set.
        /// </summary>
        public VellabexMultipleFieldsPopulateExternalValidationViewModel(List<int> pFieldsToValidate, VellabexEndPointViewModel pValidationEndpoint, ValidationTriggerEventViewModel pValidateOnEvent, bool pWaitForResponse, List<int> pFieldsToPopulate) : base(pFieldsToValidate, pValidationEndpoint, pValidateOnEvent, pWaitForResponse)
        {
            FieldsToPopulate = pFieldsToPopulate;
        }
    }
}
