/*
 * Holds one rules modification string, used for the accept outcome or the reject outcome of the
 * change-document workflow.
 */
namespace Pridefen.Mobile.Business.ViewModels.Versions._121.Operations.OnDocuments
{
  using System.Runtime.Serialization;
  
  [DataContract]
  public class VellabexOpMobileChangeDocumentViewModel
  {
    [DataMember]
    public string RulesModification { get; set; }

    public VellabexOpMobileChangeDocumentViewModel(string pRulesModification)
    {
      RulesModification = pRulesModification;
    }
  }
}
