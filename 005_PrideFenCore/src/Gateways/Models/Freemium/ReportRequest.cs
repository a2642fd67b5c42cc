using System.Collections.Generic;

namespace PrideFen.Core.Gateways.Models.Freemium
{
    /// <summary>
    /// The payload for SendReportAsync; FormInputs carries string key/value pairs.
    /// </summary>
    public class ReportRequest
    {
        public string Title { get; set; }

        public string Description { get; set; }

        public Dictionary<string, string> FormInputs { get; set; }
    }
}
