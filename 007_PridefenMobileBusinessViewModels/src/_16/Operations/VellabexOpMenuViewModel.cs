/*
 * Adds nothing to VellabexOperationViewModel; it only gives the menu operation a data contract
 * type of its own.
 */
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._16.DomainEntities;

namespace Pridefen.Mobile.Business.ViewModels.Versions._16.Operations
{
    [DataContract]
    public class VellabexOpMenuViewModel : VellabexOperationViewModel
    {
    }
}
