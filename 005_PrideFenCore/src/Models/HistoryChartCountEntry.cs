/*
 * One node of a chart-count tree with title and total, plus processes, states and endpoint.
 */
using Newtonsoft.Json;

namespace PrideFen.Core.Models
{
    [Preserve(AllMembers = true)]
    public class HistoryChartCountEntry
    {
        public string Title { get; set; }
        public int Total { get; set; }
        public string[] Processes { get; set; }
        public string DestinationAddress { get; set; }
        public EndPoint Endpoint { get; set; }
        public int[] States { get; set; }
        /// <summary>
        /// Child nodes use this same type, so the counts form a tree of any depth.
        /// </summary>
        public HistoryChartCountEntry[] Childs { get; set; }
    }
}
