/*
 * Empty base for per-field validations. KnownType names the three subclasses a serialized member
 * of this type may hold.
 */
namespace Pridefen.Mobile.Business.ViewModels.Versions._121.Operations.EForm
{
  using System.Runtime.Serialization;

  [DataContract]
  [KnownType(typeof(VellabexValidationRegexPointerViewModel))]
  [KnownType(typeof(VellabexExternalValidationViewModel))]
  [KnownType(typeof(VellabexValidationRegexViewModel))]
  public class VellabexFieldValidationViewModel
  {
  }
}
