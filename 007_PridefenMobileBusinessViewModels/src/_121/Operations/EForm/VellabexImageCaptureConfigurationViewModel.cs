/*
 * Camera settings for an image capture app: orientation, help text, autofocus, flash, colour type,
 * maximum height and width, and compression.
 */
namespace Pridefen.Mobile.Business.ViewModels.Versions._121.Operations.EForm
{
  using System.Runtime.CompilerServices;
  
  using System.Runtime.Serialization;
  using Pridefen.Mobile.Business.ViewModels.Enumerators;
  
  [DataContract]
  public class VellabexImageCaptureConfigurationViewModel : VellabexExternalAppConfigurationViewModel
  {
    [DataMember]
    public DeviceOrientation DeviceOrientation { get; set; }

    [DataMember]
    public string HelpText { get; set; }

    [DataMember]
    public bool AutoFocus { get; set; }

    [DataMember]
    public bool Flash { get; set; }

    [DataMember]
    public ColorTypes Color { get; set; }

    /// <summary>
    /// The resolution limits and compression are plain ints. Nothing here bounds them, so a zero
    /// left from construction passes through unchanged.
    /// </summary>
    [DataMember]
    public int MaxHeightResolution { get; set; }

    [DataMember]
    public int MaxWidthResolution { get; set; }

    [DataMember]
    public int Compression { get; set; }

    #region Constructors
    public VellabexImageCaptureConfigurationViewModel()
    {
      // Only HelpText gets a default. The other members keep their type defaults: false, zero, and
      // the enum value zero.
      HelpText = string.Empty;
    }
    #endregion
  }
}
