/*
 * Environment kinds, with Default at 0 followed by Web, Mobile and Tablet.
 */
namespace PrideFen.Core.Models
{
    public enum EnviromentType
    {
        Default,
        Web,
        Mobile,
        Tablet
    }
}
