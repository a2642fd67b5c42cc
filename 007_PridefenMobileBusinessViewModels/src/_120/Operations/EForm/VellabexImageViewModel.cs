/*
 * One image as raw bytes, with a name and a MIME type; no defaults are set, so all three start as
 * null.
 */
using System.Runtime.Serialization;


namespace Pridefen.Mobile.Business.ViewModels.Versions._120.Operations.EForm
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
