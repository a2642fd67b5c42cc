/*
 * Holds a serializable image as raw bytes, a name and a MIME type. There are no defaults, so all
 * three start null.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._110.Operations.EForm
{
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
