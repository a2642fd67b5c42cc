/*
 * Empty base for validation trigger events. The KnownType lets a PageChangeEventViewModel travel
 * where this type is declared.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._121.Operations.EForm
{
    [DataContract]
    [KnownType(typeof(PageChangeEventViewModel))]
    public class ValidationTriggerEventViewModel {}
}
