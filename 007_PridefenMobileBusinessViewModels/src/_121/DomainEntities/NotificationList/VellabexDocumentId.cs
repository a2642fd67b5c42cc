/*
 * Identifies a document by its own Guid, the Guid of its process and a secure-location string. The
 * setters are private, so code can set these values only through the constructor.
 */
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Pridefen.Mobile.Business.ViewModels.Versions._121.DomainEntities.NotificationList
{
    [DataContract]
    public class VellabexDocumentId: IVellabexDocumentId
    {
        [DataMember]
        public Guid DocumentGuid { get; private set; }
        [DataMember]
        public Guid DocumentProcessGuid { get; private set; }
        [DataMember]
        public string DocumentSecureLocation { get; private set; }

        /// <summary>
        /// DataContractSerializer fills the private setters directly when it reads data and does
        /// not run this constructor, so any checks added here would not apply to deserialized
        /// instances.
        /// </summary>
        public VellabexDocumentId(Guid pDocumentGuid, Guid pDocumentProcessGuid, string pDocumentSecureLocation)
        {
            DocumentGuid = pDocumentGuid;
            DocumentProcessGuid = pDocumentProcessGuid;
            DocumentSecureLocation = pDocumentSecureLocation;
        }
    }
}
