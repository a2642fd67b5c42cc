using Pridefen.Mobile.Business.ViewModels.Versions._121.DomainEntities;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._121.Operations
{
    /// <summary>
    /// This Name has no DataMember, so DataContractSerializer never writes it.
    /// </summary>
    [DataContract]
    public class VellabexOpMenuViewModel : VellabexOperationViewModel
    {
        public string Name { get; set; } 
    }
}
