/*
 * Holds the yes/no answer on whether the current user needs the tutorial.
 */
namespace PrideFen.Core.UseCases.Configurations.Model
{
    public class NeedTutorialResponse
    {
        public bool Result { get; set; }

        public NeedTutorialResponse(bool pResult)
        {
            Result = pResult;
        }
    }
}
