/*
 * Header of a mobile document: a document id, a short template id, a numeric state and a creation
 * time. Only the document id is read-only after construction.
 */
using System;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._121.DomainEntities.NotificationList;

namespace Pridefen.Mobile.Business.ViewModels.Versions._121.DomainEntities
{
    [DataContract]
    public class VellabexDocumentHeaderMobile
    {
        [DataMember]
        public VellabexDocumentId DocumentId { get; private set; }

        [DataMember]
        public short TemplateId { get; set; }

        [DataMember]
        public long State { get; set; }

        [DataMember]
        public DateTime CreateDateTime { get; set; }

        public VellabexDocumentHeaderMobile(Guid pGdaId, Guid pProcessId, short pTemplateId, long pState,
            DateTime pCreateDateTime)
        {
            // The location is always "N/A" here. The header stores only the two Guids, named GdaId
            // and ProcessId in the parameters.
            DocumentId = new VellabexDocumentId(pGdaId, pProcessId, "N/A");
            TemplateId = pTemplateId;
            State = pState;
            CreateDateTime = pCreateDateTime;
        }
    }
}
