/*
 * An abstract, memberless root of the multi-field validations. Its KnownType list names the
 * external, populate, logical and cognitive subtypes so they can be read through this base.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.Operations.EForm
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
