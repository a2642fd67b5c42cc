/*
 * A serializable best-practice entry with an id, a title, a message, a link and an active flag.
 * The only constructor stores all five arguments exactly as given, with no checks.
 * DataContractSerializer does not call constructors, so deserialization works without a
 * parameterless one.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._124.DomainEntities.BestPractices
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
