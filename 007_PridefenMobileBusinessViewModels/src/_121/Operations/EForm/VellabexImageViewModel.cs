/*
 * An image as raw bytes, with its name and MIME type. All three are null until set.
 */
namespace Pridefen.Mobile.Business.ViewModels.Versions._121.Operations.EForm
{
  using System.Runtime.Serialization;

    [DataContract]
    public class VellabexImageViewModel
    {
        [DataMember]
        public byte[] Image { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string MimeType { get; set; }
    }
}
