/*
 * Identifies a document by two Guids and a location string. The private setters mean only the
 * constructor assigns them, and it stores its arguments as given, with no null or empty checks.
 */
using System;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.DomainEntities.NotificationList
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
