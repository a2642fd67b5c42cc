/*
 * An operation requesting a log report over a start and end date, with lists of valid, invalid and
 * processing state codes, a list of process Guids, a destination address and an endpoint.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._123.DomainEntities;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.Reports
{
    [DataContract]
    public class VellabexOpLogReportViewModel : VellabexOperationViewModel
    {

        #region Data Memebers

        /// <summary>
        /// No constructor is declared, so both dates start at DateTime.MinValue and every list
        /// starts null.
        /// </summary>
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

        #endregion Data Memebers 

    }
}
