/*
 * Describes a serializable operation entry: name, endpoint, free-form string settings, order,
 * enable flag, description, icon and zone, plus optional children and an address. Four operation
 * subtypes are declared as known types, so they can appear wherever this type is expected,
 * including inside Childs, which makes operations a tree.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._110.Operations;
using Pridefen.Mobile.Business.ViewModels.Versions._110.Operations.Reports;

namespace Pridefen.Mobile.Business.ViewModels.Versions._110.DomainEntities
{
    [DataContract]
    [KnownType(typeof(VellabexOpMenuViewModel))]
    [KnownType(typeof(VellabexOpNotificationListViewModel))]
    [KnownType(typeof(VellabexOpLogReportViewModel))]
    [KnownType(typeof(VellabexOpHistoryLogViewModel))]
    public class VellabexOperationViewModel : VellabexEntityBaseViewModel
    {
        public VellabexOperationViewModel() { }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public VellabexEndPointViewModel ConcreteOperationEndPoint { get; set; }

        /// <summary>
        /// Has no default, so it stays null until assigned.
        /// </summary>
        [DataMember]
        public Dictionary<String, String> Miscellaneous { get; set; }

        [DataMember]
        public int Order { get; set; }

        [DataMember]
        public bool Enable { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string IconUrl { get; set; }

        [DataMember]
        public int OperationZoneID { get; set; }

        /// <summary>
        /// EmitDefaultValue false leaves the member out when it is null, so leaf operations write
        /// no Childs element. A missing element reads back as null, not as an empty list.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public List<VellabexOperationViewModel> Childs { get; set; }

        /// <summary>
        /// Also left out of the output when null.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public VellabexPridefenAddressViewModel PridefenAddress { get; set; }
    }
}
