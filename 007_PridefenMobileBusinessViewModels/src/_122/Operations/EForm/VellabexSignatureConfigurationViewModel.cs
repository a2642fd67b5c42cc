/*
 * Signature settings added to the external app configuration: orientation, help text, and color
 * and stroke width held as plain ints. The constructor makes HelpText empty rather than null.
 */
using Pridefen.Mobile.Business.ViewModels.Enumerators;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.Operations.EForm
{
    [DataContract]
    public class VellabexSignatureConfigurationViewModel : VellabexExternalAppConfigurationViewModel
    {
        [DataMember]
        public DeviceOrientation DeviceOrientation { get; set; }

        [DataMember]
        public string HelpText { get; set; }

        [DataMember]
        public int SignColor { get; set; }

        [DataMember]
        public int StrokeWidth { get; set; }

        public VellabexSignatureConfigurationViewModel() 
        {
            HelpText = string.Empty;
        }
    }
}
