/*
 * Connection details for an endpoint. EmitDefaultValue=false leaves out null strings, a false
 * UseSSL and an AuthType of enum value 0, so a reader must take any missing member as that
 * default.
 */
using Pridefen.Mobile.Business.ViewModels.Enumerators.Common;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.DomainEntities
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
