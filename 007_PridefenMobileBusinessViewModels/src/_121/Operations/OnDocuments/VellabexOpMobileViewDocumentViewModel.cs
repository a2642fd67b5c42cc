/*
 * Operation for viewing a document on mobile: whether to show the audit trail, which fields can be
 * viewed, and the acceptance rules.
 */
namespace Pridefen.Mobile.Business.ViewModels.Versions._121.Operations.OnDocuments
{
  using System.Collections.Generic;
  using System.Runtime.Serialization;
  
  using DomainEntities;

  [DataContract]
  public class VellabexOpMobileViewDocumentViewModel : VellabexOperationViewModel
  {
    [DataMember]
    public bool ShowAuditTrail { get; set; }

    [DataMember]
    public List<VellabexDocumentDataIdentifierViewModel> ViewableFields { get; set; }

    [DataMember]
    public string AcceptanceRules { get; set; }

    public VellabexOpMobileViewDocumentViewModel(VellabexEndPointViewModel pOperationEndpoint, bool pShowAuditTrail, List<VellabexDocumentDataIdentifierViewModel> pViewableFields, string pAcceptanceRules)
    {
      // The endpoint goes into the inherited ConcreteOperationEndPoint member rather than into a
      // member of this class.
      ConcreteOperationEndPoint = pOperationEndpoint;
      ShowAuditTrail = pShowAuditTrail;
      ViewableFields = pViewableFields;
      AcceptanceRules = pAcceptanceRules;
    }

    #region
    /// <summary>
    /// This form leaves the list and the rules null and ShowAuditTrail false.
    /// </summary>
    public VellabexOpMobileViewDocumentViewModel() { }
    #endregion
  }
}
