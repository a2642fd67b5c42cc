/*
 * Template field that offers a list of selectable values.
 */
namespace Pridefen.Mobile.Business.ViewModels.Versions._121.Operations.EForm
{
  using System.Collections.Generic;
  using System.Runtime.Serialization;

  [DataContract]
  [KnownType(typeof(VellabexImageCaptureComboBoxViewModel))]
  public class VellabexComboBoxViewModel : VellabexTemplateFieldViewModel
  {
    [DataMember]
    public IList<VellabexComboValueViewModel> ComboValues { get; set; }

    #region constructors
    public VellabexComboBoxViewModel() { }
    #endregion
  }
}
