/*
 * Describes one electronic form for data-contract transfer. It holds the form's id, Guid, name and
 * description; its field groups and cross-field validations; MAC and steganography salts, each
 * with an on/off flag; and a file-encryption flag with a public key. It also holds the
 * acceptance-terms and template images, an optional process id, SMS notifications grouped under
 * string keys, and the operation endpoint. The constructor fills only the three strings and the
 * dictionary. Every other reference member starts null, and both Guids start as Guid.Empty.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._123.DomainEntities;
using Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.EForm;
using Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.Sms;

namespace Pridefen.Mobile.Business.ViewModels.Versions._124.Operations.EForm
{
    [DataContract]
    public class VellabexEformViewModel
    {
        [DataMember]
        public string ID { get; set; }

        [DataMember]
        public Guid DocumentGuid { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public IList<VellabexFieldGroupViewModel> FieldGroups { get; set; }

        [DataMember]
        public IList<VellabexMultipleFieldsValidationViewModel> Validations { get; set; }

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
        /// Because EmitDefaultValue is false, a Guid.Empty ProcessId is left out of the output and
        /// reads back as Guid.Empty.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public Guid ProcessId { get; set; }

        [DataMember]
        public Dictionary<String, List<VellabexSMSNotificationViewModel>> Connections { get; set; }

        [DataMember]
        public VellabexEndPointViewModel ConcreteOperationEndPoint { get; set; }

        public VellabexEformViewModel()
        {
            // The chained assignment sets all three strings to String.Empty, so a new form
            // serializes them as empty strings, not null.
            this.Name = this.Description = this.ID = String.Empty;

            // An empty dictionary means no SMS notifications. DataContractSerializer does not run
            // this constructor, so a payload without Connections deserializes to null here.
            this.Connections = new Dictionary<string, List<VellabexSMSNotificationViewModel>>();
        }
    }

}
