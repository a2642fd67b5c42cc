/*
 * Reports whether the history log is enabled as a boolean instead of throwing: a missing operation
 * or one with Enable false both yield false.
 */
using System.Threading.Tasks;
using PrideFen.Core.Gateways;
using PrideFen.Core.UseCases.History.Models;

namespace PrideFen.Core.UseCases.History
{
    public class IsHistoryLogEnabledUseCase : IUseCase<IsHistoryLogEnabledResponse>
    {
        private readonly IHistoryGateway _historyGateway;

        public IsHistoryLogEnabledUseCase(IHistoryGateway pHistoryGateway)
        {
            _historyGateway = pHistoryGateway;
        }

        public async Task<IsHistoryLogEnabledResponse> ExecuteAsync()
        {
            try
            {
                var operation = await _historyGateway.GetHistoryOperation();

                return new IsHistoryLogEnabledResponse(operation != null && operation.Enable);
            }
            catch (System.Exception)
            {
                // Gateway exceptions are rethrown unchanged, so callers still see failures rather
                // than a false result.
                throw;
            }
        }
    }
}
