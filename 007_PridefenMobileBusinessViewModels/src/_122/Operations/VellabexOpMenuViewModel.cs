/*
 * Gives menu operations a separate serializable type with no members beyond the inherited
 * operation.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.Operations
{
    [DataContract]
    public class VellabexOpMenuViewModel : Versions._122.DomainEntities.VellabexOperationViewModel
    {
    }
}
