using System.Collections.Generic;
using Newtonsoft.Json;

namespace PrideFen.Core.Models.EForms.Validations
{
    /// <summary>
    /// Validation of several fields by the endpoint when the trigger event fires (server
    /// VellabexMultipleFieldsExternalValidationViewModel). A null in the JSON keeps the empty
    /// default, so the lists and the event are never null.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class VellabexMultipleFieldsExternalValidationConfiguration : ExternalValidationConfiguration
    {
        /// <summary>
        /// Template field ids of the fields sent for validation.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<int> FieldsToValidate { get; set; } = new List<int>();

        [JsonProperty("ValidationEndpoint")]
        public EndPoint ValidationEndPoint { get; set; }

        /// <summary>
        /// The page change that starts the validation; with no page (0) it never starts on a page
        /// change.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public PageChangeEvent ValidateOnEvent { get; set; } = new PageChangeEvent();

        /// <summary>
        /// When true the form waits for the reply and shows its message.
        /// </summary>
        public bool WaitForResponse { get; set; }

        /// <summary>
        /// Warnings the endpoint returned, collected while the form is filled.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<string> WarningMessages { get; set; } = new List<string>();
    }
}
