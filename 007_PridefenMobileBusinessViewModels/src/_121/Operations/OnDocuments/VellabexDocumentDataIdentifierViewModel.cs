/*
 * Identifies a document data field by its label and field id.
 */
namespace Pridefen.Mobile.Business.ViewModels.Versions._121.Operations.OnDocuments
{
  using DomainEntities;

  [System.Runtime.Serialization.DataContract]
  public class VellabexDocumentDataIdentifierViewModel
  {
    /// <summary>
    /// The private setters fix both values after construction, while DataMember still lets the
    /// serializer fill them.
    /// </summary>
    [System.Runtime.Serialization.DataMember]
    public string Label { get; private set; }

    [System.Runtime.Serialization.DataMember]
    public int FieldId { get; private set; }

    public VellabexDocumentDataIdentifierViewModel(string pLabel, int pFieldId)
    {
      Label = pLabel;
      FieldId = pFieldId;
    }
  }
}
