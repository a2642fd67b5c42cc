using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._120.DomainEntities;

namespace Pridefen.Mobile.Business.ViewModels.Versions._120.Operations
{
    [DataContract]
    public class VellabexOpMenuViewModel : DomainEntities.VellabexOperationViewModel
    {
        /// <summary>
        /// Has no DataMember, so this Name is not serialized and hides the inherited one.
        /// </summary>
        public string Name { get; set; }
    }
}
