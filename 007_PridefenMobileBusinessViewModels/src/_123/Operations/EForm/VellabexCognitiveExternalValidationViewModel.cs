/*
 * Multiple-fields validation that sends a list of images to a validation endpoint, along with a
 * wait-for-response flag. One constructor is empty and one sets all three members.
 */
using Pridefen.Mobile.Business.ViewModels.Versions._123.DomainEntities;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.EForm
{
    [DataContract]
    public class VellabexCognitiveExternalValidationViewModel : VellabexMultipleFieldsValidationViewModel
    {
        #region Constructors

        /// <summary>
        /// Leaves every member at its default: the image list and the endpoint null, the flag
        /// false.
        /// </summary>
        public VellabexCognitiveExternalValidationViewModel()
        {
        }

        public VellabexCognitiveExternalValidationViewModel(List<VellabexImageViewModel> pImagesToValidate,
                                                        VellabexEndPointViewModel pValidationEndpoint, bool pWaitForResponse)
        {
            // The given list is stored by reference, not copied, so later changes to it show
            // through ImagesToValidate.
            ImagesToValidate = pImagesToValidate;
            ValidationEndpoint = pValidationEndpoint;
            WaitForResponse = pWaitForResponse;
        }

        #endregion Constructors

        #region Data Members

        [DataMember]
        public IList<VellabexImageViewModel> ImagesToValidate { get; set; }

        [DataMember]
        public VellabexEndPointViewModel ValidationEndpoint { get; set; }

        [DataMember]
        public bool WaitForResponse { get; set; }

        #endregion Data Members

    }
}
