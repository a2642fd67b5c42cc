/*
 * Image formats known to ImageComponent; NONE marks an unrecognised MIME type.
 */
namespace PrideFen.Core.Forms.FormInputs.FormComponents
{
    public enum MimeType
    {
        NONE, PNG, JPEG
    }
}
