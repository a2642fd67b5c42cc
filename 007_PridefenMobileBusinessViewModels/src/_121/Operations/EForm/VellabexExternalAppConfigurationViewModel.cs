/*
 * Empty base for external app configurations. KnownType names the four subclasses that a
 * serialized member of this type may hold.
 */
namespace Pridefen.Mobile.Business.ViewModels.Versions._121.Operations.EForm
{
  using System.Runtime.Serialization;

  [KnownType(typeof(VellabexBarCodeConfigurationViewModel))]
  [KnownType(typeof(VellabexImageCaptureConfigurationViewModel))]
  [KnownType(typeof(VellabexFaceRecognitionCaptureConfigurationViewModel))]
  [KnownType(typeof(VellabexSignatureConfigurationViewModel))]
  [DataContract]
  public class VellabexExternalAppConfigurationViewModel
  {
  }
}
