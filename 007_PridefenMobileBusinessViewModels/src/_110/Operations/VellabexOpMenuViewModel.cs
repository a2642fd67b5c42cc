/*
 * Menu operation that adds no members, so it differs from the base operation only by its type.
 */
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._110.DomainEntities;

namespace Pridefen.Mobile.Business.ViewModels.Versions._110.Operations
{
    [DataContract]
    public class VellabexOpMenuViewModel : VellabexOperationViewModel
    {
    }
}
