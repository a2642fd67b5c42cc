/*
 * Pairs an operation id with its document access rule.
 */
namespace PrideFen.Core.Models
{
    public class OperationsDocumentAccessRulesRequestItemModel
    {
        public string OperationId { get; set; }
        public string AccessRule { get; set; }
    }
}
