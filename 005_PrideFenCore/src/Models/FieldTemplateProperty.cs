/*
 * Field template properties Mandatory, Hidden and ReadOnly, numbered 0 to 2.
 */
namespace PrideFen.Core.Models
{
    public enum FieldTemplateProperty
    {
        Mandatory,
        Hidden,
        ReadOnly
    }
}
