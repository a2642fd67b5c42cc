/*
 * Carries the flag stating whether the tutorial was seen, set through the constructor.
 */
namespace PrideFen.Core.UseCases.Configurations.Model
{
    public class TutorialSeenRequest
    {
        public bool WasSeen { get; set; }

        public TutorialSeenRequest(bool pWasSeen)
        {
            WasSeen = pWasSeen;
        }
    }
}
