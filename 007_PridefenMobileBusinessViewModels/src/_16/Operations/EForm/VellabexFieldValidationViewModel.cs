/*
 * Empty base for per-field validations; KnownType admits the regex, regex pointer and external
 * kinds held by template fields and combo values.
 */
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._16.Operations.EForm;

namespace Pridefen.Mobile.Business.ViewModels.Versions._16.Operations.EForm
{
    [KnownType(typeof(VellabexValidationRegexViewModel))]
    [KnownType(typeof(VellabexValidationRegexPointerViewModel))]
    [KnownType(typeof(VellabexExternalValidationViewModel))]
    [DataContract]
    public class VellabexFieldValidationViewModel
    {
    }
}
