/*
 * A cross-field rule naming a list of field ids, an endpoint, a trigger event object, a wait flag
 * and a list of warning messages. The two constructors with arguments store the given references
 * and create an empty warning list. They differ only in whether WaitForResponse is set.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._110.DomainEntities;

namespace Pridefen.Mobile.Business.ViewModels.Versions._110.Operations.EForm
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
        /// Leaves every member at its default, so WarningMessages is null here, unlike with the
        /// other constructors.
        /// </summary>
        public VellabexMultipleFieldsExternalValidationViewModel()
        {
        }

        public VellabexMultipleFieldsExternalValidationViewModel(List<int> pFieldsToValidate, VellabexEndPointViewModel pValidationEndpoint,
            ValidationTriggerEventViewModel pValidateOnEvent)
        {
            // Stores the caller's list reference, not a copy, so later changes to that list show
            // here.
            this.FieldsToValidate = pFieldsToValidate;
            this.ValidationEndpoint = pValidationEndpoint;
            this.ValidateOnEvent = pValidateOnEvent;
            // Each instance built through this constructor gets its own empty warning list.
            this.WarningMessages = new List<string>();
        }

        /// <summary>
        /// Matches the three-argument form plus the wait flag. The three-argument form leaves
        /// WaitForResponse false.
        /// </summary>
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
