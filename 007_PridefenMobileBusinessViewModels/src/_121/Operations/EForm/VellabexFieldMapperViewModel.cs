/*
 * Pairs a Pridefen field id with the matching external field id.
 */
namespace Pridefen.Mobile.Business.ViewModels.Versions._121.Operations.EForm
{
  using System.Runtime.Serialization;

  [DataContract]
  public class VellabexFieldMapperViewModel
  {
    [DataMember]
    public int PridefenFieldId { get; set; }

    [DataMember]
    public ExternalFieldIdViewModel ExternalFieldId { get; set; }

    /// <summary>
    /// There is no parameterless constructor, so both ids are supplied when the object is created.
    /// </summary>
    public VellabexFieldMapperViewModel(int pPridefenFieldId, ExternalFieldIdViewModel pExternalFieldId)
    {
      PridefenFieldId = pPridefenFieldId;
      ExternalFieldId = pExternalFieldId;
    }
  }
}
