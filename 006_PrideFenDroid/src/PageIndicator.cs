/*
 * Contract for a page indicator bound to a ViewPager, following its page changes and its current
 * item.
 */
using Android.Support.V4.View;
using Android.Runtime;

namespace PrideFen.Droid
{
    public interface PageIndicator : ViewPager.IOnPageChangeListener
    {
        void SetViewPager(ViewPager view);

        void SetViewPager(ViewPager view, int initialPosition);

        void SetCurrentItem(int item);

        void SetOnPageChangeListener(ViewPager.IOnPageChangeListener listener);

        void NotifyDataSetChanged();
    }
}
