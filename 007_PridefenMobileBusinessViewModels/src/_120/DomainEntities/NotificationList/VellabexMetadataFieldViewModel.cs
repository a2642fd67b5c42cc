/*
 * One metadata field: a short numeric id and its label text.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._120.DomainEntities.NotificationList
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
