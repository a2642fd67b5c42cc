/*
 * A notification label with a 16-bit numeric id and its text content.
 */
namespace Pridefen.Mobile.Business.ViewModels.Versions._121.Operations.Notifications
{
  using System.Runtime.Serialization;
  
  [DataContract]
  public class Label
  {
    [DataMember]
    public short Id { get; set; }

    [DataMember]
    public string Content { get; set; }
  }
}
