/*
 * Empty base for per-field validations. Its known types let regex, regex-pointer and external
 * validations travel wherever this base is declared.
 */
using Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.EForm;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.EForm
{
    [DataContract]
    [KnownType(typeof(VellabexValidationRegexViewModel))]
    [KnownType(typeof(VellabexValidationRegexPointerViewModel))]
    [KnownType(typeof(VellabexExternalValidationViewModel))]
    public class VellabexFieldValidationViewModel
    {
    }
}
