/*
 * A log-report operation: a date range, lists of integer state codes grouped as valid, invalid and
 * processing, the process Guids to include, a destination address and an endpoint.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._120.DomainEntities;

namespace Pridefen.Mobile.Business.ViewModels.Versions._120.Operations.Reports
{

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
        /// <summary>
        /// This member is separate from the inherited ConcreteOperationEndPoint, and each can be
        /// set on its own.
        /// </summary>
        [DataMember]
        public VellabexEndPointViewModel Endpoint { get; set; }
    }
}
