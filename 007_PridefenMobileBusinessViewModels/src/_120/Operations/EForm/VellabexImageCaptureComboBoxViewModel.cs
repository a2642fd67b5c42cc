/*
 * A combo box that also keeps a list of captured images.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Pridefen.Mobile.Business.ViewModels.Versions._120.Operations.EForm
{
    [DataContract]
    public class VellabexImageCaptureComboBoxViewModel : VellabexComboBoxViewModel
    {
        /// <summary>
        /// This is a public field, not a property; DataMember still serializes it.
        /// </summary>
        [DataMember]
        public IList<VellabexImageViewModel> CapturedImages;

        public VellabexImageCaptureComboBoxViewModel()
        {
            CapturedImages = new List<VellabexImageViewModel>();
        }
    }
}
