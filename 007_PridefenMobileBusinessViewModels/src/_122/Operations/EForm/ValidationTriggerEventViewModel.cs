/*
 * An empty base for trigger events. KnownType admits the page-change subtype.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.Operations.EForm
{
    [DataContract]
    [KnownType(typeof(PageChangeEventViewModel))]
    public class ValidationTriggerEventViewModel
    {
    }
}
