/*
 * Describes one operation with its endpoint, extra key/value settings, ordering, enable flag,
 * display text and address. Childs holds operations of this same type, so operations can form a
 * tree of any depth. The KnownType list lets the menu, notification-list, report, history-log and
 * document subtypes be read where this base type is declared.
 */
using Pridefen.Mobile.Business.ViewModels.Versions._122.Operations;
using Pridefen.Mobile.Business.ViewModels.Versions._122.Operations.OnDocuments;
using Pridefen.Mobile.Business.ViewModels.Versions._122.Operations.Reports;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.DomainEntities
{
    [DataContract]
    [KnownType(typeof(VellabexOpMenuViewModel))]
    [KnownType(typeof(VellabexOpNotificationListViewModel))]
    [KnownType(typeof(VellabexOpLogReportViewModel))]
    [KnownType(typeof(VellabexOpHistoryLogViewModel))]
    [KnownType(typeof(VellabexOpMobileViewDocumentViewModel))]
    [KnownType(typeof(VellabexOpMobileChangeDocumentWorkflowViewModel))]
    public class VellabexOperationViewModel : VellabexEntityBaseViewModel
    {
        /// <summary>
        /// Id starts as an empty string rather than null, so EmitDefaultValue=false still writes it
        /// unless it is later set to null.
        /// </summary>
        public VellabexOperationViewModel()
        {
            Id = string.Empty;
        }

        [DataMember(EmitDefaultValue = false)]
        public string Id { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string Name { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public VellabexEndPointViewModel ConcreteOperationEndPoint { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public Dictionary<string, string> Miscellaneous { get; set; }

        /// <summary>
        /// Under EmitDefaultValue=false, an Order or OperationZoneID of 0 and an Enable of false
        /// are left out when serialized.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public int Order { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public bool Enable { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string Description { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string IconUrl { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int OperationZoneID { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public List<VellabexOperationViewModel> Childs { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public VellabexPridefenAddressViewModel PridefenAddress { get; set; }

    }
}
