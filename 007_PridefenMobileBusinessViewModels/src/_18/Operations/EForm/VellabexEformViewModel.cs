/*
 * Describes a whole e-form: its identity, the field groups that make up its pages, salt and file
 * encryption settings, images for acceptance terms and the form template, the process it belongs
 * to, SMS notification lists keyed by string, and the endpoint for the concrete operation.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Pridefen.Mobile.Business.ViewModels.Versions._18.DomainEntities;
using Pridefen.Mobile.Business.ViewModels.Versions._18.Operations.Sms;

namespace Pridefen.Mobile.Business.ViewModels.Versions._18.Operations.EForm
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

        /// <summary>
        /// Each Enable flag is paired with the salt or key string below it; the flag and the string
        /// travel as separate members.
        /// </summary>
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
        /// With EmitDefaultValue false, Guid.Empty is left out of the payload, so a missing
        /// ProcessId reads back as Guid.Empty.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public Guid ProcessId { get; set; }

        [DataMember]
        public Dictionary<string, List<VellabexSMSNotificationViewModel>> Connections { get; set; }

        [DataMember]
        public VellabexEndPointViewModel ConcreteOperationEndPoint { get; set; }

        public VellabexEformViewModel()
        {
            // Name, Description and ID start as empty strings and Connections as an empty
            // dictionary; FieldGroups, both images and the endpoint stay null until set.
            Name = Description = ID = string.Empty;
            Connections = new Dictionary<string, List<VellabexSMSNotificationViewModel>>();
        }

    }
}
