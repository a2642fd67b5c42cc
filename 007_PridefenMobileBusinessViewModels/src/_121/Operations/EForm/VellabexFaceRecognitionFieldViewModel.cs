/*
 * Image field that records whether external face recognition was used and whether face detection
 * was used.
 */
namespace Pridefen.Mobile.Business.ViewModels.Versions._121.Operations.EForm
{
  using System.Runtime.Serialization;

  [DataContract]
  public class VellabexFaceRecognitionFieldViewModel : VellabexImageFieldViewModel
  {
    [DataMember]
    public bool UsedExternalFaceRecognition { get; set; }

    [DataMember]
    public bool UsedFaceDetection { get; set; }

    /// <summary>
    /// The base constructor runs first, so Images also starts as an empty list here.
    /// </summary>
    public VellabexFaceRecognitionFieldViewModel(bool pUsedExternalFaceRecognition, bool pUsedFaceDetection)
    {
      UsedExternalFaceRecognition = pUsedExternalFaceRecognition;
      UsedFaceDetection = pUsedFaceDetection;
    }
  }
}
