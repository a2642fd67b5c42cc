/*
 * Describes a log report operation: a date range, lists of state codes grouped as valid, invalid
 * and processing, the process IDs to include, a destination address and an endpoint.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using Pridefen.Mobile.Business.ViewModels.Versions._18.DomainEntities;

namespace Pridefen.Mobile.Business.ViewModels.Versions._18.Operations.Reports
{
    [DataContract]
    public class VellabexOpLogReportViewModel : VellabexOperationViewModel
    {
        [DataMember]
        public DateTime StartDate { get; set; }

        [DataMember]
        public DateTime EndDate { get; set; }

        /// <summary>
        /// State codes are plain ints; nothing here stops one code from appearing in two lists.
        /// </summary>
        [DataMember]
        public List<Int32> ValidStates { get; set; }

        [DataMember]
        public List<Int32> InvalidStates { get; set; }

        [DataMember]
        public List<Int32> ProcessingStates { get; set; }

        [DataMember]
        public List<Guid> Processes { get; set; }

        [DataMember]
        public String DestinationAddress { get; set; }

        [DataMember]
        public VellabexEndPointViewModel Endpoint { get; set; }
    }
}
