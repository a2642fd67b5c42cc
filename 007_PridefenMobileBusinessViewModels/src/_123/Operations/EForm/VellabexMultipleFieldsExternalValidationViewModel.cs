/*
 * Multiple-fields validation that sends the listed field ids to an endpoint on a trigger event,
 * with a wait-for-response flag and a list of warning messages. A known type admits its
 * populate-external variant wherever this type is declared.
 */
using Pridefen.Mobile.Business.ViewModels.Versions._123.DomainEntities;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.EForm
{
    [DataContract]
    [KnownType(typeof(VellabexMultipleFieldsPopulateExternalValidationViewModel))]
    public class VellabexMultipleFieldsExternalValidationViewModel : VellabexMultipleFieldsValidationViewModel
    {
        #region Construtors

        /// <summary>
        /// The parameterless constructor leaves every list and reference null, WarningMessages
        /// included.
        /// </summary>
        public VellabexMultipleFieldsExternalValidationViewModel()
        {
        }

        public VellabexMultipleFieldsExternalValidationViewModel(List<int> pFieldsToValidate, VellabexEndPointViewModel pValidationEndpoint, ValidationTriggerEventViewModel pValidateOnEvent)
        {
            // The field-id list is stored by reference, not copied.
            FieldsToValidate = pFieldsToValidate;
            ValidationEndpoint = pValidationEndpoint;
            ValidateOnEvent = pValidateOnEvent;
            // Both argument constructors start WarningMessages as a new empty list, so messages
            // can be added at once.
            WarningMessages = new List<string>();
        }

        /// <summary>
        /// Same as the three-argument constructor but also sets WaitForResponse, which stays false
        /// there.
        /// </summary>
        public VellabexMultipleFieldsExternalValidationViewModel(List<int> pFieldsToValidate, VellabexEndPointViewModel pValidationEndpoint, ValidationTriggerEventViewModel pValidateOnEvent, bool pWaitForResponse)
        {
            FieldsToValidate = pFieldsToValidate;
            ValidationEndpoint = pValidationEndpoint;
            ValidateOnEvent = pValidateOnEvent;
            WaitForResponse = pWaitForResponse;
            WarningMessages = new List<string>();
        }
        #endregion Construtors

        #region Data Members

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

        #endregion Data Members

    }
}
