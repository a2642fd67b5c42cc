/*
 * Describes an electronic form sent as a data contract. It holds the form's identity and field
 * groups, the salt and file-encryption settings, the acceptance terms and template images, a
 * process id, SMS notification lists keyed by string, and an endpoint. The constructor starts the
 * text fields and the connection map empty, and the other references stay null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._16.DomainEntities;
using Pridefen.Mobile.Business.ViewModels.Versions._16.Operations.Sms;

namespace Pridefen.Mobile.Business.ViewModels.Versions._16.Operations.EForm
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
        /// With EmitDefaultValue false, a ProcessId equal to Guid.Empty is left out of the output
        /// and reads back as the default.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public Guid ProcessId { get; set; }

        [DataMember]
        public Dictionary<string, List<VellabexSMSNotificationViewModel>> Connections { get; set; }

        [DataMember]
        public VellabexEndPointViewModel ConcreteOperationEndPoint { get; set; }


        public VellabexEformViewModel()
        {
            // The chained assignment gives Name, Description and ID the same empty string, so they
            // start non-null.
            Name = Description = ID = string.Empty;

            Connections = new Dictionary<string, List<VellabexSMSNotificationViewModel>>();
        }

    }
}
