/*
 * Abstract validation base that adds a regular-expression pattern to the __type and Message of
 * ValidationConfiguration.
 */
using Newtonsoft.Json;

namespace PrideFen.Core.Models.EForms.Validations
{
    [Preserve(AllMembers = true)]
    [JsonConverter(typeof(ConfigurationJsonConverter))]
    public abstract class ValidationRegexConfiguration : ValidationConfiguration
    {
        public virtual string Regex{ get; set; }

		public override string ToString()
		{
			// The text holds __type and Regex; Message is not included.
			return "__type: " + __type +" Regex: "+Regex+" Message: ";
		}
    }
}
