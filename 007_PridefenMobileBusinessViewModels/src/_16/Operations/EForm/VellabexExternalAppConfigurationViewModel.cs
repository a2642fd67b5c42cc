/*
 * Empty base for external app settings; KnownType lets a barcode, signature or image-capture
 * configuration stand in when deserializing.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._16.Operations.EForm
{
    [KnownType(typeof(VellabexBarCodeConfigurationViewModel))]
    [KnownType(typeof(VellabexSignatureConfigurationViewModel))]
    [KnownType(typeof(VellabexImageCaptureConfigurationViewModel))]
    [DataContract]
    public class VellabexExternalAppConfigurationViewModel
    {
    }
}
