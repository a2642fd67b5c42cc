/*
 * Image-capture settings extended for face recognition: a warning text for when no face is
 * detected, a flag for using external recognition and the text asking the user about it.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.EForm
{
    [DataContract]
    public class VellabexFaceRecognitionCaptureConfigurationViewModel : VellabexImageCaptureConfigurationViewModel
    {
        #region Data Members

        [DataMember]
        public string WarnUserCannotDetectFace { get; set; }

        [DataMember]
        public bool UseExternalFaceRecognition { get; set; }

        [DataMember]
        public string AskUserAboutExternalFaceRecognitionText { get; set; }

        #endregion Data Members

        #region Constructors

        public VellabexFaceRecognitionCaptureConfigurationViewModel()
        {
            // Only the inherited HelpText is set here, and the three new members start null or
            // false.
            HelpText = string.Empty;
        }
        #endregion Constructors
    }
}
