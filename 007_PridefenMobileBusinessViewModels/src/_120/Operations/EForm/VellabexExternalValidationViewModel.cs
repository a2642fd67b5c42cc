/*
 * A single-field validation that points to an endpoint. The endpoint must be passed to the
 * constructor, because the class has no parameterless constructor.
 */
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._120.DomainEntities;

namespace Pridefen.Mobile.Business.ViewModels.Versions._120.Operations.EForm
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
