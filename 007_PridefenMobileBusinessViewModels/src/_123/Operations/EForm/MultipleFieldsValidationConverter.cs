using Newtonsoft.Json;
using Pridefen.Mobile.Business.ViewModels.Versions.Common;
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
                return TypeNameListReader.ReadList<VellabexMultipleFieldsValidationViewModel>(reader, serializer);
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
