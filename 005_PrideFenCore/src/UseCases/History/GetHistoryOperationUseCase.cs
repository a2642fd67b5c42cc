/*
 * Returns the history operation only when the gateway reports one that is enabled; otherwise it
 * signals absence by throwing rather than by returning an empty response.
 */
using System.Threading.Tasks;
using PrideFen.Core.Exceptions;
using PrideFen.Core.Gateways;
using PrideFen.Core.UseCases.History.Models;

namespace PrideFen.Core.UseCases.History
{
    public class GetHistoryOperationUseCase : IUseCase<HistoryOperationResponse>
    {
        private readonly IHistoryGateway _historyGateway;

        public GetHistoryOperationUseCase(IHistoryGateway pHistoryGateway)
        {
            _historyGateway = pHistoryGateway;
        }

        public async Task<HistoryOperationResponse> ExecuteAsync()
        {
            var response = await _historyGateway.GetHistoryOperation();

            if (response != null && response.Enable)
            {
                return new HistoryOperationResponse(response);
            }

            // A null operation and a disabled one both end here with a NotFoundError.
            throw new NotFoundError("Not Exists History Operations");
        }
    }
}
