/*
 * Describes a remote endpoint by URL, SSL flag, user, password and authentication type.
 * EmitDefaultValue false omits a null string, a false UseSSL and a zero-valued AuthType. A reader
 * still gets those same defaults back.
 */
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Enumerators.Common;

namespace Pridefen.Mobile.Business.ViewModels.Versions._121.DomainEntities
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
