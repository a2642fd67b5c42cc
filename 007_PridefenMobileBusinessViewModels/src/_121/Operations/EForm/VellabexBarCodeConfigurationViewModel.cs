/*
 * Settings for a bar code scanner, a kind of external app configuration: device orientation plus
 * help text shown above and below.
 */
namespace Pridefen.Mobile.Business.ViewModels.Versions._121.Operations.EForm
{
  using System.Runtime.Serialization;

  using Pridefen.Mobile.Business.ViewModels.Enumerators;

  [DataContract]
  public class VellabexBarCodeConfigurationViewModel : VellabexExternalAppConfigurationViewModel
  {
    [DataMember]
    public DeviceOrientation DeviceOrientation { get; set; }

    [DataMember]
    public string TopHelpText { get; set; }

    [DataMember]
    public string BottomHelpText { get; set; }

    #region Constructors
    public VellabexBarCodeConfigurationViewModel()
    {
      // Both help texts start empty rather than null, so readers can use them without a null
      // check.
      TopHelpText = BottomHelpText = string.Empty;
    }
    #endregion
  }
}
