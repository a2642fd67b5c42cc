/*
 * Empty base for single-field validations; KnownType registers the regex, regex-pointer and
 * external subtypes for DataContract serialization.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._120.Operations.EForm
{
    [DataContract]
    [KnownType(typeof(VellabexValidationRegexViewModel))]
    [KnownType(typeof(VellabexValidationRegexPointerViewModel))]
    [KnownType(typeof(VellabexExternalValidationViewModel))]
    public class VellabexFieldValidationViewModel
    {
    }
}
