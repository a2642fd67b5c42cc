using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PrideFen.Core.Models.EForms.FieldGroups.Fields.UserOperations
{
    /// <summary>
    /// Reads the UserEndpoints reply, an array with one item per operation, into a dictionary of
    /// upload endpoints by operation id. An item is {"Key": id, "Value": endpoint}, the server's
    /// form of a dictionary entry; {"OperationId": id, "EndPoint": endpoint} is read as well.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class UserOperationsJsonConverter : JsonConverter
    {
        public UserOperationsJsonConverter()
        {
        }

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(Dictionary<string, EndPoint>);
        }

        /// <summary>
        /// Returns null for a null token. Items without an id are skipped; an id given twice keeps
        /// its last endpoint, and an id with no endpoint maps to null.
        /// </summary>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }

            var result = new Dictionary<string, EndPoint>();
            var token = JToken.Load(reader);
            if (token is JArray)
            {
                foreach (var item in token.Children<JObject>())
                {
                    var id = GetValue(item, "Key", "OperationId");
                    if (id == null || id.Type == JTokenType.Null)
                    {
                        continue;
                    }
                    var endPoint = GetValue(item, "Value", "EndPoint");
                    result[(string)id] = endPoint == null || endPoint.Type == JTokenType.Null ? null : endPoint.ToObject<EndPoint>(serializer);
                }
            }
            else if (token is JObject)
            {
                foreach (var property in ((JObject)token).Properties())
                {
                    result[property.Name] = property.Value.Type == JTokenType.Null ? null : property.Value.ToObject<EndPoint>(serializer);
                }
            }
            return result;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var dictionary = value as Dictionary<string, EndPoint>;
            if (dictionary == null)
            {
                writer.WriteNull();
                return;
            }

            writer.WriteStartArray();
            foreach (var item in dictionary)
            {
                writer.WriteStartObject();
                writer.WritePropertyName("Key");
                writer.WriteValue(item.Key);
                writer.WritePropertyName("Value");
                serializer.Serialize(writer, item.Value);
                writer.WriteEndObject();
            }
            writer.WriteEndArray();
        }

        /// <summary>
        /// The first of the names found on the item, ignoring case.
        /// </summary>
        private static JToken GetValue(JObject pItem, string pName, string pOtherName)
        {
            return pItem.GetValue(pName, StringComparison.OrdinalIgnoreCase) ?? pItem.GetValue(pOtherName, StringComparison.OrdinalIgnoreCase);
        }
    }
}
