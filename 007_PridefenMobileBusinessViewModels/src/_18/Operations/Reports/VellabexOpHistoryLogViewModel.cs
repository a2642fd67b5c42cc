/*
 * Marks a history log operation as its own subtype of operation, adding no members.
 */
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._18.DomainEntities;

namespace Pridefen.Mobile.Business.ViewModels.Versions._18.Operations.Reports
{
    [DataContract]
    public class VellabexOpHistoryLogViewModel : VellabexOperationViewModel
    {
        public VellabexOpHistoryLogViewModel()
        { }
    }
}
