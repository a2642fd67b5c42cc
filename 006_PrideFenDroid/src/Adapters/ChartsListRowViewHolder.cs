/*
 * Holds the views of one chart row, looked up once when the holder is created, so binding code can
 * set texts, bars and visibility without searching the layout again. The row has three parallel
 * groups (OK, not OK and pending), each with a label text, a bar inside its bar layout and group
 * wrapper, and a value text. The not OK group adds an expand arrow and a list of reasons, the
 * pending group adds an arrow button, and the OK group has an extra fade effect layout. The two
 * event handler properties are only stored here for whatever binds the row.
 */
using System;

using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using PrideFen.Droid.CustomViews;
using PrideFen.Core;

namespace PrideFen.Droid.Adapters
{
    public class ChartsListRowViewHolder : RecyclerView.ViewHolder
    {
		public EventHandler PendentArrowClickEventHandler { get; set; }
		public EventHandler NotOkArrowClickEventHandler { get; set; }
		public RelativeLayout PendentArrowButton { get; set; }
		public TextView PendentVal { get; set; }
		public LinearLayout PendentBar { get; set; }
		public LinearLayout PendentBarLayout { get; set; }
		public TextView PendentText { get; set; }
		public ImageView NotOkExpandCollapseButton { get; set; }
		public TextView NotOkVal { get; set; }
		public LinearLayout NotOkBar { get; set; }
		public LinearLayout NotOkBarLayout { get; set; }
		public TextView NotOkText { get; set; }
		public TextView OkVal { get; set; }
		public LinearLayout OkBar { get; set; }
		public LinearLayout OkBarLayout { get; set; }
		public TextView OkText { get; set; }
		public LinearLayout PendentBarMain { get; set; }
		public LinearLayout NotOkBarMain { get; set; }
		public LinearLayout OkBarMain { get; set; }
        public LinearLayout OkBarMainFadeEffect { get; set; }
		public LinearLayout ChartMainPlaceholder { get; set; }
		public LinearLayout OkBarGroup { get; set; }
		public LinearLayout NotOkBarGroup { get; set; }
		public LinearLayout PendentBarGroup { get; set; }

		public ExpandedListView NotOkReasonList { get; set; }
		public Card Card { get; set; }

		public ChartsListRowViewHolder(View v) : base(v)
        {
			// Each lookup returns null when the inflated layout has no view with that id, so the
			// layout given to this holder must contain all of these ids.
			ChartMainPlaceholder = v.FindViewById<LinearLayout>(Resource.Id.chartMainPlaceholder);

			OkBarMain = v.FindViewById<LinearLayout>(Resource.Id.okBarMain);
			OkBarMainFadeEffect = v.FindViewById<LinearLayout>(Resource.Id.okBarMainFadeEffect);
			NotOkBarMain = v.FindViewById<LinearLayout>(Resource.Id.notOkBarMain);
			PendentBarMain = v.FindViewById<LinearLayout>(Resource.Id.pendentBarMain);

			OkText = v.FindViewById<TextView>(Resource.Id.okText);
			OkBarLayout = v.FindViewById<LinearLayout>(Resource.Id.okBarLayout);
			OkBarGroup = v.FindViewById<LinearLayout>(Resource.Id.okBarGroupWrapper);
			OkBar = v.FindViewById<LinearLayout>(Resource.Id.okBar);
			OkVal = v.FindViewById<TextView>(Resource.Id.okVal);

			NotOkText = v.FindViewById<TextView>(Resource.Id.notOkText);
			NotOkBarLayout = v.FindViewById<LinearLayout>(Resource.Id.notOkBarLayout);
			NotOkBarGroup = v.FindViewById<LinearLayout>(Resource.Id.notOkBarGroupWrapper);
			NotOkBar = v.FindViewById<LinearLayout>(Resource.Id.notOkBar);
			NotOkVal = v.FindViewById<TextView>(Resource.Id.notOkVal);
			// The expand arrow and the reasons list exist only for the not OK group, which is the
			// one whose details can be opened.
			NotOkExpandCollapseButton = v.FindViewById<ImageView>(Resource.Id.detailsArrow);
			NotOkReasonList = v.FindViewById<ExpandedListView>(Resource.Id.notOkReasonsList);

			PendentText = v.FindViewById<TextView>(Resource.Id.vellabexPendentText);
			PendentBarLayout = v.FindViewById<LinearLayout>(Resource.Id.pendentBarLayout);
			PendentBarGroup = v.FindViewById<LinearLayout>(Resource.Id.pendentBarGroupWrapper);
			PendentBar = v.FindViewById<LinearLayout>(Resource.Id.pendentBar);
			PendentVal = v.FindViewById<TextView>(Resource.Id.pendentVal);
			PendentArrowButton = v.FindViewById<RelativeLayout>(Resource.Id.pendentArrowButton);

			Card = v.FindViewById<Card>(Resource.Id.card);
		}
	}
}
