/*
 * A ListView that measures itself tall enough for all of its rows instead of the height its parent
 * offers.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using Android.Views;

namespace PrideFen.Droid.CustomViews
{
    public class ExpandedListView : ListView
    {
		public ExpandedListView(Context context, IAttributeSet attrs) : 
			base(context, attrs) {
		}

		public ExpandedListView(Context context, IAttributeSet attrs, int defStyleAttr) : 
			base(context, attrs, defStyleAttr) {}

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            // int.MaxValue >> 2 is the largest size a measure spec can hold, so AtMost with it
            // sets no real height limit.
            heightMeasureSpec = View.MeasureSpec.MakeMeasureSpec(int.MaxValue >> 2, MeasureSpecMode.AtMost);
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
        }
    }
}
