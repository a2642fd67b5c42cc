/*
 * Contract that reports the current ConnectionType synchronously.
 */
namespace PrideFen.Core.Services.Interfaces
{
    public interface IConnectionTypeService
    {
        ConnectionType CurrentConnectionType();
    }
}
