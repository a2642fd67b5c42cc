/*
 * An operation type marked for serialization that adds no members and inherits its whole contract
 * from its base operation model.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._120.Operations.Reports
{
    [DataContract]
    public class VellabexOpHistoryLogViewModel : DomainEntities.VellabexOperationViewModel
    {
    }
}
