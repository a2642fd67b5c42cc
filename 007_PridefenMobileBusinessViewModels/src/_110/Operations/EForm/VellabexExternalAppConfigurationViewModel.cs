/*
 * An empty serializable base for external app settings. Image capture, signature and bar code
 * configurations are its declared known subtypes.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._110.Operations.EForm
{
    [DataContract]
    [KnownType(typeof(VellabexImageCaptureConfigurationViewModel))]
    [KnownType(typeof(VellabexSignatureConfigurationViewModel))]
    [KnownType(typeof(VellabexBarCodeConfigurationViewModel))]
    public class VellabexExternalAppConfigurationViewModel
    {
    }
}
