using System;
using System.Collections.Generic;

namespace Pridefen.Mobile.Business.ViewModels.Versions._16.Operations.EForm
{
    using Newtonsoft.Json;
    using Pridefen.Mobile.Business.ViewModels.Versions.Common;

    /// <summary>
    /// Json.NET converter attached to VellabexFieldGroupViewModel.Validation by an attribute.
    /// </summary>
    public class MultipleFieldsValidationConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(VellabexMultipleFieldsValidationViewModel);
        }
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // The declared list holds the abstract kind; each element names its class in "__type"
            // ("Class:#Namespace"), and an element of no known kind is skipped.
            if (objectType == typeof(IList<VellabexMultipleFieldsValidationViewModel>))
            {
                return TypeNameListReader.ReadList<VellabexMultipleFieldsValidationViewModel>(reader, serializer);
            }
            // This list type is read with its elements as the populate-external kind.
            if (objectType == typeof(IList<VellabexMultipleFieldsPopulateExternalValidationViewModel>))
            {
                return serializer.Deserialize(reader, typeof(IList<VellabexMultipleFieldsPopulateExternalValidationViewModel>));
            }
            return null;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Writes with default serialization, so no type information is added.
            serializer.Serialize(writer, value);
        }
    }
}
