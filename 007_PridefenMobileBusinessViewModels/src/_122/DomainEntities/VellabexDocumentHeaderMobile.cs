/*
 * The header of a mobile document. The constructor wraps the two Guids into a VellabexDocumentId
 * whose location is always the fixed text "N/A".
 */
using System;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._122.DomainEntities.NotificationList;

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.DomainEntities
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

        /// <summary>
        /// pGdaId becomes DocumentGuid and pProcessId becomes DocumentProcessGuid. The other three
        /// values are stored as given.
        /// </summary>
        public VellabexDocumentHeaderMobile(Guid pGdaId, Guid pProcessId, short pTemplateId, long pState, DateTime pCreateDateTime)
        {
            DocumentId = new VellabexDocumentId(pGdaId, pProcessId, "N/A");
            TemplateId = pTemplateId;
            State = pState;
            CreateDateTime = pCreateDateTime;
        }
    }
}
