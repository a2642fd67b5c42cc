/*
 * Returns the notifications operation only when the gateway yields one that is enabled; a missing
 * or disabled operation is reported by throwing NotFoundError rather than by an empty response.
 */
using System.Threading.Tasks;
using PrideFen.Core.Exceptions;
using PrideFen.Core.Gateways;
using PrideFen.Core.UseCases.Notifications.Models;

namespace PrideFen.Core.UseCases.Notifications
{
    public class GetNotificationsOperationUseCase : IUseCase<NotificationsOperationResponse>
    {
        private readonly INotificationsGateway _notificationsGateway;

        public GetNotificationsOperationUseCase(INotificationsGateway pNotificationsGateway)
        {
            _notificationsGateway = pNotificationsGateway;
        }

        public async Task<NotificationsOperationResponse> ExecuteAsync()
        {
            // This is the same presence-and-enabled check as the history operation use case,
            // applied to notifications.
            var response = await _notificationsGateway.GetNotificationsOperation();

            if (response != null && response.Enable)
            {
                return new NotificationsOperationResponse(response);
            }

            throw new NotFoundError("Not Exists Notification Operations");
        }
    }
}
