namespace Pridefen.Mobile.Business.ViewModels.Versions._121.Operations.EForm
{
  using System;
  using System.Collections.Generic;

  using Newtonsoft.Json;

  /// <summary>
  /// Applied through an attribute on VellabexFieldGroupViewModel.Validation, so Json.NET uses it for
  /// that property whatever CanConvert says.
  /// </summary>
  public class MultipleFieldsValidationConverter : JsonConverter
  {
    public override bool CanConvert(Type objectType)
    {
      return objectType == typeof(VellabexMultipleFieldsValidationViewModel);
    }

    public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
    {
      // Only the populate-validation list type is read. Any other requested type gives null, so
      // the property is left null after reading.
      return (objectType == typeof(IList<VellabexMultipleFieldsPopulateExternalValidationViewModel>))
        ? serializer.Deserialize(reader, typeof(IList<VellabexMultipleFieldsPopulateExternalValidationViewModel>))
        : null;
    }

    public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
    {
      // Hands writing back to the serializer with no changes.
      serializer.Serialize(writer, value);
    }
  }
}
