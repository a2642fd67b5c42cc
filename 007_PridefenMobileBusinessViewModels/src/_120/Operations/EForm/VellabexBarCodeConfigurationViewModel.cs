/*
 * Bar-code scanner settings, one of the configuration kinds an external app can carry: a device
 * orientation plus help text for the top and the bottom.
 */
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Enumerators;

namespace Pridefen.Mobile.Business.ViewModels.Versions._120.Operations.EForm
{
    [DataContract]
    public class VellabexBarCodeConfigurationViewModel : VellabexExternalAppConfigurationViewModel
    {
        [DataMember]
        public DeviceOrientation DeviceOrientation { get; set; }

        [DataMember]
        public string TopHelpText { get; set; }

        [DataMember]
        public string BottomHelpText { get; set; }

        public VellabexBarCodeConfigurationViewModel()
        {
            // Both texts start as empty strings rather than null.
            TopHelpText = BottomHelpText = string.Empty;
        }
    }
}
