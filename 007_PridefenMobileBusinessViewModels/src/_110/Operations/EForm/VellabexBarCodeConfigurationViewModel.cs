/*
 * Bar-code settings added to the external app configuration: a device orientation plus a top and a
 * bottom help text.
 */
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Enumerators;

namespace Pridefen.Mobile.Business.ViewModels.Versions._110.Operations.EForm
{
    [DataContract]
    public class VellabexBarCodeConfigurationViewModel : VellabexExternalAppConfigurationViewModel
    {
        public VellabexBarCodeConfigurationViewModel()
        {
            // Both help texts start as empty strings rather than null, and DeviceOrientation keeps
            // the enum's zero value until set.
            TopHelpText = BottomHelpText = string.Empty;
        }

        [DataMember]
        public DeviceOrientation DeviceOrientation { get; set; }

        [DataMember]
        public string TopHelpText { get; set; }

        [DataMember]
        public string BottomHelpText { get; set; }
    }
}
