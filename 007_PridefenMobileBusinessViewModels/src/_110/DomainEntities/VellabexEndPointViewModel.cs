/*
 * Describes a remote endpoint: URL, an SSL flag, user and password strings and an authentication
 * type enum. All are plain settable properties with no defaults or checks.
 */
using Pridefen.Mobile.Business.ViewModels.Enumerators.Common;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._110.DomainEntities
{
    [DataContract]
    public class VellabexEndPointViewModel:VellabexEntityBaseViewModel
    {
        [DataMember]
        public string Url { get; set; }

        [DataMember]
        public bool UseSSL { get; set; }

        [DataMember]
        public string User { get; set; }

        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public VellabexEndPointAuthTypes AuthType { get;  set; }
    }
}
