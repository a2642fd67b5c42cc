/*
 * One image as raw bytes, with its name and MIME type, serialized as data members. No constructor
 * is declared, so all three start null.
 */
using System.Runtime.Serialization;


namespace Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.EForm
{
    [DataContract]
    public class VellabexImageViewModel
    {
        #region Data Members

        [DataMember]
        public byte[] Image { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string MimeType { get; set; }

        #endregion Data Members
    }
}
