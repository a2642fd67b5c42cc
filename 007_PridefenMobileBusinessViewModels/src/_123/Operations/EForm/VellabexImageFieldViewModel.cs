/*
 * Template field carrying a list of images. Its known types admit the fraud and face-recognition
 * variants wherever this field type is declared.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.EForm
{
    [DataContract]
    [KnownType(typeof(VellabexImageFraudFieldViewModel))]
    [KnownType(typeof(VellabexFaceRecognitionFieldViewModel))]
    public class VellabexImageFieldViewModel : VellabexTemplateFieldViewModel
    {
        #region Constructors

        public VellabexImageFieldViewModel()
        {
            // Images starts empty, so derived constructors inherit a ready list.
            Images = new List<VellabexImageViewModel>();
        }

        #endregion Constructors

        #region Data Members

        [DataMember]
        public IList<VellabexImageViewModel> Images { get; set; }

        #endregion Data Members
    }
}
