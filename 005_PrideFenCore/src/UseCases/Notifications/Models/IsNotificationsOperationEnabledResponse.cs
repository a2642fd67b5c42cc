/*
 * Carries the flag computed by IsNotificationsOperationEnabledUseCase for the notifications
 * operation.
 */
namespace PrideFen.Core.UseCases.Notifications.Models
{
    public class IsNotificationsOperationEnabledResponse
    {
        public bool IsEnabled { get; set; }

        public IsNotificationsOperationEnabledResponse(bool pIsEnabled)
        {
            IsEnabled = pIsEnabled;
        }
    }
}
