/*
 * Operation for changing a document from mobile. It holds acceptance rules and two rules
 * modifications, one to apply on accept and one on reject.
 */
namespace Pridefen.Mobile.Business.ViewModels.Versions._121.Operations.OnDocuments
{
  using System.Runtime.Serialization;
  using DomainEntities;

  [DataContract]
  public class VellabexOpMobileChangeDocumentWorkflowViewModel : VellabexOperationViewModel, IVellabexOperationDocumentAcceptance
  {
    [DataMember]
    public string AcceptanceRules { get; set; }

    [DataMember]
    public VellabexOpMobileChangeDocumentViewModel AcceptMobileChangeDocument { get; set; }

    [DataMember]
    public VellabexOpMobileChangeDocumentViewModel RejectMobileChangeDocument { get; set; }

    /// <summary>
    /// Sets only the three members of this class. Inherited members, such as
    /// ConcreteOperationEndPoint, keep whatever the base constructor leaves.
    /// </summary>
    public VellabexOpMobileChangeDocumentWorkflowViewModel(string pAcceptanceRules, VellabexOpMobileChangeDocumentViewModel pAcceptMobileChangeDocument, VellabexOpMobileChangeDocumentViewModel pRejectMobileChangeDocument)
    {
      AcceptanceRules = pAcceptanceRules;
      AcceptMobileChangeDocument = pAcceptMobileChangeDocument;
      RejectMobileChangeDocument = pRejectMobileChangeDocument;
    }

    #region Constructors
    /// <summary>
    /// This form leaves the rules and both modifications null.
    /// </summary>
    public VellabexOpMobileChangeDocumentWorkflowViewModel() { }
    #endregion Constructors
  }
}
