/*
 * Declares a single awaitable call that returns a Position.
 */
using System.Threading.Tasks;

namespace PrideFen.Core.Services.Interfaces
{
	public interface ILocationPlugin
    {
		Task<Position> GetLocationAsync();
    }
}
