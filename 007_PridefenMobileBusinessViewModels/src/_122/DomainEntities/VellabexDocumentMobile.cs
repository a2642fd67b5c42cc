/*
 * Wraps a document's header, its field data and its audit trail. The three serialized members are
 * private, so callers reach them only through the Get methods. The public constructor replaces
 * each null argument with an empty placeholder header or list, so after construction the getters
 * never meet null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.DomainEntities
{
    /// <summary>
    /// KnownType lets the VellabexDocumentMobileNull subtype stand wherever this type is declared.
    /// </summary>
    [DataContract]
    [KnownType(typeof(VellabexDocumentMobileNull))]
    public class VellabexDocumentMobile
    {
        [DataMember]
        private VellabexDocumentHeaderMobile Header { get; set; }

        [DataMember]
        private List<VellabexDocumentDataMobile> _Data { get; set; }

        [DataMember]
        private List<VellabexDocumentMobileLogEntry> _AuditTrail { get; set; }

        /// <summary>
        /// Gives Header and _AuditTrail empty placeholders, so the Get methods that use them do
        /// not throw on such an instance.
        /// </summary>
        protected VellabexDocumentMobile()
        {
            this.Header = new VellabexDocumentHeaderMobile(Guid.Empty, Guid.Empty, 0, 0, DateTime.MinValue);
            // _Data also starts empty, so GetDocumentData(int) returns null instead of throwing.
            _Data = new List<VellabexDocumentDataMobile>();
            this._AuditTrail = new List<VellabexDocumentMobileLogEntry>();
        }

        public VellabexDocumentMobile(VellabexDocumentHeaderMobile pHeader, List<VellabexDocumentDataMobile> pData, List<VellabexDocumentMobileLogEntry> pAuditTrail)
        {
            // A placeholder header has empty Guids, template 0, state 0 and DateTime.MinValue.
            // With it, GetDocumentGuid returns Guid.Empty and GetDocumentDate returns MinValue.
            this.Header = pHeader ?? new VellabexDocumentHeaderMobile(Guid.Empty, Guid.Empty, 0, 0, DateTime.MinValue);
            this._Data = pData ?? new List<VellabexDocumentDataMobile>();
            this._AuditTrail = pAuditTrail ?? new List<VellabexDocumentMobileLogEntry>();
        }

        public Guid GetDocumentGuid()
        {
            return this.Header.DocumentId.DocumentGuid;
        }

        public Guid GetDocumentProcess()
        {
            return this.Header.DocumentId.DocumentProcessGuid;
        }

        public DateTime GetDocumentDate()
        {
            return this.Header.CreateDateTime;
        }

        /// <summary>
        /// Returns the stored list itself, so any change the caller makes also changes this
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
        /// Returns the first entry whose FieldId matches, or null when none does. If two entries
        /// share an id, the later one is never returned.
        /// </summary>
        public VellabexDocumentDataMobile GetDocumentData(int pFieldId)
        {
            var lReturn = _Data.FirstOrDefault(pData => pData.FieldId == pFieldId);
            return lReturn;
        }
    }
}
