/*
 * Names an e-form to import by its ID, together with an address.
 */
namespace Pridefen.Mobile.Business.ViewModels.Versions._121.Operations.EForm
{
  using System.Runtime.Serialization;
  using Pridefen.Mobile.Business.ViewModels.Versions._121.DomainEntities;

  [DataContract]
  public class VellabexEformImporterViewModel
  {
    /// <summary>
    /// ID of the Eform.
    /// </summary>
    [DataMember]
    public string ID { get; set; }

    [DataMember]
    public VellabexPridefenAddressViewModel PridefenAddress { get; set; }

    public VellabexEformImporterViewModel()
    {
      // The address object is created here, so PridefenAddress is not null after this constructor
      // runs.
      PridefenAddress = new VellabexPridefenAddressViewModel();
    }
  }
}
