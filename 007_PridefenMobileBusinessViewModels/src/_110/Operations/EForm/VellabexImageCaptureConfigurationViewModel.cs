/*
 * Holds camera settings for an image capture app: orientation, help text, autofocus and flash
 * flags, color mode and maximum height and width. The constructor sets HelpText to empty. The
 * resolution limits start at zero, and nothing here checks them.
 */
using Pridefen.Mobile.Business.ViewModels.Enumerators;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._110.Operations.EForm
{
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

        [DataMember]
        public int MaxHeightResolution { get; set; }

        [DataMember]
        public int MaxWidthResolution { get; set; }

        public VellabexImageCaptureConfigurationViewModel()
        {
            this.HelpText = string.Empty;
        }
    }
}
