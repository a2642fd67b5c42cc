/*
 * One combo box entry: its id and text, an optional shortcut, the field validations it points to,
 * and the fields it changes.
 */
namespace Pridefen.Mobile.Business.ViewModels.Versions._121.Operations.EForm
{
  using System.Collections.Generic;

  using System.Runtime.Serialization;

  [DataContract]
  public class VellabexComboValueViewModel
  {
    [DataMember]
    public long ValueID { get; set; }

    [DataMember]
    public string Value { get; set; }

    [DataMember]
    public VellabexShortcutViewModel Shortcut { get; set; }

    /// <summary>
    /// Nothing here initializes these two lists, so they stay null unless the data or the caller
    /// sets them.
    /// </summary>
    [DataMember]
    public List<VellabexFieldValidationViewModel> FieldValidationPointer { get; set; }

    [DataMember]
    public List<VellabexComboValueAffectedFieldViewModel> AffectedFields { get; set; }
  }
}
