/*
 * A group-level validation that names the field ids to validate, an endpoint, a trigger event
 * object, a wait flag and a list of warning messages. The populate subclass is registered as a
 * known type, so a declared value of this type can carry it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._16.DomainEntities;

namespace Pridefen.Mobile.Business.ViewModels.Versions._16.Operations.EForm
{
    [KnownType(typeof(VellabexMultipleFieldsPopulateExternalValidationViewModel))]
    [DataContract]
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
        /// Sets nothing, so every member keeps its default and WarningMessages stays null, unlike
        /// with the other two constructors.
        /// </summary>
        public VellabexMultipleFieldsExternalValidationViewModel(){}

        /// <summary>
        /// Stores the given list and references as they are, leaving WaitForResponse false, and
        /// starts WarningMessages as a fresh empty list.
        /// </summary>
        public VellabexMultipleFieldsExternalValidationViewModel(List<int> pFieldsToValidate, VellabexEndPointViewModel pValidationEndpoint, ValidationTriggerEventViewModel pValidateOnEvent)
        {
            FieldsToValidate = pFieldsToValidate;
            ValidationEndpoint = pValidationEndpoint;
            ValidateOnEvent = pValidateOnEvent;
            WarningMessages = new List<string>();
        }

        /// <summary>
        /// Does the same as the three-argument form but also sets WaitForResponse; it repeats the
        /// body instead of chaining to it.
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
