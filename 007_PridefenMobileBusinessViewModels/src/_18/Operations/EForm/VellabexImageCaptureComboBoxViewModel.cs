/*
 * Extends the combo box field with images captured for it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._18.Operations.EForm
{
    [DataContract]
    public class VellabexImageCaptureComboBoxViewModel : VellabexComboBoxViewModel
    {
        [DataMember]
        public IList<VellabexImageViewModel> CapturedImages;

        public VellabexImageCaptureComboBoxViewModel()
        {
            // Starts empty so captured images can be added at once; it is a public field,
            // serialized like a property.
            CapturedImages = new List<VellabexImageViewModel>();
        }
    }
}
