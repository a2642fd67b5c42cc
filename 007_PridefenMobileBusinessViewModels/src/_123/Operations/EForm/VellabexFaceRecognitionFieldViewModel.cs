/*
 * Image field that records, as two flags, whether external face recognition and face detection
 * were used.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.EForm
{
    [DataContract]
    public class VellabexFaceRecognitionFieldViewModel : VellabexImageFieldViewModel
    {
        #region Constructors

        /// <summary>
        /// The base constructor runs first, so Images is already an empty list when the two flags
        /// are set.
        /// </summary>
        public VellabexFaceRecognitionFieldViewModel(bool pUsedExternalFaceRecognition, bool pUsedFaceDetection)
        {
            UsedExternalFaceRecognition = pUsedExternalFaceRecognition;
            UsedFaceDetection = pUsedFaceDetection;
        }

        #endregion Constructors

        #region Data Members

        [DataMember]
        public bool UsedExternalFaceRecognition { get; set; }

        [DataMember]
        public bool UsedFaceDetection { get; set; }

        #endregion Data Members
    }
}
