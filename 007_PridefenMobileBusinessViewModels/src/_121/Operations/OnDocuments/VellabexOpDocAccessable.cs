/*
 * Names, by its id string, an operation that can access a document.
 */
namespace Pridefen.Mobile.Business.ViewModels.Versions._121.Operations.OnDocuments
{
  using System.Runtime.Serialization;

  [DataContract]
  public class VellabexOpDocAccessable
  {
    [DataMember]
    public string OperationId { get; set; }

    public VellabexOpDocAccessable(string pOperationId)
    {
      OperationId = pOperationId;
    }
  }
}
