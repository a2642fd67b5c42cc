/*
 * A data-contract operation type with no members of its own, so it serializes only what it
 * inherits from VellabexOperationViewModel.
 */
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._123.DomainEntities;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.Reports
{
    [DataContract]
    public class VellabexOpHistoryLogViewModel : VellabexOperationViewModel
    {
        public VellabexOpHistoryLogViewModel()
        {
        }
    }
}
