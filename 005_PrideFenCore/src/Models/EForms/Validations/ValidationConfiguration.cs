/*
 * Abstract base for validation rules, handled in JSON by ConfigurationJsonConverter, with a __type
 * name and a message.
 */
using Newtonsoft.Json;

namespace PrideFen.Core.Models.EForms.Validations
{
    [Preserve(AllMembers = true)]
    [JsonConverter(typeof(ConfigurationJsonConverter))]
    public abstract class ValidationConfiguration
    {
        public virtual string __type { get; set; }
        public virtual string Message { get; set; }
        /// <summary>
        /// JsonIgnore keeps CreatedInApp out of serialized JSON and leaves it false after
        /// deserialization.
        /// </summary>
        [JsonIgnore]
        public bool CreatedInApp { get; set; }

		public override string ToString()
		{
			return "__type: " + __type;
		}
	}
}
