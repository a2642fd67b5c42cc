/*
 * Signature settings that add an orientation, help text, an integer colour and a stroke width to
 * the inherited external app configuration.
 */
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Enumerators;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.EForm
{
    [DataContract]
    public class VellabexSignatureConfigurationViewModel : VellabexExternalAppConfigurationViewModel
    {
        /// <summary>
        /// HelpText starts empty instead of null when built in code. A deserialized instance
        /// without it keeps null, because constructors are skipped.
        /// </summary>
        public VellabexSignatureConfigurationViewModel()
        {
            HelpText = string.Empty;
        }

        [DataMember]
        public DeviceOrientation DeviceOrientation { get; set; }

        [DataMember]
        public string HelpText { get; set; }

        [DataMember]
        public int SignColor { get; set; }

        [DataMember]
        public int StrokeWidth { get; set; }
    }
}
