/*
 * Holds the history operation that GetHistoryOperationUseCase found present and enabled.
 */
using PrideFen.Core.Models;

namespace PrideFen.Core.UseCases.History.Models
{
    public class HistoryOperationResponse
    {
        public Operation Result { get; set; }

        public HistoryOperationResponse(Operation pResult)
        {
            Result = pResult;
        }
    }
}
