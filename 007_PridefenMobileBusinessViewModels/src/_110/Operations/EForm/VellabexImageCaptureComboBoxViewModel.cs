/*
 * A combo box field that also collects captured images. CapturedImages is a public field rather
 * than a property and starts as an empty list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._110.Operations.EForm
{
    [DataContract]
    public class VellabexImageCaptureComboBoxViewModel : VellabexComboBoxViewModel
    {
        [DataMember]
        public IList<VellabexImageViewModel> CapturedImages;

        public VellabexImageCaptureComboBoxViewModel()
        {
            this.CapturedImages = new List<VellabexImageViewModel>();
        }
    }
}
