/*
 * Document header: an identifier built from two GUIDs, a template id, a numeric state and a
 * creation time. The constructor builds the identifier itself from the GUIDs, and only that
 * identifier has a private setter.
 */
using System;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._123.DomainEntities.NotificationList;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.DomainEntities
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

        public VellabexDocumentHeaderMobile(Guid pGdaId, Guid pProcessId, short pTemplateId, long pState, DateTime pCreateDateTime)
        {
            // Headers built here always get the fixed "N/A" location, because no parameter
            // supplies one.
            DocumentId = new VellabexDocumentId(pGdaId, pProcessId, "N/A");
            TemplateId = pTemplateId;
            State = pState;
            CreateDateTime = pCreateDateTime;
        }
    }
}
