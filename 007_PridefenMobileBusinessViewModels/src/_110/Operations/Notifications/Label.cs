/*
 * Serializable pair of a short numeric id and its text content, listed per document by the search
 * documents result.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._110.Operations.Notifications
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
