/*
 * Pairs a short numeric field id with a display label. It is one entry of the notification
 * metadata.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._121.DomainEntities.NotificationList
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
