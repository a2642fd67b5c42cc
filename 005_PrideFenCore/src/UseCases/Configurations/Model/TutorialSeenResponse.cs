/*
 * Carries the boolean result returned when the tutorial-seen flag is stored.
 */
namespace PrideFen.Core.UseCases.Configurations.Model
{
    public class TutorialSeenResponse
    {
        public bool Result { get; set; }

        public TutorialSeenResponse(bool pResult)
        {
            Result = pResult;
        }
    }
}
