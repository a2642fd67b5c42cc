/*
 * Holds the enabled notifications operation that GetNotificationsOperationUseCase returns.
 */
using PrideFen.Core.Models;

namespace PrideFen.Core.UseCases.Notifications.Models
{
    public class NotificationsOperationResponse
    {
        public Operation Result { get; set; }

        public NotificationsOperationResponse(Operation pResult)
        {
            Result = pResult;
        }
    }
}
