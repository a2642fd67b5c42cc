/*
 * Empty base for external-app settings. Its nine known-type attributes let data-contract
 * serialization carry each listed capture, bar-code, fingerprint, face-recognition or signature
 * configuration wherever this base type is declared.
 */
using Pridefen.Mobile.Business.ViewModels.Versions._130.Operations.EForm.Fingerprint;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._131.Operations.EForm.Finferprint;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.EForm
{
    [DataContract]
    [KnownType(typeof(VellabexImageCaptureConfigurationViewModel))]
    [KnownType(typeof(VellabexBarCodeConfigurationViewModel))]
    [KnownType(typeof(Pridefen.Mobile.Business.ViewModels.Versions._124.Operations.EForm.Fingerprint.VellabexFingerprintConfigurationViewModel))]
    [KnownType(typeof(VellabexFingerprintConfigurationViewModel))]
    [KnownType(typeof(VellabexKojakFingerprintConfigurationViewModel))]
    [KnownType(typeof(VellabexColumbosFingerprintConfigurationViewModel))]
    [KnownType(typeof(VellabexMorphoFingerprintConfigurationViewModel))]
    [KnownType(typeof(VellabexFaceRecognitionCaptureConfigurationViewModel))]
    [KnownType(typeof(VellabexSignatureConfigurationViewModel))]
    public class VellabexExternalAppConfigurationViewModel
    {
    }
}
