/*
 * A mobile document made of a header, a list of field data and an audit trail. All three are
 * private serialized members that callers reach through getter methods. Both constructors replace
 * a missing part with an empty placeholder: a header with empty Guids, template 0, state 0 and
 * DateTime.MinValue, plus empty lists. A default document therefore answers every getter without a
 * null check. That guarantee does not hold after deserialization, because DataContractSerializer
 * bypasses constructors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._121.DomainEntities
{
    [DataContract]
    [KnownType(typeof(VellabexDocumentMobileNull))]
    public class VellabexDocumentMobile
    {
        [DataMember]
        VellabexDocumentHeaderMobile Header { get; set; }

        [DataMember]
        List<VellabexDocumentDataMobile> _Data { get; set; }

        [DataMember]
        List<VellabexDocumentMobileLogEntry> _AuditTrail { get; set; }

        /// <summary>
        /// Used by the null-object subtype; Header and the audit trail get empty placeholders.
        /// </summary>
        protected VellabexDocumentMobile()
        {
            Header = new VellabexDocumentHeaderMobile(Guid.Empty, Guid.Empty, 0, 0, DateTime.MinValue);
            _Data = new List<VellabexDocumentDataMobile>();
            _AuditTrail = new List<VellabexDocumentMobileLogEntry>();
        }

        public VellabexDocumentMobile(VellabexDocumentHeaderMobile pHeader, List<VellabexDocumentDataMobile> pData, List<VellabexDocumentMobileLogEntry> pAuditTrail)
        {
            Header = pHeader ?? new VellabexDocumentHeaderMobile(Guid.Empty, Guid.Empty, 0, 0L, DateTime.MinValue);
            _Data = pData ?? new List<VellabexDocumentDataMobile>();
            _AuditTrail = pAuditTrail ?? new List<VellabexDocumentMobileLogEntry>();
        }

        /// <summary>
        /// This reads through Header.DocumentId, so it returns Guid.Empty for a placeholder header.
        /// </summary>
        public Guid GetDocumentGuid()
        {
            return Header.DocumentId.DocumentGuid;
        }

        public Guid GetDocumentProcess()
        {
            return Header.DocumentId.DocumentProcessGuid;
        }

        public DateTime GetDocumentDate()
        {
            return Header.CreateDateTime;
        }

        /// <summary>
        /// This returns the internal list itself, so items a caller adds or removes change this
        /// document.
        /// </summary>
        public List<VellabexDocumentDataMobile> GetDocumentData()
        {
            return _Data;
        }

        public List<VellabexDocumentMobileLogEntry> GetAuditTrail()
        {
            return _AuditTrail;
        }

        public int GetAuditTrailCount()
        {
            return _AuditTrail.Count;
        }

        /// <summary>
        /// The first field whose FieldId matches wins, so with duplicate ids later entries are
        /// unreachable here. It returns null when no field matches.
        /// </summary>
        public VellabexDocumentDataMobile GetDocumentData(int pFieldId)
        {
            var lData = _Data.FirstOrDefault(pData => pData.FieldId == pFieldId);
            return lData;
        }
    }
}
