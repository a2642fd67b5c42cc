/*
 * The serializable definition of one e-form. It holds the identity texts and the field groups. It
 * also holds switches and values for the MAC and steganography salts and for file encryption, the
 * acceptance-terms and template images, an optional process id, lists of SMS notifications keyed
 * by string, and the endpoint of the operation.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._120.DomainEntities;
using Pridefen.Mobile.Business.ViewModels.Versions._120.Operations.Sms;

namespace Pridefen.Mobile.Business.ViewModels.Versions._120.Operations.EForm
{
    [DataContract]
    public class VellabexEformViewModel
    {
        [DataMember]
        public string ID { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public IList<VellabexFieldGroupViewModel> FieldGroups { get; set; }

        [DataMember]
        public bool EnableSaltMAC { get; set; }

        [DataMember]
        public bool EnableSaltSteganography { get; set; }

        [DataMember]
        public string SaltMAC { get; set; }

        [DataMember]
        public string SaltSteganography { get; set; }

        [DataMember]
        public bool EnableEncryptionFile { get; set; }

        [DataMember]
        public string EncryptionFilePublicKey { get; set; }

        [DataMember]
        public VellabexImageViewModel AcceptanceTerms { get; set; }

        [DataMember]
        public VellabexImageViewModel FormTemplate { get; set; }

        /// <summary>
        /// With EmitDefaultValue set to false, Guid.Empty is left out of the serialized output.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public Guid ProcessId { get; set; }

        [DataMember]
        public Dictionary<string, List<VellabexSMSNotificationViewModel>> Connections { get; set; }

        [DataMember]
        public VellabexEndPointViewModel ConcreteOperationEndPoint { get; set; }


        public VellabexEformViewModel()
        {
            // Name and Description start empty, and ID is then copied from Name, so all three
            // begin as the same empty string.
            Name = Description = String.Empty;
            ID = Name;
            // Connections starts as an empty dictionary, so adds and lookups work before any data
            // is assigned.
            Connections = new Dictionary<string, List<VellabexSMSNotificationViewModel>>() ;
        }
    }
}
