/*
 * Abstract, memberless root for validations that span several fields. The four KnownType entries
 * let the serializer resolve each listed subtype where this base is declared.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._121.Operations.EForm
{
    [DataContract]
    [KnownType(typeof(VellabexMultipleFieldsExternalValidationViewModel))]
    [KnownType(typeof(VellabexMultipleFieldsPopulateExternalValidationViewModel))]
    [KnownType(typeof(VellabexMultipleFieldsLogicalValidationViewModel))]
    [KnownType(typeof(VellabexCognitiveExternalValidationViewModel))]
    public abstract class VellabexMultipleFieldsValidationViewModel
    {
        
    }
}
