using System;

namespace PrideFen.Core.Gateways.Models.History
{
    /// <summary>
    /// Input to FetchCountSubmissions. CurrentMonth is plain text, so its format is up to both
    /// caller and receiver.
    /// </summary>
    public class FetchCountSubmissionsRequest
    {
        public String Filter { get; set; }
        public Boolean Detail { get; set; }
        public int AdlMinimumDays { get; set; }
        public int AdlMinimumCount { get; set; }
        public int AdlMaximumDays { get; set; }
        public int AdlMaximumCount { get; set; }
        public int LookBackCount { get; set; }
        public string CurrentMonth { get; set; }
    }
}
