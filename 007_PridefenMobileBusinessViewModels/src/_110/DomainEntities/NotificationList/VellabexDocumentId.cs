/*
 * Identifies a document by two Guids and a location string. The constructor sets all three, and
 * the private setters keep other code from changing them, while DataContract serialization can
 * still fill them.
 */
using System;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._110.DomainEntities.NotificationList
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

        /// <summary>
        /// Stores each argument as given with no checks, so a null location is kept and serialized
        /// as null.
        /// </summary>
        public VellabexDocumentId(Guid pDocumentGuid, Guid pDocumentProcessGuid, string pDocumentSecureLocation)
        {
            DocumentGuid = pDocumentGuid;
            DocumentProcessGuid = pDocumentProcessGuid;
            DocumentSecureLocation = pDocumentSecureLocation;
        }
    }
}
