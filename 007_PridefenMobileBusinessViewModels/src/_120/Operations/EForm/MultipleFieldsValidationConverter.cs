using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Pridefen.Mobile.Business.ViewModels.Versions.Common;

namespace Pridefen.Mobile.Business.ViewModels.Versions._120.Operations.EForm
{
    /// <summary>
    /// Json.NET converter placed on VellabexFieldGroupViewModel.Validation.
    /// </summary>
    public class MultipleFieldsValidationConverter : JsonConverter
    {
        /// <summary>
        /// Matches only the exact abstract element type. The attribute on the property applies it
        /// regardless.
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(VellabexMultipleFieldsValidationViewModel);
        }

        /// <summary>
        /// Deserializes the declared list type and the list of populate-external validations.
        /// For any other requested type it returns null.
        /// </summary>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // The declared list holds the abstract kind; each element names its class in "__type"
            // ("Class:#Namespace"), and an element of no known kind is skipped.
            if (objectType == typeof(IList<VellabexMultipleFieldsValidationViewModel>))
            {
                return TypeNameListReader.ReadList<VellabexMultipleFieldsValidationViewModel>(reader, serializer);
            }
            if (objectType == typeof(IList<VellabexMultipleFieldsPopulateExternalValidationViewModel>))
            {                            
                return serializer.Deserialize(reader, typeof(IList<VellabexMultipleFieldsPopulateExternalValidationViewModel>));
            }
            return null;
        }

        /// <summary>
        /// Writes through the serializer unchanged.
        /// </summary>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {         
            serializer.Serialize(writer, value);
        }
    }
}
