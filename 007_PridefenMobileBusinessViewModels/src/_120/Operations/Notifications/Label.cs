/*
 * A notification label that pairs a short numeric id with its text content.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._120.Operations.Notifications
{
    [DataContract]
    public class Label
    {
        [DataMember]
        public short Id { get; set; }
        [DataMember]
        public string Content { get; set; }
    
    }
}
