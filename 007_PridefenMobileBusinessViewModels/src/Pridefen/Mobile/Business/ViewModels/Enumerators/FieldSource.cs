/*
 * Data-contract enum of field sources numbered from 1, Input 1 through Photo 10, so a default
 * value of 0 matches no member.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Enumerators
{
    [DataContract(Namespace = "")]
    public enum FieldSource
    {
        [EnumMember]
        Input = 1,
        [EnumMember]
        Barcode,
        [EnumMember]
        Signature,
        [EnumMember]
        QrCode,
        [EnumMember]
        PDF417,
        [EnumMember]
        Image,
        [EnumMember]
        GPS,
        [EnumMember]
        Fingerprint,
        [EnumMember]
        Form,
        [EnumMember]
        Photo
    }
}
