/*
 * Configurable operation node with an identity, display data, an endpoint, free-form key-value
 * settings, an order, an enable flag, a zone, an address and a list of child operations forming a
 * tree. Its known types let each listed concrete operation, nested children included, serialize
 * wherever this base type is declared.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._120.Operations;
using Pridefen.Mobile.Business.ViewModels.Versions._120.Operations.OnDocuments;
using Pridefen.Mobile.Business.ViewModels.Versions._120.Operations.Reports;

namespace Pridefen.Mobile.Business.ViewModels.Versions._120.DomainEntities
{
    [KnownType(typeof(VellabexOpNotificationListViewModel))]
    [KnownType(typeof(VellabexOpMenuViewModel))]
    [KnownType(typeof(VellabexOpLogReportViewModel))]
    [KnownType(typeof(VellabexOpMobileViewDocumentViewModel))]
    [KnownType(typeof(VellabexOpHistoryLogViewModel))]
    [KnownType(typeof(VellabexOpMobileChangeDocumentWorkflowViewModel))]
    [DataContract]
    public class VellabexOperationViewModel : VellabexEntityBaseViewModel
    {
        public VellabexOperationViewModel()
        {
            // Id starts as an empty string rather than null, so it is still written, because
            // EmitDefaultValue false skips only the default value, null.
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
        /// With EmitDefaultValue false, Order 0, Enable false and OperationZoneID 0 are omitted; a
        /// disabled operation at order 0, for example, carries neither field.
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
        /// Children use this same type, so nesting has no fixed depth, and each child can be any
        /// known operation subtype.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public List<VellabexOperationViewModel> Childs { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public VellabexPridefenAddressViewModel PridefenAddress { get; set; }
    }
}
