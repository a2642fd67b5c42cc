/*
 * An empty serializable base for single-field rules. External, regex and regex pointer rules are
 * its declared known subtypes.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._110.Operations.EForm
{
    [DataContract]
    [KnownType(typeof(VellabexExternalValidationViewModel))]
    [KnownType(typeof(VellabexValidationRegexPointerViewModel))]
    [KnownType(typeof(VellabexValidationRegexViewModel))]
    public class VellabexFieldValidationViewModel
    {
    }
}
