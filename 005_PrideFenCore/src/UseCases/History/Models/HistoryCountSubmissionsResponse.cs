/*
 * Wraps the list of chart count entries returned by the history gateway for submission counts.
 */
using System.Collections.Generic;
using PrideFen.Core.Models;

namespace PrideFen.Core.UseCases.History.Models
{
    public class HistoryCountSubmissionsResponse
    {
        public List<HistoryChartCountEntry> Result { get; set; }

        public HistoryCountSubmissionsResponse(List<HistoryChartCountEntry> pResult)
        {
            Result = pResult;
        }
    }
}
