/*
 * A validation that spans several fields. It names the field ids to check, the endpoint used for
 * the check, the event that triggers it, whether to wait for a response, and a list of warning
 * messages. KnownType lets the populate subtype appear where this type is declared.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._120.DomainEntities;

namespace Pridefen.Mobile.Business.ViewModels.Versions._120.Operations.EForm
{
    [DataContract]
    [KnownType(typeof(VellabexMultipleFieldsPopulateExternalValidationViewModel))]
    public class VellabexMultipleFieldsExternalValidationViewModel : VellabexMultipleFieldsValidationViewModel
    {
        [DataMember]
        public IList<int> FieldsToValidate { get; set; }
        [DataMember]
        public VellabexEndPointViewModel ValidationEndpoint { get; set; }
        [DataMember]
        public ValidationTriggerEventViewModel ValidateOnEvent { get; set; }
        [DataMember]
        public bool WaitForResponse { get; set; }

        [DataMember]
        public IList<string> WarningMessages { get; set; }

        /// <summary>
        /// The parameterless constructor leaves every list null; the other two constructors create
        /// an empty WarningMessages list.
        /// </summary>
        public VellabexMultipleFieldsExternalValidationViewModel(){}

        /// <summary>
        /// WaitForResponse stays false here, and the list passed in is stored by reference, so
        /// later changes the caller makes to it show through.
        /// </summary>
        public VellabexMultipleFieldsExternalValidationViewModel(List<int> pFieldsToValidate, VellabexEndPointViewModel pValidationEndpoint, ValidationTriggerEventViewModel pValidateOnEvent)
        {
            FieldsToValidate = pFieldsToValidate;
            ValidationEndpoint = pValidationEndpoint;
            ValidateOnEvent = pValidateOnEvent;
            WarningMessages = new List<string>();
        }

        /// <summary>
        /// Same as the previous overload, but it also sets WaitForResponse.
        /// </summary>
        public VellabexMultipleFieldsExternalValidationViewModel(List<int> pFieldsToValidate, VellabexEndPointViewModel pValidationEndpoint, ValidationTriggerEventViewModel pValidateOnEvent, bool pWaitForResponse)
        {
            FieldsToValidate = pFieldsToValidate;
            ValidationEndpoint = pValidationEndpoint;
            ValidateOnEvent = pValidateOnEvent;
            WaitForResponse = pWaitForResponse;
            WarningMessages = new List<string>();
        }
    }
}
