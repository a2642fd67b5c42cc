/*
 * An operation shown in a zone, with id, description, type, order, icon, enabled flag, endpoint
 * and miscellaneous values. Its child operations are turned into concrete view-model classes
 * through OperationJsonConverter. OperationType pairs an id with a name.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Pridefen.Mobile.Business.ViewModels.Versions._123.DomainEntities;

namespace PrideFen.Core.Models
{
    [Preserve(AllMembers = true)]
    public class Operation
    {
        public string ConcreteOperationID;
        public EndPoint ConcreteOperationEndPoint;
        public string Id;
        /// <summary>
        /// Childs is the one member tied to OperationJsonConverter, which turns each child's __type
        /// into a concrete class.
        /// </summary>
        [JsonConverter(typeof(OperationJsonConverter))]
        public List<VellabexOperationViewModel> Childs;
        public string Description;
        public OperationType OperationType;
        public int OperationZoneID;
        public int Order;
        public string IconUrl;
        public bool Enable;
        public Dictionary<string, string> Misc;
    }

    [Preserve(AllMembers = true)]
    public class OperationType
    {
        public int ID;
        public string Name;
    }

    [Preserve(AllMembers = true)]
    public class EFormOperation
    {
        List<EForms.EForm> EForms;
    }
}
