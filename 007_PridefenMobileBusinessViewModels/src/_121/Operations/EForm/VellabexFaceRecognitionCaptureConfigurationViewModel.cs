/*
 * Adds three settings to the inherited image capture configuration: a warning text for when no
 * face is detected, a flag for external face recognition and the text that asks the user about it.
 * The constructor sets the inherited HelpText to an empty string.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._121.Operations.EForm
{
	[DataContract]
	public class VellabexFaceRecognitionCaptureConfigurationViewModel : VellabexImageCaptureConfigurationViewModel
    {
		[DataMember]
		public string WarnUserCannotDetectFace { get; set; }

		[DataMember]
		public bool UseExternalFaceRecognition { get; set; }

		[DataMember]
		public string AskUserAboutExternalFaceRecognitionText { get; set; }

	    public VellabexFaceRecognitionCaptureConfigurationViewModel()
	    {
	        HelpText = string.Empty;
	    }
    }
}
