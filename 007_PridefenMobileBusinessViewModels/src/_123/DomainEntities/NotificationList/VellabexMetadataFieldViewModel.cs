/*
 * Pairs a short numeric field identifier with a label string for serialized notification metadata.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.DomainEntities.NotificationList
{
    [DataContract]
    public class VellabexMetadataFieldViewModel
    {
        [DataMember]
        public short Id { get; set; }

        [DataMember]
        public string Label { get; set; }
    }
}
