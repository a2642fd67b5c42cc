using Pridefen.Mobile.Business.ViewModels.Versions._121.DomainEntities;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._121.Operations
{
    /// <summary>
    /// Menu operation; its Name is the inherited one.
    /// </summary>
    [DataContract]
    public class VellabexOpMenuViewModel : VellabexOperationViewModel
    {
    }
}
