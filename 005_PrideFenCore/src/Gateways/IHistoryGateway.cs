/*
 * History gateway contract. One call returns an Operation, another takes an Operation and returns
 * its process entries, and a third returns chart counts for a FetchCountSubmissionsRequest.
 */
using PrideFen.Core.Models;
using PrideFen.Core.Gateways.Models.History;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PrideFen.Core.Gateways
{
    public interface IHistoryGateway
    {
        Task<Operation> GetHistoryOperation();

        Task<List<HistoryProcessEntry>> GetHistoryProcessEntries(Operation pRequest);

        Task<List<HistoryChartCountEntry>> FetchCountSubmissions(FetchCountSubmissionsRequest pRequest);
    }
}
