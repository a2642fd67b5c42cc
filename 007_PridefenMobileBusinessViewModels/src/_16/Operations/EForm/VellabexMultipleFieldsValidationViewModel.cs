/*
 * Abstract empty base for group validations; KnownType names the logical, external and populate
 * kinds so the data contract serializer can restore them.
 */
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._16.Operations.EForm;

namespace Pridefen.Mobile.Business.ViewModels.Versions._16.Operations.EForm
{
    [KnownType(typeof(VellabexMultipleFieldsLogicalValidationViewModel))]
    [KnownType(typeof(VellabexMultipleFieldsExternalValidationViewModel))]
    [KnownType(typeof(VellabexMultipleFieldsPopulateExternalValidationViewModel))]
    [DataContract]
    public abstract class VellabexMultipleFieldsValidationViewModel
    {
    }
}
