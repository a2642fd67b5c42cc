/*
 * A serializable best-practice record made of an id, a title, a message, a URL and an active flag.
 * Its single constructor copies the five arguments into the properties unchecked.
 * DataContractSerializer skips constructors, so deserialization does not need a parameterless one.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._130.DomainEntities.BestPractices
{
    [DataContract]
    public class VellabexBestPracticesViewModel
    {
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public string Url { get; set; }

        [DataMember]
        public bool IsActive { get; set; }

        public VellabexBestPracticesViewModel(string pId, string pTitle, string pMessage, string pUrl, bool pIsActive )
        {
            Id = pId;
            Title = pTitle;
            Message = pMessage;
            Url = pUrl;
            IsActive = pIsActive;

        }
    }

}
