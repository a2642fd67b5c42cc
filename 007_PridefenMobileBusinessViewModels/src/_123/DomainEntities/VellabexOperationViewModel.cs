/*
 * Describes an operation entry: identity, name, endpoint, free-form string settings, order, enable
 * flag, description, icon, zone and an address. Child operations of the same type let operations
 * nest into a tree. The KnownType list names the operation types, from this namespace and the 124
 * and 130 ones, that may appear wherever this type is declared, including inside Childs. Every
 * member is skipped on output when it holds its default value.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._123.Operations;
using Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.OnDocuments;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.DomainEntities
{
    [DataContract]
    [KnownType(typeof(VellabexOpMobileChangeDocumentWorkflowViewModel))]
    [KnownType(typeof(VellabexOpMobileViewDocumentViewModel))]
    [KnownType(typeof(Versions._124.Operations.OnDocuments.VellabexOpMobileViewDocumentViewModel))]
    [KnownType(typeof(Versions._130.Operations.OnDocuments.VellabexOpMobileViewDocumentViewModel))]
    [KnownType(typeof(VellabexOpNotificationListViewModel))]
    [KnownType(typeof(VellabexOpMenuViewModel))]
    [KnownType(typeof(Operations.Reports.VellabexOpHistoryLogViewModel))]
    [KnownType(typeof(Operations.Reports.VellabexOpLogReportViewModel))]
    public class VellabexOperationViewModel : VellabexEntityBaseViewModel
    {
        /// <summary>
        /// Id starts as an empty string rather than null. Because EmitDefaultValue skips only null
        /// for strings, an empty Id is still written.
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
        /// A zero Order or OperationZoneID and a false Enable are omitted from output, and a reader
        /// that finds them missing gets those same defaults.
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

        /// <summary>
        /// Children may be any type in the KnownType list. The constructor does not create this
        /// list, so it is null until set.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public List<VellabexOperationViewModel> Childs { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public VellabexPridefenAddressViewModel PridefenAddress { get; set; }
    }
}
