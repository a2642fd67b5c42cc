/*
 * An abstract, memberless data-contract base class for entity view models.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123
{
    [DataContract]
    public abstract class VellabexEntityBaseViewModel
    {
        public VellabexEntityBaseViewModel()
        {
        }
    }
}
