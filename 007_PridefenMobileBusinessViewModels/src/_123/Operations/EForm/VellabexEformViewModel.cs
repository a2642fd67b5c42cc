/*
 * Root description of an e-form: id, name and description, the field groups that make up its
 * pages, salt and encryption settings, images for the acceptance terms and the form template, a
 * process id, SMS notification connections and the endpoint of the concrete operation.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._123.DomainEntities;
using Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.Sms;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.EForm
{
    [DataContract]
    public class VellabexEformViewModel
    {
        #region Constructors

        public VellabexEformViewModel()
        {
            // The three strings start empty, while FieldGroups, the salts, the public key, both
            // images and the endpoint stay null.
            Name = Description = ID = string.Empty;
            // Connections maps a string key to a list of SMS notifications and starts empty, so
            // callers can add entries at once.
            Connections = new Dictionary<string, List<VellabexSMSNotificationViewModel>>();
        }
        #endregion Construtors

        #region Data Members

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
        /// EmitDefaultValue false leaves ProcessId out of the output while it equals Guid.Empty.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public Guid ProcessId { get; set; }

        [DataMember]
        public Dictionary<string, List<VellabexSMSNotificationViewModel>> Connections { get; set; }

        [DataMember]
        public VellabexEndPointViewModel ConcreteOperationEndPoint { get; set; }

        #endregion Data Members
    }
}
