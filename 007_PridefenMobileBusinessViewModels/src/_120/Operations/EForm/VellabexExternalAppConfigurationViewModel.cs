/*
 * Empty base for external-app settings; the three KnownType entries let signature, image-capture
 * and bar-code configurations travel wherever this base type is declared.
 */
using System.Runtime.Serialization;


namespace Pridefen.Mobile.Business.ViewModels.Versions._120.Operations.EForm
{
    [DataContract]
    [KnownType(typeof(VellabexSignatureConfigurationViewModel))]
    [KnownType(typeof(VellabexImageCaptureConfigurationViewModel))]
    [KnownType(typeof(VellabexBarCodeConfigurationViewModel))]
    public class VellabexExternalAppConfigurationViewModel
    {
    }
}
