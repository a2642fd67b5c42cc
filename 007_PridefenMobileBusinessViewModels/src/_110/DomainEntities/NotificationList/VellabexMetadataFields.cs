/*
 * Holds three nested DataContract types. A process metadata record pairs a process id string with
 * a notification metadata object, which holds a list of fields, each pairing a short id with a
 * label. Nothing sets defaults, so Fields and Metadata stay null until assigned.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._110.DomainEntities.NotificationList
{
    [DataContract]
    public class VellabexMetadataFieldViewModel
    {
        /// <summary>
        /// Being a short, the id is limited to -32768 through 32767.
        /// </summary>
        [DataMember]
        public short Id { get; set; }

        [DataMember]
        public string Label { get; set; }
    }
    
    [DataContract]
    public class VellabexNotificationMetadataViewModel
    {
        [DataMember]
        public List<VellabexMetadataFieldViewModel> Fields { get; set; }
    }
    
    [DataContract]
    public class VellabexProcessMetadataViewModel
    {
        [DataMember]
        public string ProcessId { get; set; }

        [DataMember]
        public VellabexNotificationMetadataViewModel Metadata { get; set; }
    }
}
