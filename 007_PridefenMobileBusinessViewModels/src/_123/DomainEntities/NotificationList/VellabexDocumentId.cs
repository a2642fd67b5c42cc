/*
 * Identifier for a document: two GUIDs and a location string. The constructor sets all three once
 * and stores its arguments unchanged, with no null or empty checks. After that, the private
 * setters leave only the data-contract serializer able to write the values.
 */
using System;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.DomainEntities.NotificationList
{
    [DataContract]
    public class VellabexDocumentId : IVellabexDocumentId
    {
        [DataMember]
        public Guid DocumentGuid { get; private set; }

        [DataMember]
        public Guid DocumentProcessGuid { get; private set; }

        [DataMember]
        public string DocumentSecureLocation { get; private set; }

        public VellabexDocumentId(Guid pDocumentGuid, Guid pDocumentProcessGuid, string pDocumentSecureLocation)
        {
            DocumentGuid = pDocumentGuid;
            DocumentProcessGuid = pDocumentProcessGuid;
            DocumentSecureLocation = pDocumentSecureLocation;
        }
    }
}
