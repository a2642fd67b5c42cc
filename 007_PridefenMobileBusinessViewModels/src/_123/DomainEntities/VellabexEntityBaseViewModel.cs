/*
 * Empty abstract data-contract base shared by the entity types in this namespace.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.DomainEntities
{
    [DataContract]
    public abstract class VellabexEntityBaseViewModel
    { }
}
