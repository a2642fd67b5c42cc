/*
 * Gateway contract that fetches best practices asynchronously, wrapped in a BestPracticesResponse.
 */
using System.Threading.Tasks;
using PrideFen.Core.Gateways.Models.BestPractices;

namespace PrideFen.Core.Gateways
{
    public interface IBestPracticesGateway
    {
        Task<BestPracticesResponse> GetBestPracticesAsync();
    }
}
