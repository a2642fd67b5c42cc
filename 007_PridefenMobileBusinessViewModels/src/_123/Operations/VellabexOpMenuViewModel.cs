using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._123.DomainEntities;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.Operations
{
    /// <summary>
    /// Menu operation. This Name has no DataMember attribute, so it is not serialized.
    /// </summary>
    [DataContract]
    public class VellabexOpMenuViewModel : VellabexOperationViewModel
    {
        public string Name { get; set; }

        public VellabexOpMenuViewModel()
        { }
    }
}
