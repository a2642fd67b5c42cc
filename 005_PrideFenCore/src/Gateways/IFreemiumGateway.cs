/*
 * Gateway contract that sends one report request and returns a boolean result asynchronously.
 */
using System.Threading.Tasks;
using PrideFen.Core.Gateways.Models.Freemium;

namespace PrideFen.Core.Gateways
{
    public interface IFreemiumGateway
    {
        Task<bool> SendReportAsync(ReportRequest pRequest);
    }
}
