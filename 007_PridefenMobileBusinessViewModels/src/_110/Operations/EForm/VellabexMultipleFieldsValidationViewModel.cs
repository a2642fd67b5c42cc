/*
 * The abstract serializable root of cross-field rules. Declaring its three subtypes as known types
 * lets lists typed as this class carry them.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._110.Operations.EForm
{
    [DataContract]
    [KnownType(typeof(VellabexMultipleFieldsExternalValidationViewModel))]
    [KnownType(typeof(VellabexMultipleFieldsLogicalValidationViewModel))]
    [KnownType(typeof(VellabexMultipleFieldsPopulateExternalValidationViewModel))]
    public abstract class VellabexMultipleFieldsValidationViewModel
    {
    }
}
