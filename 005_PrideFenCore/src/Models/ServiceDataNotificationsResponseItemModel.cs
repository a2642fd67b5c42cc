/*
 * Notification data for one document: id, labels with id and content, and the ids of operations it
 * can use. The label and operation types are plain holders for that response.
 */
using System.Collections.Generic;

namespace PrideFen.Core.Models
{
    public class ServiceDataNotificationsResponseItemModel
    {
        public List<AccessableOperation> AccessablesOperation { get; set; }
        public string DocId { get; set; }
        public List<NotificationServiceLabelResponse> Labels { get; set; }
    }

    public class NotificationServiceLabelResponse
    {
        public string Content { get; set; }
        public short Id { get; set; }
    }

    public class AccessableOperation
    {
        public string OperationId { get; set; }
    }

}
