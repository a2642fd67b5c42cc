/*
 * Wraps a document as a header, a list of field data and an audit trail, and exposes them through
 * getter methods while the members stay private. Both constructors replace missing parts with an
 * empty header (empty GUIDs, zero template and state, minimum date) and empty lists. As a result,
 * the getters do not meet a null header or list on an instance built by either constructor.
 * VellabexDocumentMobileNull reuses the protected constructor to stand for an absent document, and
 * the KnownType entry lets it be serialized where VellabexDocumentMobile is declared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.DomainEntities
{
    [DataContract]
    [KnownType(typeof(VellabexDocumentMobileNull))]
    public class VellabexDocumentMobile
    {
        /// <summary>
        /// These private members are still serialized, because DataMember applies whatever the
        /// access level. Deserialization does not run the constructors, so they may be null when
        /// absent from the payload.
        /// </summary>
        [DataMember]
        VellabexDocumentHeaderMobile Header { get; set; }

        [DataMember]
        List<VellabexDocumentDataMobile> _Data { get; set; }

        [DataMember]
        List<VellabexDocumentMobileLogEntry> _AuditTrail { get; set; }

        /// <summary>
        /// Used by the null-object subclass; Header and _AuditTrail get empty placeholders, so the
        /// header and audit getters return empty values on that instance.
        /// </summary>
        protected VellabexDocumentMobile()
        {
            Header = new VellabexDocumentHeaderMobile(Guid.Empty, Guid.Empty, 0, 0, DateTime.MinValue);
            _Data = new List<VellabexDocumentDataMobile>();
            _AuditTrail = new List<VellabexDocumentMobileLogEntry>();
        }

        public VellabexDocumentMobile(VellabexDocumentHeaderMobile pHeader, List<VellabexDocumentDataMobile> pData, List<VellabexDocumentMobileLogEntry> pAuditTrail)
        {
            // Example: new VellabexDocumentMobile(null, null, null) returns Guid.Empty from
            // GetDocumentGuid, DateTime.MinValue from GetDocumentDate and zero from
            // GetAuditTrailCount.
            Header = pHeader ?? new VellabexDocumentHeaderMobile(Guid.Empty, Guid.Empty, 0, 0, DateTime.MinValue);
            _Data = pData ?? new List<VellabexDocumentDataMobile>();
            _AuditTrail = pAuditTrail ?? new List<VellabexDocumentMobileLogEntry>();
        }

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

        public List<VellabexDocumentDataMobile> GetDocumentData()
        {
            // Returns the stored list itself, so a caller's changes alter this document.
            // GetAuditTrail behaves the same way.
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
        /// Linear search that returns the first entry whose FieldId matches, or null when none
        /// does. With duplicate ids, the later entries are never returned.
        /// </summary>
        public VellabexDocumentDataMobile GetDocumentData(int pFieldId)
        {
            var Value = _Data.FirstOrDefault(pData => pData.FieldId == pFieldId);
            return Value;
        }
    }

    /// <summary>
    /// One audit entry. The date is kept as a string, so no parsing or format is imposed, and each
    /// member is omitted from output when null.
    /// </summary>
    [DataContract]
    public class VellabexDocumentMobileLogEntry
    {
        [DataMember(EmitDefaultValue = false)]
        public string Status { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string Date { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string User { get; set; }

        public VellabexDocumentMobileLogEntry(string pStatus, string pDate, string pUser)
        {
            Status = pStatus;
            Date = pDate;
            User = pUser;
        }
    }

    /// <summary>
    /// Null-object form: it gets an empty header and empty lists from the protected base
    /// constructor and has no members of its own.
    /// </summary>
    [DataContract]
    public class VellabexDocumentMobileNull : VellabexDocumentMobile
    {
        public VellabexDocumentMobileNull()
        {
        }
    }
}
