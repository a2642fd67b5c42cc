/*
 * Template field that holds a list of images. KnownType names the face recognition and image fraud
 * subclasses.
 */
namespace Pridefen.Mobile.Business.ViewModels.Versions._121.Operations.EForm
{
  using System.Collections.Generic;
  using System.Runtime.Serialization;
  
  [DataContract]
  [KnownType(typeof(VellabexFaceRecognitionFieldViewModel))]
  [KnownType(typeof(VellabexImageFraudFieldViewModel))]
  public class VellabexImageFieldViewModel : VellabexTemplateFieldViewModel
  {
    [DataMember]
    public IList<VellabexImageViewModel> Images { get; set; }

    #region Constructors
    public VellabexImageFieldViewModel()
    {
      // The list starts empty. Subclass constructors chain here, so their Images is not null
      // either.
      Images = new List<VellabexImageViewModel>();
    }
    #endregion
  }
}
