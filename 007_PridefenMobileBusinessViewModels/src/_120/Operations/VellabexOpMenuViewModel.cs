/*
 * A menu operation type marked for serialization that declares no members and relies only on its
 * inherited base operation contract.
 */
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._120.DomainEntities;

namespace Pridefen.Mobile.Business.ViewModels.Versions._120.Operations
{
    [DataContract]
    public class VellabexOpMenuViewModel : DomainEntities.VellabexOperationViewModel
    {
    }
}
