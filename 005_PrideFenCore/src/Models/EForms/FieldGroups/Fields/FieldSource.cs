/*
 * Field origins numbered 0 to 11 in order, with FacePhoto fixed at 99. ImageComponent upper-cases
 * these names into image file names.
 */
namespace PrideFen.Core.Models.EForms.FieldGroups.Fields
{
    public enum FieldSource
    {
        Defaulf,
        Input,
        Barcode,
        Signature,
        QrCode,
        Pdf417,
        Image,
        GPS,
        Fingerprint,
        Form,
        Photo,
        Mrz,
        FacePhoto = 99
    }
}
