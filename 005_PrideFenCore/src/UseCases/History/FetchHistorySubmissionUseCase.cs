/*
 * Asks the history gateway for submission counts, passing the request object straight through, and
 * wraps the returned chart entries in a HistoryCountSubmissionsResponse.
 */
using System.Threading.Tasks;
using PrideFen.Core.Gateways;
using PrideFen.Core.Gateways.Models.History;
using PrideFen.Core.UseCases.History.Models;

namespace PrideFen.Core.UseCases.History
{
    public class FetchHistorySubmissionUseCase : IUseCase<FetchCountSubmissionsRequest, HistoryCountSubmissionsResponse>
    {
        private readonly IHistoryGateway _historyGateway;

        public FetchHistorySubmissionUseCase(IHistoryGateway pHistoryGateway)
        {
            _historyGateway = pHistoryGateway;
        }

        public async Task<HistoryCountSubmissionsResponse> ExecuteAsync(FetchCountSubmissionsRequest pRequest)
        {
            // The request is not validated here; whatever list the gateway returns, including
            // null, is wrapped unchanged.
            var response = await _historyGateway.FetchCountSubmissions(pRequest);

            return new HistoryCountSubmissionsResponse(response);
        }
    }
}
