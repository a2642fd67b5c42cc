using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._110.DomainEntities;

namespace Pridefen.Mobile.Business.ViewModels.Versions._110.Operations.Reports
{
    /// <summary>
    ///     Class that represents the viewmodel associated with the report history operation.
    /// </summary>
    [DataContract]
    public class VellabexOpHistoryLogViewModel : VellabexOperationViewModel
    {
        /// <summary>
        /// A report history operation with no members of its own.
        /// </summary>
        public VellabexOpHistoryLogViewModel()
        {
        }
    }
}
