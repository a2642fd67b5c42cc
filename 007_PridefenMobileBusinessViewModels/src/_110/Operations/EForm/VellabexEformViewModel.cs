/*
 * Defines a serializable electronic form: id, name and description, field groups, salt and file
 * encryption settings, images for acceptance terms and template, a process Guid, an endpoint, and
 * a map from string keys to lists of SMS notifications. The constructor sets the three strings to
 * empty and creates an empty Connections map. Every other member starts at its type's default.
 */
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._110.DomainEntities;
using Pridefen.Mobile.Business.ViewModels.Versions._110.Operations.Sms;
using System.Collections.Generic;
using System;

namespace Pridefen.Mobile.Business.ViewModels.Versions._110.Operations.EForm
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
        /// EmitDefaultValue false leaves the member out when it holds the default Guid, so a reader
        /// must treat a missing ProcessId as that default.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public Guid ProcessId { get; set; }

        [DataMember]
        public Dictionary<string, List<VellabexSMSNotificationViewModel>> Connections { get; set; }

        [DataMember]
        public VellabexEndPointViewModel ConcreteOperationEndPoint { get; set; }

        public VellabexEformViewModel()
        {
            // The chained assignment sets Name and Description to the same empty string.
            this.Name = this.Description = String.Empty;
            this.ID = String.Empty;
            // Each form gets its own map. It is not refilled on deserialization, because
            // constructors do not run then.
            this.Connections = new Dictionary<string, List<VellabexSMSNotificationViewModel>>();
        }
    }
}
