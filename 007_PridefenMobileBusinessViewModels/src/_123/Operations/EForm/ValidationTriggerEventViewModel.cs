/*
 * Memberless type whose KnownType entries let both page-change types, including the one in the 140
 * namespace, and the trigger-condition type travel wherever it is declared.
 */
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._140.Operations.EForm.Fidelity;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.EForm
{
    [DataContract]
    [KnownType(typeof(PageChangeEventViewModel))]
    [KnownType(typeof(Versions._140.Operations.EForm.Fidelity.PageChangeEventViewModel))]
    [KnownType(typeof(VellabexPageTriggerConditionFieldViewModel))]
    public class ValidationTriggerEventViewModel
    { }
}
