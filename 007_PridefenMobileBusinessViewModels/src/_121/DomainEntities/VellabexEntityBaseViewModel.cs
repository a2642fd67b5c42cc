/*
 * An empty abstract data-contract root for the domain entity view models in this namespace.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._121.DomainEntities
{
    [DataContract]
    public abstract class VellabexEntityBaseViewModel
    {
    }
}
