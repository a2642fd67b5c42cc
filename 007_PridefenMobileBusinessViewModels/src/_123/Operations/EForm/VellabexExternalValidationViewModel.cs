/*
 * Field validation that points at an external endpoint.
 */
using Pridefen.Mobile.Business.ViewModels.Versions._123.DomainEntities;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.EForm
{
    [DataContract]
    public class VellabexExternalValidationViewModel : VellabexFieldValidationViewModel
    {
        #region Data Members

        [DataMember]
        public VellabexEndPointViewModel EndPoint { get; set; }

        #endregion Data Members

        #region Constructors

        /// <summary>
        /// The only constructor takes the endpoint. There is no parameterless one, so code that
        /// builds this object must supply the endpoint.
        /// </summary>
        public VellabexExternalValidationViewModel(VellabexEndPointViewModel pEndPointViewModel)
        {
            EndPoint = pEndPointViewModel;
        }
        #endregion Constructors


    }
}
