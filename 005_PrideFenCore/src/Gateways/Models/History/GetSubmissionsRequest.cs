/*
 * Holds the query values as settable properties that the constructor fills one to one from its
 * arguments, with no checks, so null lists or an end date before the start date pass through
 * unchanged.
 */
using System;
using System.Collections.Generic;

namespace PrideFen.Core.Gateways.Models.History
{
    /// <summary>
    /// Input to GetSubmissions: the submissions of the given processes and states in a date range.
    /// </summary>
    public class GetSubmissionsRequest
    {
        public string DestinationAddress { get; set; }
        public List<string> Pids { get; set; }
        public List<int> States { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public PrideFen.Core.Models.EndPoint OperationEndpoint { get; set; }

        public GetSubmissionsRequest(string destinationAddress, List<string> pids, List<int> states, DateTime startDate, DateTime endDate,
            PrideFen.Core.Models.EndPoint operationEndpoint)
        {
            DestinationAddress = destinationAddress;
            // The lists are kept as given, not copied, so later changes the caller makes to them
            // show up in this request.
            Pids = pids;
            States = states;
            StartDate = startDate;
            EndDate = endDate;
            OperationEndpoint = operationEndpoint;
        }
    }
}
