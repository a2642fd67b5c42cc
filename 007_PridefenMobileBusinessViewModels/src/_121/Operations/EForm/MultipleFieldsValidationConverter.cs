namespace Pridefen.Mobile.Business.ViewModels.Versions._121.Operations.EForm
{
  using System;
  using System.Collections.Generic;

  using Newtonsoft.Json;
  using Pridefen.Mobile.Business.ViewModels.Versions.Common;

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
      // The declared list holds the abstract kind; each element names its class in "__type"
      // ("Class:#Namespace"), and an element of no known kind is skipped.
      if (objectType == typeof(IList<VellabexMultipleFieldsValidationViewModel>))
      {
        return TypeNameListReader.ReadList<VellabexMultipleFieldsValidationViewModel>(reader, serializer);
      }
      // The populate-validation list type is read too. Any other requested type gives null.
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
