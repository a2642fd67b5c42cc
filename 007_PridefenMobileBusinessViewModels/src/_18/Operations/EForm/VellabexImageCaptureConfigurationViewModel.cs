/*
 * Holds the camera settings for the image capture external app: orientation, help text, focus and
 * flash switches, colour type, maximum height and width, and a compression value.
 */
using Pridefen.Mobile.Business.ViewModels.Enumerators;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._18.Operations.EForm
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

        /// <summary>
        /// Plain ints with no range check here; zero is the value when unset.
        /// </summary>
        [DataMember]
        public int MaxHeightResolution { get; set; }

        [DataMember]
        public int MaxWidthResolution { get; set; }

        [DataMember]
        public int Compression { get; set; }

        public VellabexImageCaptureConfigurationViewModel()
        {
            // Only HelpText gets a default; the numbers start at zero and both switches start at
            // false.
            HelpText = string.Empty;
        }
    }
}
