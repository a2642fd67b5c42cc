/*
 * Camera settings for image capture, all serialized: orientation, help text, autofocus, flash,
 * colour type, maximum height and width resolution, and a compression value.
 */
using Pridefen.Mobile.Business.ViewModels.Enumerators;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.EForm
{
    [DataContract]
    public class VellabexImageCaptureConfigurationViewModel : VellabexExternalAppConfigurationViewModel
    {
        #region Constructors

        public VellabexImageCaptureConfigurationViewModel()
        {
            // Only HelpText gets a non-null start. The integers stay 0, the flags false and the
            // enums at their zero value.
            HelpText = string.Empty;
        }

        #endregion Constructors

        #region Data Members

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

        [DataMember]
        public int Compression { get; set; }

        #endregion Data Members
    }
}
