/*
 * Abstract, memberless data-contract base shared by the endpoint, database, address and operation
 * view models here.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._120.DomainEntities
{
    [DataContract]
    public abstract class VellabexEntityBaseViewModel
    {
    }
}
