/*
 * Empty abstract data-contract base type with no members of its own.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._122
{
    [DataContract]
    public abstract class VellabexEntityBaseViewModel
    { }
}
