/*
 * Orientation choices, with Auto as the default value 0.
 */
namespace PrideFen.Core.Models.Inputs.Configurations
{
    public enum Orientation
    {
        Auto,
        Portrait,
        Landscape
    }
}
