/*
 * Connection settings for a remote endpoint: URL, SSL flag, credentials and an authentication
 * type. Each member is left out of serialized output when it holds its default, so a false UseSSL
 * or the zero value of AuthType is not written at all.
 */
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Enumerators.Common;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.DomainEntities
{
    [DataContract]
    public class VellabexEndPointViewModel : VellabexEntityBaseViewModel
    {
        [DataMember(EmitDefaultValue = false)]
        public string Url { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public bool UseSSL { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string User { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string Password { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public VellabexEndPointAuthTypes AuthType { get; set; }
    }
}
