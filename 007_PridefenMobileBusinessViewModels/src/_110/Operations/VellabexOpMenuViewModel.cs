using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._110.DomainEntities;

namespace Pridefen.Mobile.Business.ViewModels.Versions._110.Operations
{
    [DataContract]
    public class VellabexOpMenuViewModel : VellabexOperationViewModel
    {
        /// <summary>
        /// This Name has no DataMember attribute, so it is never serialized under the DataContract.
        /// It also hides the Name of the base class.
        /// </summary>
        public string Name { get; set; }
    }
}
