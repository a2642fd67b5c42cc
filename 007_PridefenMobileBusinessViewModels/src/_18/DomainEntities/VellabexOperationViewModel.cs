/*
 * Describes one operation placed in a menu zone, and can nest further operations through Childs,
 * which forms a tree. The KnownType attributes let a serialized member of this base type carry the
 * menu, log report and history log subtypes and come back as those subtypes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._18.Operations;
using Pridefen.Mobile.Business.ViewModels.Versions._18.Operations.Sms;
using Pridefen.Mobile.Business.ViewModels.Versions._18.Operations.Reports;

namespace Pridefen.Mobile.Business.ViewModels.Versions._18.DomainEntities
{
    /// <summary>
    /// Atualmente utilizado no Menu, para indicar quais operacoes dentro de
    /// uma zona do menu
    /// </summary>
    [DataContract]
    [KnownType(typeof(VellabexOpMenuViewModel))]
    [KnownType(typeof(VellabexOpLogReportViewModel))]
    [KnownType(typeof(VellabexOpHistoryLogViewModel))]
    public class VellabexOperationViewModel : VellabexEntityBaseViewModel
    {
        public VellabexOperationViewModel()
        { }

        [DataMember]
        public String Name { get; set; }

        [DataMember]
        public VellabexEndPointViewModel ConcreteOperationEndPoint { get; set; }

        /// <summary>
        /// Free-form string pairs with no fixed keys; no constructor creates it, so it can be null.
        /// </summary>
        [DataMember]
        public Dictionary<String, String> Miscellaneous { get; set; }

        [DataMember]
        public int Order { get; set; }

        [DataMember]
        public Boolean Enable { get; set; }

        [DataMember]
        public String Description { get; set; }

        [DataMember]
        public String IconUrl { get; set; }

        [DataMember]
        public int OperationZoneID { get; set; }

        /// <summary>
        /// With EmitDefaultValue false, a null list is left out of the payload, so a leaf operation
        /// sends no Childs entry and readers must treat a missing list as no children.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public List<VellabexOperationViewModel> Childs { get; set; }

        /// <summary>
        /// Also left out when null, so most operations can omit the address entirely.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public VellabexPridefenAddressViewModel PridefenAddress { get; set; }
    }
}
