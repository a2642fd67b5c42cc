/*
 * Serves as the common base for external app settings; its KnownType attributes let a
 * Configuration member of this type carry image capture, signature or bar code settings.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._18.Operations.EForm
{
    [KnownType(typeof(VellabexImageCaptureConfigurationViewModel))]
    [KnownType(typeof(VellabexSignatureConfigurationViewModel))]
    [KnownType(typeof(VellabexBarCodeConfigurationViewModel))]
    [DataContract]
    public class VellabexExternalAppConfigurationViewModel
    {
        public VellabexExternalAppConfigurationViewModel()
        { }
    }
}
