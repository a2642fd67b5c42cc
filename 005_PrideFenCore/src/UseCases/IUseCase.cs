using System.Threading.Tasks;

namespace PrideFen.Core.UseCases
{
    /// <summary>
    /// Common base of every use case, whatever its request and result.
    /// </summary>
    public interface IUseCase
    {
    }

    /// <summary>
    /// A use case that needs no input. It extends the non-generic IUseCase, so both shapes can be
    /// handled through that type.
    /// </summary>
    public interface IUseCase<R> : IUseCase
    {
        /// <summary>
        /// Each call runs the whole use case and returns its result.
        /// </summary>
        Task<R> ExecuteAsync();
    }

    /// <summary>
    /// A use case that takes a request of type T and produces a result of type R.
    /// </summary>
    public interface IUseCase<T, R> : IUseCase
    {
        /// <summary>
        /// Takes the request on each call, so one instance can serve different requests.
        /// </summary>
        Task<R> ExecuteAsync(T pRequest);
    }
}
