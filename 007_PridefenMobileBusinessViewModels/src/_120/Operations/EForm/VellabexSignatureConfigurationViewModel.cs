/*
 * Signature capture settings for an external app: orientation, help text, and a stroke color and
 * width stored as plain integers.
 */
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Enumerators;

namespace Pridefen.Mobile.Business.ViewModels.Versions._120.Operations.EForm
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
            // Only HelpText gets a non-null default; the color and the width start at zero.
            HelpText = string.Empty;
        }
    }
}
