/*
 * Holds settings for a signature app: orientation, help text, a sign color held as an int and a
 * stroke width. The constructor sets HelpText to empty, and both numbers start at zero.
 */
using Pridefen.Mobile.Business.ViewModels.Enumerators;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._110.Operations.EForm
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
            this.HelpText = string.Empty;
        }
    }
}
