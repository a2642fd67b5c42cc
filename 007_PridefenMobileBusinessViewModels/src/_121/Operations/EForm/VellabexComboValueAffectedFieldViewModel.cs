/*
 * One entry in a combo value's affected-field list: the field id, which of its properties to set,
 * and the boolean to give it.
 */
namespace Pridefen.Mobile.Business.ViewModels.Versions._121.Operations.EForm
{
  using Pridefen.Mobile.Business.ViewModels.Enumerators;

  /// <summary>
  /// This class has no DataContract attribute, so DataContractSerializer serializes all of its
  /// public read/write members.
  /// </summary>
  public class VellabexComboValueAffectedFieldViewModel
  {
    public int FieldId { get; set; }

    public TemplateFieldProperty FieldProperty { get; set; }

    public bool FieldValue { get; set; }

    #region constructors
    public VellabexComboValueAffectedFieldViewModel() { }

    public VellabexComboValueAffectedFieldViewModel(int pFieldId, TemplateFieldProperty pFieldProperty, bool pFieldValue)
    {
      FieldId = pFieldId;
      FieldProperty = pFieldProperty;
      FieldValue = pFieldValue;
    }
    #endregion
  }
}
