/*
 * Header of a mobile document: it builds the document id from the document and process guids, and
 * adds a template id, a state and a creation time.
 */
using System;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._120.DomainEntities.NotificationList;

namespace Pridefen.Mobile.Business.ViewModels.Versions._120.DomainEntities
{
    [DataContract]
    public class VellabexDocumentHeaderMobile
    {
        public VellabexDocumentHeaderMobile(Guid pGdaId, Guid pProcessId, short pTemplateId, long pState,
            DateTime pCreateDateTime)
        {
            // The secure location is fixed to the literal "N/A", and the id can't be replaced
            // later because its setter is private.
            DocumentId = new VellabexDocumentId(pGdaId, pProcessId, "N/A");
            TemplateId = pTemplateId;
            State = pState;
            CreateDateTime = pCreateDateTime;
        }

        [DataMember]
        public VellabexDocumentId DocumentId { get; private set; }

        [DataMember]
        public short TemplateId { get; set; }

        [DataMember]
        public long State { get; set; }

        [DataMember]
        public DateTime CreateDateTime { get; set; }
    }
}
