/*
 * A field validation rule pointing at an endpoint. The only constructor takes that endpoint and
 * stores it as given, null included.
 */
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._110.DomainEntities;

namespace Pridefen.Mobile.Business.ViewModels.Versions._110.Operations.EForm
{
    [DataContract]
    public class VellabexExternalValidationViewModel : VellabexFieldValidationViewModel
    {
        [DataMember]
        public VellabexEndPointViewModel EndPoint { get; set; }

        public VellabexExternalValidationViewModel(VellabexEndPointViewModel pEndPointViewModel)
        {
            EndPoint = pEndPointViewModel;
        }
    }
}
