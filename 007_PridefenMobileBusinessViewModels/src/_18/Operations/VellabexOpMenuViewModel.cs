using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._18.DomainEntities;

namespace Pridefen.Mobile.Business.ViewModels.Versions._18.Operations
{
    /// <summary>
    /// Classe utilizada pela API do Menu para relacionar uma operação à uma zona de operação.
    /// </summary>
    [DataContract]
    public class VellabexOpMenuViewModel : VellabexOperationViewModel
    {
        public VellabexOpMenuViewModel()
        { }
    }
}
