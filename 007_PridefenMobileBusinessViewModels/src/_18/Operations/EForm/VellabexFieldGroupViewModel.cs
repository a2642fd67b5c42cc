/*
 * Groups template fields that share a page number and title, together with cross-field
 * validations, and defines the Json.NET converter attached to that validation list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Pridefen.Mobile.Business.ViewModels.Versions._18.DomainEntities;
using Pridefen.Mobile.Business.ViewModels.Enumerators;
using System;

namespace Pridefen.Mobile.Business.ViewModels.Versions._18.Operations.EForm
{
    /// <summary>
    /// Um grupo de campos que aparecem na mesma pagina
    /// </summary>
    [DataContract]
    public class VellabexFieldGroupViewModel
    {
        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public IList<VellabexTemplateFieldViewModel> TemplateFields { get; set; }

        [DataMember]
        public int Page { get; set; }

        /// <summary>
        /// JsonIgnore keeps Json.NET from reading or writing this property; DataContract
        /// serializers still carry it as a data member.
        /// </summary>
        [JsonConverter(typeof(MultipleFieldsValidationConverter))]
        [DataMember]
        [JsonIgnore]
        public IList<VellabexMultipleFieldsValidationViewModel> Validation { get; set; }
    }

    public class MultipleFieldsValidationConverter : JsonConverter
    {
        /// <summary>
        /// Claims only the exact abstract validation type, not lists or subtypes of it.
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(VellabexMultipleFieldsValidationViewModel);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // Deserializes only when asked for a list of the populate-external validation subtype;
            // for any other requested type it returns null and the JSON value is discarded.
            if (objectType == typeof(IList<VellabexMultipleFieldsPopulateExternalValidationViewModel>))
            {
                return serializer.Deserialize(reader, typeof(IList<VellabexMultipleFieldsPopulateExternalValidationViewModel>));
            }
            return null;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Writing hands the value back to the serializer as it is.
            serializer.Serialize(writer, value);
        }
    }
}
