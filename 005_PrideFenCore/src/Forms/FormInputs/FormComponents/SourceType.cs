/*
 * Declares an empty internal class with no members.
 */
namespace PrideFen.Core.Forms.FormInputs.FormComponents
{
    internal class SourceType
    {
    }
}
