using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.EForm
{
    /// <summary>
    /// JSON.NET converter attached to VellabexFieldGroupViewModel.Validation.
    /// </summary>
    public class MultipleFieldsValidationConverter : JsonConverter
    {
        #region JsonConverter Functions

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(VellabexMultipleFieldsValidationViewModel);
        }

        /// <summary>
        /// The declared list type and the populate-external list type are deserialized here. For
        /// any other requested type this returns null.
        /// </summary>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // The declared list holds the abstract kind; each element names its class in "__type"
            // ("Class:#Namespace"), and an element of no known kind is skipped.
            if (objectType == typeof(IList<VellabexMultipleFieldsValidationViewModel>))
            {
                if (reader.TokenType == JsonToken.Null)
                {
                    return null;
                }
                var list = new List<VellabexMultipleFieldsValidationViewModel>();
                foreach (var item in JArray.Load(reader))
                {
                    var type = typeof(VellabexMultipleFieldsValidationViewModel).Assembly.GetType(typeof(VellabexMultipleFieldsValidationViewModel).Namespace + "." + ((string)item["__type"] ?? "").Split(':')[0]);
                    if (type != null && typeof(VellabexMultipleFieldsValidationViewModel).IsAssignableFrom(type))
                    {
                        list.Add((VellabexMultipleFieldsValidationViewModel)item.ToObject(type, serializer));
                    }
                }
                return list;
            }
            if (objectType == typeof(IList<VellabexMultipleFieldsPopulateExternalValidationViewModel>))
            {
                return serializer.Deserialize(reader, typeof(IList<VellabexMultipleFieldsPopulateExternalValidationViewModel>));
            }
            return null;
        }

        /// <summary>
        /// Writing defers entirely to the serializer's normal handling of the value.
        /// </summary>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            serializer.Serialize(writer, value);
        }

        #endregion JsonConverter Functions

    }
}
