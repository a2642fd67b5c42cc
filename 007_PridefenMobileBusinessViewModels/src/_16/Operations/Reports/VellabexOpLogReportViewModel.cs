/*
 * An operation carrying report filters: a date range, integer state codes grouped as valid,
 * invalid and processing, process ids, a destination address and an endpoint.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._16.DomainEntities;

namespace Pridefen.Mobile.Business.ViewModels.Versions._16.Operations.Reports
{
    [DataContract]
    public class VellabexOpLogReportViewModel : VellabexOperationViewModel
    {
        [DataMember]
        public DateTime StartDate { get; set; }

        [DataMember]
        public DateTime EndDate { get; set; }

        /// <summary>
        /// The state lists start null, since no constructor is declared.
        /// </summary>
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
