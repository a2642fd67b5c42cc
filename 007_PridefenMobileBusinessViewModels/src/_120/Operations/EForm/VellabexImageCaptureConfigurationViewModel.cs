/*
 * Camera settings for an image-capture external app: orientation, help text, autofocus and flash
 * switches, a color type, and the largest height and width allowed.
 */
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Enumerators;

namespace Pridefen.Mobile.Business.ViewModels.Versions._120.Operations.EForm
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
        /// Both maxima default to zero when they are not assigned.
        /// </summary>
        [DataMember]
        public int MaxHeightResolution { get; set; }
        [DataMember]
        public int MaxWidthResolution { get; set; }

        public VellabexImageCaptureConfigurationViewModel()
        {
            // Only HelpText gets a non-null default; every other member keeps its type default.
            HelpText = string.Empty;
        }
    }
}
