/*
 * Settings for the signature external app: orientation, help text, sign color and stroke width,
 * serialized as a known subtype of the configuration base.
 */
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Enumerators;

namespace Pridefen.Mobile.Business.ViewModels.Versions._16.Operations.EForm
{
    [DataContract]
    public class VellabexSignatureConfigurationViewModel : VellabexExternalAppConfigurationViewModel
    {
        [DataMember]
        public DeviceOrientation DeviceOrientation { get; set; }
        
        /// <summary>
        /// Texto que aparece no topo do app
        /// </summary>
        [DataMember]
        public string HelpText { get; set; }
        
        [DataMember]
        public int SignColor { get; set; }
        
        [DataMember]
        public int StrokeWidth { get; set; }

        /// <summary>
        /// Only HelpText gets a non-null default; the integers and the orientation keep their zero
        /// defaults.
        /// </summary>
        public VellabexSignatureConfigurationViewModel()
        {
            HelpText = string.Empty;
        }
    }
}
