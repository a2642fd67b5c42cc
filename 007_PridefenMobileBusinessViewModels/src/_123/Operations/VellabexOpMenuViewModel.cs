using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._123.DomainEntities;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.Operations
{
    /// <summary>
    /// Menu operation; its Name is the inherited one.
    /// </summary>
    [DataContract]
    public class VellabexOpMenuViewModel : VellabexOperationViewModel
    {
        public VellabexOpMenuViewModel()
        { }
    }
}
