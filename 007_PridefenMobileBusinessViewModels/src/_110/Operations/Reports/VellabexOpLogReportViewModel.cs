/*
 * Operation carrying the filter for a log report: a start and an end date, three lists of integer
 * states grouped as valid, invalid and processing, a list of process guids, a destination address
 * and the endpoint to call. The dates are not checked against each other, and the lists are sent
 * as given, null or empty.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._110.DomainEntities;

namespace Pridefen.Mobile.Business.ViewModels.Versions._110.Operations.Reports
{
    /// <summary>
    ///     Class that represents the reports history log operations
    /// </summary>
    [DataContract]
    public class VellabexOpLogReportViewModel : VellabexOperationViewModel
    {
        [DataMember]
        public DateTime StartDate { get; set; }

        [DataMember]
        public DateTime EndDate { get; set; }

        [DataMember]
        public List<int> ValidStates { get; set; }

        [DataMember]
        public List<int> InvalidStates { get; set; }

        [DataMember]
        public List<int> ProcessingStates { get; set; }

        [DataMember]
        public List<Guid> Processes { get; set; }

        [DataMember]
        public string DestinationAddress { get; set; }

        [DataMember]
        public VellabexEndPointViewModel Endpoint { get; set; }
    }
}
