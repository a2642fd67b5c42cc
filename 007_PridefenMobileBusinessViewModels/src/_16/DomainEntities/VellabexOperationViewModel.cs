/*
 * A serializable description of one operation. It holds a name, an endpoint, a free-form string
 * map, an order, an enabled flag, a description, an icon URL, a zone id, nested child operations
 * and an optional address record. The KnownType attributes let DataContractSerializer accept the
 * three listed derived types wherever a VellabexOperationViewModel is declared, including inside
 * Childs. VellabexPridefenAddressViewModel, in the same file, groups a client id, a process Guid
 * and a database entry.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._16.Operations;
using Pridefen.Mobile.Business.ViewModels.Versions._16.Operations.Reports;

namespace Pridefen.Mobile.Business.ViewModels.Versions._16.DomainEntities
{
    [DataContract]
    [KnownType(typeof (VellabexOpMenuViewModel))]
    [KnownType(typeof (VellabexOpLogReportViewModel))]
    [KnownType(typeof (VellabexOpHistoryLogViewModel))]
    public class VellabexOperationViewModel : VellabexEntityBaseViewModel
    {
        public VellabexOperationViewModel()
        {
        }

        [DataMember]
        public String Name { get; set; }

        [DataMember]
        public VellabexEndPointViewModel ConcreteOperationEndPoint { get; set; }

        [DataMember]
        public Dictionary<string, string> Miscellaneous { get; set; }

        [DataMember]
        public Int32 Order { get; set; }

        [DataMember]
        public Boolean Enable { get; set; }

        [DataMember]
        public String Description { get; set; }

        [DataMember]
        public String IconUrl { get; set; }

        [DataMember]
        public Int32 OperationZoneID { get; set; }

        /// <summary>
        /// Because EmitDefaultValue is false, a null Childs list is left out of the output. The
        /// list can nest operations to any depth.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public List<VellabexOperationViewModel> Childs { get; set; }

        /// <summary>
        /// Omitted from the output when null.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public VellabexPridefenAddressViewModel PridefenAddress { get; set; }
    }

    [DataContract]
    public class VellabexPridefenAddressViewModel : VellabexEntityBaseViewModel
    {
        public VellabexPridefenAddressViewModel()
        { }
        [DataMember]
        public int ClientID { get; set; }
        /// <summary>
        /// A Guid.Empty ProcessID is still written, because this member keeps the default
        /// EmitDefaultValue.
        /// </summary>
        [DataMember]
        public Guid ProcessID { get; set; }
        [DataMember]
        public VellabexDatabaseViewModel Database { get; set; }
    }

}
