/*
 * Abstract base whose JSON is read and written through ConfigurationJsonConverter, with __type
 * naming the type.
 */
using Newtonsoft.Json;

namespace PrideFen.Core.Models.EForms.FieldGroups.Configurations
{
    [Preserve(AllMembers = true)]
    [JsonConverter(typeof(ConfigurationJsonConverter))]
    public abstract class Configuration
    { 
       public string __type;
    }
}
