/*
 * Configures the bar code reader external app with a screen orientation and two help texts.
 */
using Pridefen.Mobile.Business.ViewModels.Enumerators;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._18.Operations.EForm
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
            // Both texts start as empty strings rather than null, so an object built in code
            // serializes empty strings.
            TopHelpText = BottomHelpText = string.Empty;
        }
    }
}
