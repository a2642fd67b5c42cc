/*
 * Request for one document's full notification data, with a flag to include the audit trail.
 */
namespace PrideFen.Core.Models
{
    public class ServiceFullDataNotificationsRequestItemModel
    {
        public DocumentSearchRequestItemModel pSearchDocumentRequest { get; set; }
        public bool pLoadAuditTrail { get; set; }
    }
}
