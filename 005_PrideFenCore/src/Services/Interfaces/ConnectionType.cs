/*
 * Network connection kinds, with Unknown as the default value 0.
 */
namespace PrideFen.Core.Services.Interfaces
{
    public enum ConnectionType
    {
        Unknown,
        Unavailable,
        Connecttion2G,
        Connecttion3G,
        Connecttion4G,
        Wifi
    }
}
