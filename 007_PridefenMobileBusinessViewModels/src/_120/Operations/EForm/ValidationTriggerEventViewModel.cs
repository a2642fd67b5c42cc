/*
 * Memberless base for validation triggers; the known type registers the page change subclass.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._120.Operations.EForm
{
    [KnownType(typeof(PageChangeEventViewModel))]
    [DataContract]
    public class ValidationTriggerEventViewModel
    {
    }
}
