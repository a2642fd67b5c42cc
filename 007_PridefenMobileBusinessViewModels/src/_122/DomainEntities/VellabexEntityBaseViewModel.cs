/*
 * An empty abstract data-contract base for the endpoint, operation, address and database models.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.DomainEntities
{
    [DataContract]
    public abstract class VellabexEntityBaseViewModel
    {
    }
}
