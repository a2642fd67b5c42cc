using Newtonsoft.Json;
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
        /// Only the populate-external list type is deserialized here. For any other requested type
        /// this returns null.
        /// </summary>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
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
