using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Pridefen.Mobile.Business.ViewModels.Versions.Common;

namespace Pridefen.Mobile.Business.ViewModels.Versions._110.Operations.EForm
{
    /// <summary>
    /// A Json.NET converter for multiple-field validation models.
    /// </summary>
    public class MultipleFieldsValidationConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(VellabexMultipleFieldsValidationViewModel);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue,
            JsonSerializer serializer)
        {
            // The declared list holds the abstract kind; each element names its class in "__type"
            // ("Class:#Namespace"), and an element of no known kind is skipped.
            if (objectType == typeof(IList<VellabexMultipleFieldsValidationViewModel>))
            {
                return TypeNameListReader.ReadList<VellabexMultipleFieldsValidationViewModel>(reader, serializer);
            }
            // CanConvert accepts only VellabexMultipleFieldsValidationViewModel, so this branch is
            // reached only when the converter is used directly for the list type. Every other type
            // returns null.
            if (objectType == typeof(IList<VellabexMultipleFieldsPopulateExternalValidationViewModel>))
            {
                return serializer.Deserialize(reader, typeof(IList<VellabexMultipleFieldsPopulateExternalValidationViewModel>));
            }

            return null;
        }

        /// <summary>
        /// Hands the value back to the serializer with no change.
        /// </summary>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            serializer.Serialize(writer, value);
        }
    }
}
