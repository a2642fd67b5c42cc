/*
 * Combo box that also keeps the images captured for it.
 */
namespace Pridefen.Mobile.Business.ViewModels.Versions._121.Operations.EForm
{
  using System.Collections.Generic;
  using System.Runtime.Serialization;

  [DataContract]
  public class VellabexImageCaptureComboBoxViewModel : VellabexComboBoxViewModel
  {
    /// <summary>
    /// This is a public field rather than a property, but DataMember still serializes it. The
    /// constructor starts it empty.
    /// </summary>
    [DataMember]
    public IList<VellabexImageViewModel> CapturedImages;

    public VellabexImageCaptureComboBoxViewModel()
    {
      CapturedImages = new List<VellabexImageViewModel>();
    }
  }
}
