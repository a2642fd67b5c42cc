/*
 * Multi-field validation that sends a set of images to an endpoint and may wait for the answer.
 */
namespace Pridefen.Mobile.Business.ViewModels.Versions._121.Operations.EForm
{
  using System.Collections.Generic;
  using DomainEntities;
  using System.Runtime.Serialization;

  [DataContract]
  public class VellabexCognitiveExternalValidationViewModel : VellabexMultipleFieldsValidationViewModel
  {
    [DataMember]
    public IList<VellabexImageViewModel> ImagesToValidate { get; set; }

    [DataMember]
    public VellabexEndPointViewModel ValidationEndpoint { get; set; }

    [DataMember]
    public bool WaitForResponse { get; set; }

    #region Constructors
    /// <summary>
    /// Leaves all three properties at their defaults: a null list, a null endpoint and false.
    /// </summary>
    public VellabexCognitiveExternalValidationViewModel() { }

    public VellabexCognitiveExternalValidationViewModel(List<VellabexImageViewModel> pImagesToValidate, VellabexEndPointViewModel pValidationEndpoint, bool pWaitForResponse)
    {
      // The list is stored by reference, not copied, so the caller's later changes to it show
      // through here.
      ImagesToValidate = pImagesToValidate;
      ValidationEndpoint = pValidationEndpoint;
      WaitForResponse = pWaitForResponse;
    }
    #endregion
  }
}
