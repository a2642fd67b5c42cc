/*
 * Contract for fragments that supply their own back action.
 */
namespace PrideFen.Droid
{
    public interface IBackableFragment
    {
        void BackAction();
    }
}
