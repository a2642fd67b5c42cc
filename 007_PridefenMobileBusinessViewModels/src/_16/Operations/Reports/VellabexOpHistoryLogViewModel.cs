/*
 * Adds nothing to VellabexOperationViewModel; it gives the operation its own data contract type.
 */
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._16.DomainEntities;

namespace Pridefen.Mobile.Business.ViewModels.Versions._16.Operations.Reports
{
    [DataContract]
    public class VellabexOpHistoryLogViewModel : VellabexOperationViewModel
    {
    }
}
