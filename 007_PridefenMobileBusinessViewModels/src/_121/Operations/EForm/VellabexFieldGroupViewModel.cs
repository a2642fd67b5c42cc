/*
 * A titled group of template fields on a numbered page, with validations that span several fields.
 */
namespace Pridefen.Mobile.Business.ViewModels.Versions._121.Operations.EForm
{
  using System.Collections.Generic;
  using System.Runtime.Serialization;

  using Newtonsoft.Json;

  [DataContract]
  public class VellabexFieldGroupViewModel
  {
    [DataMember]
    public string Title { get; set; }

    [DataMember]
    public IList<VellabexTemplateFieldViewModel> TemplateFields { get; set; }

    [DataMember]
    public int Page { get; set; }

    [DataMember]
    [JsonConverter(typeof(MultipleFieldsValidationConverter))]
    public IList<VellabexMultipleFieldsValidationViewModel> Validation { get; set; }
  }
}
