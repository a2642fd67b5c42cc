/*
 * A node in a tree of operations, each with an id, name, endpoint, free-form string settings,
 * order, enabled flag, description, icon, zone and an optional address. Childs nests further
 * operations of the same base type. The KnownType list lets the serializer accept the six listed
 * subtypes anywhere this base type appears, including inside Childs. Every member uses
 * EmitDefaultValue false, so nulls, a zero Order or OperationZoneID and a false Enable are left
 * out of the output.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._121.Operations;
using Pridefen.Mobile.Business.ViewModels.Versions._121.Operations.OnDocuments;
using Pridefen.Mobile.Business.ViewModels.Versions._121.Operations.Reports;

namespace Pridefen.Mobile.Business.ViewModels.Versions._121.DomainEntities
{
    [DataContract]
    [KnownType(typeof(VellabexOpMenuViewModel))]
    [KnownType(typeof(VellabexOpMobileViewDocumentViewModel))]
    [KnownType(typeof(VellabexOpMobileChangeDocumentWorkflowViewModel))]
    [KnownType(typeof(VellabexOpHistoryLogViewModel))]
    [KnownType(typeof(VellabexOpLogReportViewModel))]
    [KnownType(typeof(VellabexOpNotificationListViewModel))]
    public class VellabexOperationViewModel : VellabexEntityBaseViewModel
    {
        public VellabexOperationViewModel()
        {
            // An empty string is not a default value, so Id is still written out when it is empty.
            // This does not apply to deserialized objects, because the constructor is not run for
            // them.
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
        /// A leaf node has null here, not an empty list, because nothing initializes it.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public List<VellabexOperationViewModel> Childs { get; set; }
		[DataMember(EmitDefaultValue = false)]
        public VellabexPridefenAddressViewModel PridefenAddress { get; set; }
    }
}
