/*
 * Describes a remote endpoint that other view models point to: its address, whether SSL is used,
 * the user and password, and which authentication type applies. All five members are data members,
 * so each one travels whenever an endpoint is serialized.
 */
using System;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Enumerators.Common;

namespace Pridefen.Mobile.Business.ViewModels.Versions._18.DomainEntities
{
    /// <summary>
    /// Represents cenario of EAP
    /// </summary>
    [DataContract]
    public class VellabexEndPointViewModel : VellabexEntityBaseViewModel
    {
        [DataMember]
        public String Url { get; set; }

        [DataMember]
        public Boolean UseSSL { get; set; }

        [DataMember]
        public String User { get; set; }

        [DataMember]
        public String Password { get; set; }

        [DataMember]
        public VellabexEndPointAuthTypes AuthType { get; set; }
    }
}
