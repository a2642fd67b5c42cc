/*
 * Signature capture settings added to the external app configuration: device orientation, help
 * text, an integer sign color and a stroke width. HelpText starts as an empty string.
 */
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Enumerators;

namespace Pridefen.Mobile.Business.ViewModels.Versions._121.Operations.EForm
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
