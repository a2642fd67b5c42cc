/*
 * A field validation that carries a remote endpoint, registered as a known subtype of the field
 * validation base.
 */
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Enumerators;
using Pridefen.Mobile.Business.ViewModels.Versions._16.DomainEntities;

namespace Pridefen.Mobile.Business.ViewModels.Versions._16.Operations.EForm
{
    [DataContract]
    public class VellabexExternalValidationViewModel : VellabexFieldValidationViewModel
    {
        [DataMember]
        public VellabexEndPointViewModel EndPoint { get; set; }

        /// <summary>
        /// The only constructor stores the endpoint as given, so a null argument leaves EndPoint
        /// null.
        /// </summary>
        public VellabexExternalValidationViewModel(VellabexEndPointViewModel pEndPointViewModel)
        {
            EndPoint = pEndPointViewModel;
        }
    }
}
