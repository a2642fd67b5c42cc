/*
 * An empty abstract data-contract root for the entity view models in this namespace. It declares
 * no members.
 */
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._120.Operations.Sms;

namespace Pridefen.Mobile.Business.ViewModels.Versions._120
{
    [DataContract]
    public abstract class VellabexEntityBaseViewModel
    {
    }
}
