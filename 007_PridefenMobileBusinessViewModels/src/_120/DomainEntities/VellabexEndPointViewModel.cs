/*
 * Endpoint settings: URL, SSL flag, user, password and authentication type. Every member is
 * skipped at its default value, so UseSSL false, null strings and the enum's zero value are left
 * out, and a reader gets the defaults back.
 */
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Enumerators.Common;

namespace Pridefen.Mobile.Business.ViewModels.Versions._120.DomainEntities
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
