/*
 * Describes a remote endpoint as a data contract: its address, whether to use SSL, a user and
 * password, and the kind of authentication.
 */
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Enumerators.Common;

namespace Pridefen.Mobile.Business.ViewModels.Versions._16.DomainEntities
{
    [DataContract]
    public class VellabexEndPointViewModel : VellabexEntityBaseViewModel
    {
        [DataMember]
        public string Url { get; set; }

        [DataMember]
        public bool UseSSL { get; set; }

        [DataMember]
        public string User { get; set; }

        [DataMember]
        public string Password { get; set; }

        /// <summary>
        /// One of the VellabexEndPointAuthTypes values, serialized like the other members.
        /// </summary>
        [DataMember]
        public VellabexEndPointAuthTypes AuthType { get; set; }
    }
}
