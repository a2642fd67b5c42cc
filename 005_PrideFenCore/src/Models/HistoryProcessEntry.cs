/*
 * A named process with its list of history charts.
 */
using System.Collections.Generic;

namespace PrideFen.Core.Models
{
    public class HistoryProcessEntry
    {
        public string Name { get; set; }
        public List<HistoryChartEntry> Charts { get; set; }
    }
}
