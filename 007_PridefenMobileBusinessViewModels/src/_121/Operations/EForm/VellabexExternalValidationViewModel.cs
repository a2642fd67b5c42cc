/*
 * Single-field validation that names the endpoint to call.
 */
namespace Pridefen.Mobile.Business.ViewModels.Versions._121.Operations.EForm
{
  using DomainEntities;

  using System.Runtime.Serialization;

  [DataContract]
  public class VellabexExternalValidationViewModel : VellabexFieldValidationViewModel
  {
    [DataMember]
    public VellabexEndPointViewModel EndPoint { get; set; }

    /// <summary>
    /// This is the only constructor, so an endpoint has to be given when the object is created.
    /// </summary>
    public VellabexExternalValidationViewModel(VellabexEndPointViewModel pEndPointViewModel)
    {
      EndPoint = pEndPointViewModel;
    }
  }
}
