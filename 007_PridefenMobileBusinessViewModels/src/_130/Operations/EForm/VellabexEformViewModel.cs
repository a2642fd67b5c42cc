/*
 * Describes one electronic form for data-contract transfer: id, Guid, name, description, field
 * groups and cross-field validations. It also holds MAC and steganography salts with their flags,
 * a file-encryption flag and public key, acceptance-terms and template images, an optional process
 * id, SMS notifications under string keys, the operation endpoint and a submission flag. The
 * constructor sets only the three strings and the dictionary. All other references start null,
 * both Guids start empty, and every flag starts false.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._123.DomainEntities;
using Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.EForm;
using Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.Sms;

namespace Pridefen.Mobile.Business.ViewModels.Versions._130.Operations.EForm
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
        /// With EmitDefaultValue false, a Guid.Empty value is omitted when serialized and comes
        /// back as Guid.Empty.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public Guid ProcessId { get; set; }

        [DataMember]
        public Dictionary<String, List<VellabexSMSNotificationViewModel>> Connections { get; set; }

        [DataMember]
        public VellabexEndPointViewModel ConcreteOperationEndPoint { get; set; }

        /// <summary>
        /// Defaults to false, because the constructor leaves it unset.
        /// </summary>
        [DataMember]
        public bool SubmissionEnabled { get; set; }
        

        public VellabexEformViewModel()
        {
            // Sets all three strings to String.Empty through one chained assignment, so they never
            // start as null.
            this.Name = this.Description = this.ID = String.Empty;

            // An empty map means no SMS notifications. Deserialization does not call this
            // constructor, so a payload that lacks Connections yields null.
            this.Connections = new Dictionary<string, List<VellabexSMSNotificationViewModel>>();
        }
    }

}
