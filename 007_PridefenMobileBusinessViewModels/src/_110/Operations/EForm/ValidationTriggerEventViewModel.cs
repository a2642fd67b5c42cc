/*
 * An empty serializable base for validation triggers, with page change events declared as its
 * known subtype.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._110.Operations.EForm
{
    [DataContract]
    [KnownType(typeof(PageChangeEventViewModel))]
    public class ValidationTriggerEventViewModel
    {
    }
}
