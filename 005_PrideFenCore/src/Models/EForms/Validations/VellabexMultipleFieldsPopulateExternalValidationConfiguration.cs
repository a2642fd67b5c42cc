using System.Collections.Generic;
using Newtonsoft.Json;

namespace PrideFen.Core.Models.EForms.Validations
{
    /// <summary>
    /// Multi-field validation whose reply also fills fields (server
    /// VellabexMultipleFieldsPopulateExternalValidationViewModel).
    /// </summary>
    [Preserve(AllMembers = true)]
    public class VellabexMultipleFieldsPopulateExternalValidationConfiguration : VellabexMultipleFieldsExternalValidationConfiguration
    {
        /// <summary>
        /// Template field ids of the fields the reply may fill.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<int> FieldsToPopulate { get; set; } = new List<int>();
    }
}
