/*
 * A notification's full details for display: text, tags, date, metadata, audit trail and
 * accessible operations. The workflow-change, view-document and document-to-amend models come from
 * versioned namespaces; the aliases pick version 123 for the workflow type and version 124 for the
 * view type. The approve, reject and detail flags are derived from whether those models, and their
 * rule strings, are present. Nested classes hold metadata rows and audit-trail rows.
 */
using System;
using System.Collections.Generic;
using Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.OnDocuments;
using Pridefen.Mobile.Business.ViewModels.Versions._124.DomainEntities.NotificationList;
using Pridefen.Mobile.Business.ViewModels.Versions._124.Operations.OnDocuments;
using VellabexOpMobileChangeDocumentWorkflowViewModel = Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.OnDocuments.VellabexOpMobileChangeDocumentWorkflowViewModel;
using VellabexOpMobileViewDocumentViewModel = Pridefen.Mobile.Business.ViewModels.Versions._124.Operations.OnDocuments.VellabexOpMobileViewDocumentViewModel;

namespace PrideFen.Core.Models
{
    public class VellabexFullNotificationViewModel
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string Message { get; set; }
        public IList<string> Tags { get; set; }
        public DateTime CreationDate { get; set; }
        public List<MetadataModel> MetadataList { get; set; }
        public List<MetadataModel> NotificationDetailMetadataList { get; set; }
        public List<AuditTrailModel> AuditTrailList { get; set; }
        public List<AccessableOperation> AccessableOperations { get; set; }
        /// <summary>
        /// True only when the workflow model and its reject action exist and RulesModification is
        /// not null, empty or whitespace.
        /// </summary>
        public bool CanBeRejected
        {
            get
            {
                return DocMobileChangeOp != null && DocMobileChangeOp.RejectMobileChangeDocument != null &&
                       !string.IsNullOrWhiteSpace(DocMobileChangeOp.RejectMobileChangeDocument.RulesModification);
            }
        }
        /// <summary>
        /// Same test as CanBeRejected, on the accept action; each flag can be true while the other
        /// is false.
        /// </summary>
        public bool CanBeApproved
        {
            get
            {
                return DocMobileChangeOp != null && DocMobileChangeOp.AcceptMobileChangeDocument != null &&
                       !string.IsNullOrWhiteSpace(DocMobileChangeOp.AcceptMobileChangeDocument.RulesModification);
            }
        }
        /// <summary>
        /// True as soon as a view-document model is set; none of its contents are checked.
        /// </summary>
        public bool CanShowDetail
        {
            get
            {
                return DocViewOp != null;
            }
        }
        /// <summary>
        /// The alias fixes this to the version 123 class, the same one OperationJsonConverter
        /// builds for workflow-change elements.
        /// </summary>
        public VellabexOpMobileChangeDocumentWorkflowViewModel DocMobileChangeOp { get; set; }
        /// <summary>
        /// The alias fixes this to the version 124 class, the same one OperationJsonConverter
        /// builds for view-document elements.
        /// </summary>
        public VellabexOpMobileViewDocumentViewModel DocViewOp { get; set; }
        public VellabexNotificationDocumentToAmendViewModel ServiceNot { get; set; }

        /// <summary>
        /// One metadata row: a short id, a header and a value.
        /// </summary>
        public class MetadataModel
        {
            public short Id { get; set; }
            public string Header { get; set; }
            public string Value { get; set; }
        }

        /// <summary>
        /// One audit-trail row: id, and date, state and user as strings.
        /// </summary>
        public class AuditTrailModel
        {
            public short Id { get; set; }
            public string Date { get; set; }
            public string State { get; set; }
            public string User { get; set; }
        }
    }
}
