/*
 * Lets an adapter allow and handle left or right swipes per item position.
 */
namespace PrideFen.Droid.Adapters
{
    public interface IItemTouchHelperAdapter
    {
        bool HasSwipeLeft(int position);
        bool HasSwipeRight(int position);
        void OnItemSwipeLeft(int position);
        void OnItemSwipeRight(int position);
    }
}
