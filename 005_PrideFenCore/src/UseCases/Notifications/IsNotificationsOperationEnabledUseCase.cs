/*
 * Turns the notifications operation lookup into a boolean: it is true only for a non-null
 * operation whose Enable is set, and false for a null or disabled one; unlike
 * GetNotificationsOperationUseCase, nothing is thrown in those cases.
 */
using System.Threading.Tasks;
using PrideFen.Core.Gateways;
using PrideFen.Core.UseCases.Notifications.Models;

namespace PrideFen.Core.UseCases.Notifications
{
    public class IsNotificationsOperationEnabledUseCase : IUseCase<IsNotificationsOperationEnabledResponse>
    {
        private readonly INotificationsGateway _notificationsGateway;

        public IsNotificationsOperationEnabledUseCase(INotificationsGateway pNotificationsGateway)
        {
            _notificationsGateway = pNotificationsGateway;
        }

        public async Task<IsNotificationsOperationEnabledResponse> ExecuteAsync()
        {
            try
            {
                var operation = await _notificationsGateway.GetNotificationsOperation();

                return new IsNotificationsOperationEnabledResponse(operation != null && operation.Enable);
            }
            catch (System.Exception)
            {
                // Gateway exceptions still propagate unchanged.
                throw;
            }
        }
    }
}
