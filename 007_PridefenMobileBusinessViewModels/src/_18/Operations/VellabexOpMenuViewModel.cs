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
        /// <summary>
        /// Nome da operação
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Name here has no DataMember attribute and hides the inherited Name, so this property is
        /// not written to the contract; the base Name is serialized instead.
        /// </summary>
        public VellabexOpMenuViewModel()
        { }
    }
}
