/*
 * Mobile document made of a header, a list of field data and an audit trail, all held in private
 * serialized members and read only through getter methods. Both constructors replace missing parts
 * with empty placeholders, so a document built by either of them answers every getter without a
 * null check. The null-object subclass gets this behavior from the protected constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._120.DomainEntities
{
    /// <summary>
    /// The known type lets the null-object subclass travel wherever a VellabexDocumentMobile is
    /// expected.
    /// </summary>
    [KnownType(typeof(VellabexDocumentMobileNull))]
    [DataContract]
    public class VellabexDocumentMobile
    {
        /// <summary>
        /// DataMember on private members puts them on the wire, while callers reach them only
        /// through the getters below.
        /// </summary>
        [DataMember]
        private VellabexDocumentHeaderMobile Header { get; set; }

        [DataMember]
        private List<VellabexDocumentDataMobile> _Data { get; set; }

        [DataMember]
        private List<VellabexDocumentMobileLogEntry> _AuditTrail { get; set; }

        protected VellabexDocumentMobile()
        {
            // Used only by the null-object subclass. Header and _AuditTrail get empty placeholders,
            // so the getters return empty values on that instance.
            Header = new VellabexDocumentHeaderMobile(Guid.Empty, Guid.Empty, 0, 0, DateTime.MinValue);
            _Data = new List<VellabexDocumentDataMobile>();
            _AuditTrail = new List<VellabexDocumentMobileLogEntry>();
        }

        public VellabexDocumentMobile(VellabexDocumentHeaderMobile pHeader, List<VellabexDocumentDataMobile> pData,
            List<VellabexDocumentMobileLogEntry> pAuditTrail)
        {
            // A header built from Guid.Empty, 0 and DateTime.MinValue replaces a null one, so
            // GetDocumentGuid then returns Guid.Empty and GetDocumentDate returns
            // DateTime.MinValue.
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

        /// <summary>
        /// Returns the live list, so any change a caller makes to it changes the document.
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
        /// Linear search: when field ids repeat, the first match wins, and an absent id gives null.
        /// </summary>
        public VellabexDocumentDataMobile GetDocumentData(int pFieldId)
        {
            var result = _Data.FirstOrDefault(pData => pData.FieldId == pFieldId);
            return result;
        }
    }
}
