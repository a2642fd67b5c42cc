/*
 * Identifier of a document made of its guid, the guid of its process and a secure location string,
 * all set once in the constructor.
 */
using System;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._120.DomainEntities.NotificationList
{
    [DataContract]
    public class VellabexDocumentId : IVellabexDocumentId
    {
        public VellabexDocumentId(Guid pDocumentGuid, Guid pDocumentProcessGuid, string pDocumentSecureLocation)
        {
            DocumentGuid = pDocumentGuid;
            DocumentProcessGuid = pDocumentProcessGuid;
            DocumentSecureLocation = pDocumentSecureLocation;
        }

        /// <summary>
        /// Setters are private, so outside code can set these values only through the constructor;
        /// the location string is stored as passed, null included.
        /// </summary>
        [DataMember]
        public Guid DocumentGuid { get; private set; }

        [DataMember]
        public Guid DocumentProcessGuid { get; private set; }

        [DataMember]
        public string DocumentSecureLocation { get; private set; }
    }
}
