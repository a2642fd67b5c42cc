/*
 * Text input kinds numbered 0 to 6, with ValidationCode as the default.
 */
namespace PrideFen.Core.Models.Inputs.Configurations
{
    public enum TextType
    {
        ValidationCode,
        Number,
        Text,
        Date,
        Decimal,
        Money,
        Logic
    }
}
