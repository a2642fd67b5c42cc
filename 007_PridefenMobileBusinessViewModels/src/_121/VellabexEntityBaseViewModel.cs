/*
 * An empty abstract data-contract root with no members of its own.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._121
{
    [DataContract]
    public abstract class VellabexEntityBaseViewModel
    {
    }
}
