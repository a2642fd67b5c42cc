/*
 * Wraps the process entries that GetHistoryProcessUseCase loads for an enabled history operation.
 */
using System.Collections.Generic;
using PrideFen.Core.Models;

namespace PrideFen.Core.UseCases.History.Models
{
    public class HistoryProcessResponse
    {
        public List<HistoryProcessEntry> Result { get; set; }

        public HistoryProcessResponse(List<HistoryProcessEntry> pResult)
        {
            Result = pResult;
        }
    }
}
