/*
 * Memberless abstract root for multi-field validation rules. Its KnownType entries let the
 * external, cognitive, logical and populate-external rule types be recognised wherever a member is
 * declared as this type.
 */
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._123.DomainEntities;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.EForm
{
    [DataContract]
    [KnownType(typeof(VellabexMultipleFieldsExternalValidationViewModel))]
    [KnownType(typeof(VellabexCognitiveExternalValidationViewModel))]
    [KnownType(typeof(VellabexMultipleFieldsLogicalValidationViewModel))]
    [KnownType(typeof(VellabexMultipleFieldsPopulateExternalValidationViewModel))]
    public abstract class VellabexMultipleFieldsValidationViewModel
    { }
}
