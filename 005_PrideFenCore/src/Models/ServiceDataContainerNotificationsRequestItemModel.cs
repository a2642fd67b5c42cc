/*
 * Notifications request combining document searches with operation access rules, both as lists.
 */
using System.Collections.Generic;

namespace PrideFen.Core.Models
{
    public class ServiceDataContainerNotificationsRequestItemModel
    {
        public List<DocumentSearchRequestItemModel> pSearchDocumentsRequest { get; set; }
        public List<OperationsDocumentAccessRulesRequestItemModel> pOperationsDocumentAccessRules { get; set; }
    }
}
