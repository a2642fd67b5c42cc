/*
 * Converts between .NET dictionaries and JSON for Json.NET. Writing emits one object per entry and
 * serializes each key and value through the caller's serializer. Reading works out the key and
 * value types from the requested type, builds a dictionary of that type, and fills it from either
 * the pair array or an object's properties, again through the serializer, so converters for the
 * keys and values still apply.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PrideFen.Core.Models.Converters
{
    /// <summary>
    /// Writes a dictionary as an array of {"Key": ..., "Value": ...} pairs, the way the server's
    /// serializer writes dictionaries, and reads such an array back. A plain JSON object is read
    /// as well.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class DictionaryToKeyValueJsonConverter : JsonConverter
    {
        private const string KeyName = "Key";
        private const string ValueName = "Value";

        public override bool CanConvert(Type objectType)
        {
            // Any type implementing the non-generic IDictionary matches, as Dictionary<,> does;
            // the cast when reading relies on this.
            return typeof(IDictionary).IsAssignableFrom(objectType);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var dictionary = value as IDictionary;
            if (dictionary == null)
            {
                writer.WriteNull();
                return;
            }

            writer.WriteStartArray();
            foreach (DictionaryEntry entry in dictionary)
            {
                writer.WriteStartObject();
                writer.WritePropertyName(KeyName);
                serializer.Serialize(writer, entry.Key);
                writer.WritePropertyName(ValueName);
                serializer.Serialize(writer, entry.Value);
                writer.WriteEndObject();
            }
            writer.WriteEndArray();
        }

        /// <summary>
        /// Returns null for a null token. Items without a key are skipped, and a repeated key keeps
        /// its last value.
        /// </summary>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }

            // These defaults (string keys, untyped values) are used when the requested type has no
            // IDictionary<,> at all, as with Hashtable.
            var keyType = typeof(string);
            var valueType = typeof(object);
            var dictionaryType = typeof(Dictionary<string, object>);
            // For example, Dictionary<string, int> is not the open interface itself, so its
            // interfaces are searched and IDictionary<string, int> gives string keys and int
            // values.
            var genericInterface = objectType.IsGenericType && objectType.GetGenericTypeDefinition() == typeof(IDictionary<,>)
                ? objectType
                : objectType.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IDictionary<,>));
            if (genericInterface != null)
            {
                var arguments = genericInterface.GetGenericArguments();
                keyType = arguments[0];
                valueType = arguments[1];
                dictionaryType = typeof(Dictionary<,>).MakeGenericType(keyType, valueType);
            }

            // An interface or abstract request cannot be instantiated, so the matching
            // Dictionary<,> is built instead; a concrete type needs a public parameterless
            // constructor.
            var result = (IDictionary)(objectType.IsInterface || objectType.IsAbstract
                ? Activator.CreateInstance(dictionaryType)
                : Activator.CreateInstance(objectType));

            var token = JToken.Load(reader);
            if (token is JArray)
            {
                // Array elements that are not objects are passed over.
                foreach (var item in token.Children<JObject>())
                {
                    var key = item[KeyName];
                    if (key == null || key.Type == JTokenType.Null)
                    {
                        continue;
                    }
                    var itemValue = item[ValueName];
                    result[key.ToObject(keyType, serializer)] = itemValue?.ToObject(valueType, serializer);
                }
            }
            else if (token is JObject)
            {
                foreach (var property in ((JObject)token).Properties())
                {
                    // Property names are always strings, so each is wrapped in a JValue to reach
                    // the key type; for int keys, "5" becomes 5.
                    result[new JValue(property.Name).ToObject(keyType, serializer)] = property.Value.ToObject(valueType, serializer);
                }
            }
            // Any other token, such as a bare number, gives an empty dictionary.
            return result;
        }
    }
}
