/*
 * Validation that sends several fields, listed by id, to an endpoint when a trigger event occurs.
 * It can wait for the reply and keeps a list of warning messages. KnownType adds the populate
 * subclass and an online submission type from the _140 namespace.
 */
namespace Pridefen.Mobile.Business.ViewModels.Versions._121.Operations.EForm
{
  using System.Collections.Generic;
  using System.Runtime.Serialization;

  using DomainEntities;
  using Pridefen.Mobile.Business.ViewModels.Versions._140.Operations.EForm.Fidelity;

  [DataContract]
  [KnownType(typeof(VellabexMultipleFieldsPopulateExternalValidationViewModel))]
  [KnownType(typeof(VellabexOnlineSubmissionViewModel))]
  public class VellabexMultipleFieldsExternalValidationViewModel : VellabexMultipleFieldsValidationViewModel
  {
    [DataMember]
    public IList<int> FieldsToValidate { get; set; }

    [DataMember]
    public VellabexEndPointViewModel ValidationEndpoint { get; set; }

    /// <summary>
    /// The member is declared as the base trigger type, so a subclass such as
    /// PageChangeEventViewModel can be stored here.
    /// </summary>
    [DataMember]
    public ValidationTriggerEventViewModel ValidateOnEvent { get; set; }
    
    [DataMember]
    public bool WaitForResponse { get; set; }

    [DataMember]
    public IList<string> WarningMessages { get; set; }

    #region Constructors
    /// <summary>
    /// This form leaves WarningMessages null, while both other constructors start it empty. Code
    /// that reads the list must allow for null.
    /// </summary>
    public VellabexMultipleFieldsExternalValidationViewModel() { }

    /// <summary>
    /// This overload leaves WaitForResponse false; the next one sets it. The id list is kept by
    /// reference, not copied.
    /// </summary>
    public VellabexMultipleFieldsExternalValidationViewModel(List<int> pFieldsToValidate, VellabexEndPointViewModel pValidationEndpoint, ValidationTriggerEventViewModel pValidateOnEvent)
    {
      FieldsToValidate = pFieldsToValidate;
      ValidationEndpoint = pValidationEndpoint;
      ValidateOnEvent = pValidateOnEvent;
      WarningMessages = new List<string>();
    }

    public VellabexMultipleFieldsExternalValidationViewModel(List<int> pFieldsToValidate, VellabexEndPointViewModel pValidationEndpoint, ValidationTriggerEventViewModel pValidateOnEvent, bool pWaitForResponse)
    {
      FieldsToValidate = pFieldsToValidate;
      ValidationEndpoint = pValidationEndpoint;
      ValidateOnEvent = pValidateOnEvent;
      WaitForResponse = pWaitForResponse;
      WarningMessages = new List<string>();
    }
    #endregion
  }
}
