/*
 * Carries the history log flag computed by IsHistoryLogEnabledUseCase.
 */
namespace PrideFen.Core.UseCases.History.Models
{
    public class IsHistoryLogEnabledResponse
    {
        public bool IsEnabled { get; set; }

        public IsHistoryLogEnabledResponse(bool pIsEnabled)
        {
            IsEnabled = pIsEnabled;
        }
    }
}
