/*
 * A combo box field that also holds captured images.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._16.Operations.EForm
{
    [DataContract]
    public class VellabexImageCaptureComboBoxViewModel : VellabexComboBoxViewModel
    {
        /// <summary>
        /// CapturedImages is a public field, not a property, yet DataMember still serializes it.
        /// </summary>
        [DataMember]
        public IList<VellabexImageViewModel> CapturedImages;

        public VellabexImageCaptureComboBoxViewModel()
        {
            CapturedImages = new List<VellabexImageViewModel>();
        }
    }
}
