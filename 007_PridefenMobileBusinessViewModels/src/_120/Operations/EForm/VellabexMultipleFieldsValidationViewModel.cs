/*
 * Abstract, empty root of the validations that span fields; KnownType lists the logical, external
 * and populate-external subtypes for DataContract serialization.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._120.Operations.EForm
{
    [DataContract]
    [KnownType(typeof(VellabexMultipleFieldsLogicalValidationViewModel))]
    [KnownType(typeof(VellabexMultipleFieldsPopulateExternalValidationViewModel))]
    [KnownType(typeof(VellabexMultipleFieldsExternalValidationViewModel))]
    public abstract class VellabexMultipleFieldsValidationViewModel
    {
    }
}
