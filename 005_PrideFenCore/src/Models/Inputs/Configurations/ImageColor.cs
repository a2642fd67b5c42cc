/*
 * Image colour modes, with Color as the default value 0.
 */
namespace PrideFen.Core.Models.Inputs.Configurations
{
    public enum ImageColor
    {
        Color,
        BlackAndWhite,
        Grey,
        Sepia
    }
}
