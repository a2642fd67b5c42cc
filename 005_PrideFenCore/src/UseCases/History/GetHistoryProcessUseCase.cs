/*
 * Fetches history process entries in two steps: it first loads the history operation and requires
 * it to be present and enabled, then asks the gateway for the entries belonging to that operation.
 */
using System.Threading.Tasks;
using PrideFen.Core.Exceptions;
using PrideFen.Core.Gateways;
using PrideFen.Core.UseCases.History.Models;

namespace PrideFen.Core.UseCases.History
{
    public class GetHistoryProcessUseCase : IUseCase<HistoryProcessResponse>
    {
        private readonly IHistoryGateway _historyGateway;

        public GetHistoryProcessUseCase(IHistoryGateway pHistoryGateway)
        {
            _historyGateway = pHistoryGateway;
        }

        public async Task<HistoryProcessResponse> ExecuteAsync()
        {
            var operation = await _historyGateway.GetHistoryOperation();

            if (operation == null || !operation.Enable)
            {
                throw new NotFoundError("Not Exists History Operations");
            }

            // Only reached with a non-null, enabled operation.
            var response = await _historyGateway.GetHistoryProcessEntries(operation);

            return new HistoryProcessResponse(response);
        }
    }
}
