/*
 * Request for submission counts. The constructor fills the destination address, pids, the valid,
 * invalid and processing state lists, the date range and the operation endpoint. Filter, Detail,
 * the four Adl limits, LookBackCount and CurrentMonth are not set there, so they start as null,
 * false or 0. The lists are stored by reference, so the caller's later changes show through.
 */
using System;
using System.Collections.Generic;

namespace PrideFen.Core.Gateways.Models.History
{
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
        public string DestinationAddress { get; set; }
        public List<string> Pids { get; set; }
        public List<int> ValidStates { get; set; }
        public List<int> InvalidStates { get; set; }
        public List<int> ProcessingStates { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public PrideFen.Core.Models.EndPoint OperationEndpoint { get; set; }

        public FetchCountSubmissionsRequest(string destinationAddress, List<string> pids, List<int> validstates, List<int> invalidstates,
            List<int> processingstates, DateTime startDate, DateTime endDate, PrideFen.Core.Models.EndPoint concreteoperation)
        {
            DestinationAddress = destinationAddress;
            Pids = pids;
            ValidStates = validstates;
            InvalidStates = invalidstates;
            ProcessingStates = processingstates;
            StartDate = startDate;
            EndDate = endDate;
            OperationEndpoint = concreteoperation;
        }
    }
}
