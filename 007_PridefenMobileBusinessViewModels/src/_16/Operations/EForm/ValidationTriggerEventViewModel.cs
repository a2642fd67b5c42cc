/*
 * Empty base for validation triggers; KnownType admits PageChangeEventViewModel when
 * deserializing.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._16.Operations.EForm
{
    [KnownType(typeof(PageChangeEventViewModel))]
    [DataContract]
    public class ValidationTriggerEventViewModel
    {
    }
}
