/*
 * Holds settings for a multi-field validation: the ids of the fields, an endpoint, a trigger
 * event, a wait flag and warning texts. Both argument constructors set the field list, the
 * endpoint and the trigger, and give WarningMessages a fresh empty list. The longer one also sets
 * WaitForResponse, which is otherwise false. The parameterless constructor leaves everything at
 * its default, so WarningMessages is null there.
 */
using Newtonsoft.Json;
using Pridefen.Mobile.Business.ViewModels.Versions._122.DomainEntities;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.Operations.EForm
{
    /// <summary>
    /// Admits the populate subtype where this type is declared.
    /// </summary>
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

        public VellabexMultipleFieldsExternalValidationViewModel()
        {
        }

        public VellabexMultipleFieldsExternalValidationViewModel(List<int> pFieldsToValidate, VellabexEndPointViewModel pValidationEndpoint,
            ValidationTriggerEventViewModel pValidateOnEvent)
        {
            // The caller's list is stored by reference, not copied.
            this.FieldsToValidate = pFieldsToValidate;
            this.ValidationEndpoint = pValidationEndpoint;
            this.ValidateOnEvent = pValidateOnEvent;
            this.WarningMessages = new List<string>();
        }

        public VellabexMultipleFieldsExternalValidationViewModel(List<int> pFieldsToValidate, VellabexEndPointViewModel pValidationEndpoint,
            ValidationTriggerEventViewModel pValidateOnEvent, bool pWaitForResponse)
        {
            this.FieldsToValidate = pFieldsToValidate;
            this.ValidationEndpoint = pValidationEndpoint;
            this.ValidateOnEvent = pValidateOnEvent;
            this.WaitForResponse = pWaitForResponse;
            this.WarningMessages = new List<string>();
        }
    }
}
