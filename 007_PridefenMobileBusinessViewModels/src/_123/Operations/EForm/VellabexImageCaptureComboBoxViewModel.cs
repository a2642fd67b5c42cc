/*
 * Combo box that also holds the images captured through it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.EForm
{
    [DataContract]
    public class VellabexImageCaptureComboBoxViewModel : VellabexComboBoxViewModel
    {
        #region Constructors

        public VellabexImageCaptureComboBoxViewModel()
        {
            CapturedImages = new List<VellabexImageViewModel>();
        }

        #endregion Constructors

        #region Data Members

        [DataMember]
        public IList<VellabexImageViewModel> CapturedImages = null;

        #endregion Data Members
    }
}
