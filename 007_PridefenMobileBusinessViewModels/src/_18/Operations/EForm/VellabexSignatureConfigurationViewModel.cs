/*
 * Holds the settings for the signature external app: orientation, help text, a colour and a stroke
 * width.
 */
using Pridefen.Mobile.Business.ViewModels.Enumerators;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._18.Operations.EForm
{
    [DataContract]
    public class VellabexSignatureConfigurationViewModel : VellabexExternalAppConfigurationViewModel
    {
        [DataMember]
        public DeviceOrientation DeviceOrientation { get; set; }

        [DataMember]
        public string HelpText { get; set; }

        /// <summary>
        /// Stored as a plain int with no colour type attached.
        /// </summary>
        [DataMember]
        public int SignColor { get; set; }

        [DataMember]
        public int StrokeWidth { get; set; }

        public VellabexSignatureConfigurationViewModel()
        {
            // Only HelpText gets a default; colour and width start at zero.
            HelpText = string.Empty;
        }
    }
}
