/*
 * Abstract data-contract base with no members, so it adds no serialized fields to subclasses.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._110
{
    [DataContract]
    public abstract class VellabexEntityBaseViewModel
    {
    }
}
