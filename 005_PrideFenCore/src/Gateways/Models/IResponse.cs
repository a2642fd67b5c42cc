/*
 * Read-only response contract exposing a typed Data value and an Error.
 */
namespace PrideFen.Core.Gateways.Models
{
    public interface IResponse<T>
    {
        T Data { get; }

        Exceptions.Error Error { get; }
    }
}
