/*
 * Feeds a RecyclerView with notifications split into the current week and everything else. It
 * keeps one flat list in which a string is a header row and a notification view model is a normal
 * row, and GetItemViewType decides the row kind purely from that runtime type.
 * ProcessNotificationListItems builds the list on construction, on ReplaceAll and after undo. A
 * swipe removes a row, drops a header left with no rows, remembers the position and raises an
 * event. UndoItemRemoval puts the item back and regroups everything, so the headers match the rows
 * again.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using PrideFen.Core.Models;
using PrideFen.Droid.CustomViews;

namespace PrideFen.Droid.Adapters
{
    internal class NotificationsListAdapter : RecyclerView.Adapter, IItemTouchHelperAdapter
    {
        List<object> _notificationsListItems;
		/// <summary>
		/// Index of the last swiped row, or -1 when nothing is recorded for undo.
		/// </summary>
		int _lastRemovedPosition = -1;
        string _locale;
		DayOfWeek _startOfWeek;
		string _thisWeek = "This Week";
		string _lastWeek = "Last Week";

		public const int ITEM_TYPE_NORMAL = 0;
		public const int ITEM_TYPE_HEADER = 1;

		public event EventHandler<VellabexFullNotificationViewModel> ItemClick;
		public event EventHandler<VellabexFullNotificationViewModel> ItemSwipedLeft;
		public event EventHandler<VellabexFullNotificationViewModel> ItemSwipedRight;

        public NotificationsListAdapter(List<VellabexFullNotificationViewModel> pNotificationsList, string pLocale, DayOfWeek? pStartOfWeek, string pThisWeekHeader, string pLastWeekHeader)
        {
			_locale = pLocale;
			_startOfWeek = pStartOfWeek.HasValue ? pStartOfWeek.Value : DayOfWeek.Sunday;
			_thisWeek = pThisWeekHeader;
			_lastWeek = pLastWeekHeader;
			ProcessNotificationListItems(pNotificationsList);
        }

		/// <summary>
		/// Moves each date back to the first day of its week and compares calendar days. With
		/// Monday as the start, a Wednesday goes back 2 days and the following Sunday goes back 6,
		/// so both land on the same Monday.
		/// </summary>
		private bool AreFallingInSameWeek(DateTime date1, DateTime date2, DayOfWeek weekStartsOn)
		{
			date1.AddDays(-GetOffsetedDayofWeek(date1.DayOfWeek, (int)weekStartsOn));
			date2.AddDays(-GetOffsetedDayofWeek(date2.DayOfWeek, (int)weekStartsOn));
			return date1.AddDays(-GetOffsetedDayofWeek(date1.DayOfWeek, (int)weekStartsOn)).Date == date2.AddDays(-GetOffsetedDayofWeek(date2.DayOfWeek, (int)weekStartsOn)).Date;
		}

		/// <summary>
		/// Days since the start of the week, kept in the range 0 to 6 by adding 7 before the
		/// remainder; for example, Sunday (0) with a Monday start (1) gives (0-1+7)%7 = 6.
		/// </summary>
		int GetOffsetedDayofWeek(DayOfWeek dayOfWeek, int offsetBy)
		{
			return ((int)dayOfWeek - offsetBy + 7) % 7;
		}

        /// <summary>
        /// Every item outside the current week, whether older or later, goes under the second
        /// header, and each group keeps its input order. A header is added only for a non-empty
        /// group, so an empty list gives no rows at all.
        /// </summary>
        void ProcessNotificationListItems(List<VellabexFullNotificationViewModel> pNotificationsList)
        {
			var thisWeekNotifications = new List<VellabexFullNotificationViewModel>();
			var lastWeekNotifications = new List<VellabexFullNotificationViewModel>();
			DateTime now = DateTime.Now;
			// Any exception, such as one from a null list, stops the sorting; items sorted before
			// it are still shown and the rest are left out.
			try
			{
				for (int i = 0; i < pNotificationsList.Count; i++)
				{
					if (AreFallingInSameWeek(now, pNotificationsList[i].CreationDate, _startOfWeek))
						thisWeekNotifications.Add(pNotificationsList[i]);
					else
						lastWeekNotifications.Add(pNotificationsList[i]);
				}
			}
			catch (Exception)
			{
			}
            _notificationsListItems = new List<object>();
			if (thisWeekNotifications.Count > 0)
			{
                _notificationsListItems.Add(_thisWeek);
				_notificationsListItems.AddRange(thisWeekNotifications);
			}
            if (lastWeekNotifications.Count > 0)
			{
                _notificationsListItems.Add(_lastWeek);
				_notificationsListItems.AddRange(lastWeekNotifications);
			}
        }

        public NotificationsListAdapter() : base() { }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Only normal rows get a click callback; header holders have none.
            if (viewType == ITEM_TYPE_NORMAL)
            {
                View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.notifications_list_row, parent, false);
                return new NotificationsListRowViewHolder(itemView, OnClick);    
            }
            else
            {
                View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.notifications_list_header, parent, false);
                return new NotificationsListHeaderViewHolder(itemView);    
            }
        }
        	
		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            int itemViewType = GetItemViewType(position);
            if (itemViewType == ITEM_TYPE_NORMAL)
            {
                var Item = _notificationsListItems[position] as VellabexFullNotificationViewModel;
                var casted_holder = holder as NotificationsListRowViewHolder;
                if (casted_holder == null) return;
                casted_holder.NotificationTitle.Text = Item.Title;
                casted_holder.NotificationSubtitle.Text = Item.Message;
                // Up to four metadata entries fill fixed slots. Each slot is hidden explicitly
                // when its entry is missing, because a recycled holder may still show the values
                // of an earlier item.
                if (Item.MetadataList != null && Item.MetadataList.Count > 0)
                {
                    casted_holder.NotificationDataHeader1.Text = Item.MetadataList[0].Header;
                    casted_holder.NotificationDataValue1.Text = Item.MetadataList[0].Value;
                    casted_holder.NotificationDataLayout1.Visibility = ViewStates.Visible;
                }
                else casted_holder.NotificationDataLayout1.Visibility = ViewStates.Gone;
                if (Item.MetadataList != null && Item.MetadataList.Count > 1)
                {
                    casted_holder.NotificationDataHeader2.Text = Item.MetadataList[1].Header;
                    casted_holder.NotificationDataValue2.Text = Item.MetadataList[1].Value;
                    casted_holder.NotificationDataLayout2.Visibility = ViewStates.Visible;
                }
                else casted_holder.NotificationDataLayout2.Visibility = ViewStates.Gone;
                if (Item.MetadataList != null && Item.MetadataList.Count > 2)
                {
                    casted_holder.NotificationDataHeader3.Text = Item.MetadataList[2].Header;
                    casted_holder.NotificationDataValue3.Text = Item.MetadataList[2].Value;
                    casted_holder.NotificationDataLayout3.Visibility = ViewStates.Visible;
                }
                else casted_holder.NotificationDataLayout3.Visibility = ViewStates.Gone;
                if (Item.MetadataList != null && Item.MetadataList.Count > 3)
                {
                    casted_holder.NotificationDataHeader4.Text = Item.MetadataList[3].Header;
                    casted_holder.NotificationDataValue4.Text = Item.MetadataList[3].Value;
                    casted_holder.NotificationDataLayout4.Visibility = ViewStates.Visible;
                }
                else casted_holder.NotificationDataLayout4.Visibility = ViewStates.Gone;
            }
            else if (itemViewType == ITEM_TYPE_HEADER)
            {
                var Item = _notificationsListItems[position] as string;
                var casted_holder = holder as NotificationsListHeaderViewHolder;
                if (casted_holder == null) return;
                casted_holder.setHeaderText(Item);
            }
        }

        void OnClick(int position)
        {
            var Item = _notificationsListItems[position] as VellabexFullNotificationViewModel;
            if (ItemClick != null && Item.CanShowDetail)
                ItemClick(this, Item);
        }

        public void Clear()
        {
            _notificationsListItems.Clear();
            NotifyDataSetChanged();
        }
        public void ReplaceAll(List<VellabexFullNotificationViewModel> list)
        {
            ProcessNotificationListItems(list);
            NotifyDataSetChanged();
        }


		public void UndoItemRemoval(VellabexFullNotificationViewModel itemToAddAgain)
		{
			// With no recorded position, or one past the current end after a header was removed,
			// the item is appended. UpdateHeaders then regroups the rows by week, so the slot used
			// here only matters for the order inside a group.
			if (_lastRemovedPosition < 0)
			{
				_notificationsListItems.Add(itemToAddAgain);
				NotifyDataSetChanged();
				UpdateHeaders();
				NotifyDataSetChanged();
			}
			else if (_lastRemovedPosition >= _notificationsListItems.Count)
			{
				_notificationsListItems.Add(itemToAddAgain);
				NotifyDataSetChanged();
				UpdateHeaders();
				NotifyDataSetChanged();
			}
			else
			{
				_notificationsListItems.Insert(_lastRemovedPosition, itemToAddAgain);
				NotifyDataSetChanged();
				UpdateHeaders();
				NotifyDataSetChanged();
			}
			// Reset, so a second undo without a new swipe appends instead of reusing the old
			// index.
			_lastRemovedPosition = -1;
		}

		private void UpdateHeaders()
		{
			// Headers are dropped and rebuilt from the remaining rows, so an emptied group loses
			// its header and a refilled group gets it back.
			var list = new List<VellabexFullNotificationViewModel>();
			foreach (VellabexFullNotificationViewModel p in _notificationsListItems.OfType<VellabexFullNotificationViewModel>())
				list.Add(p);
			ProcessNotificationListItems(list);
		}

        public override int ItemCount
        {
            get { return _notificationsListItems.Count; }
        }

        public override int GetItemViewType(int position)
        {
            if (_notificationsListItems[position] is string) return ITEM_TYPE_HEADER;
            else return ITEM_TYPE_NORMAL;
        }

		/// <summary>
		/// Headers can never be swiped; a row allows a left swipe when it can be rejected and a
		/// right swipe when it can be approved.
		/// </summary>
		public bool HasSwipeLeft(int position)
		{
			return GetItemViewType(position) == ITEM_TYPE_NORMAL ? (_notificationsListItems[position] as VellabexFullNotificationViewModel).CanBeRejected : false;
		}

		public bool HasSwipeRight(int position)
		{
			return GetItemViewType(position) == ITEM_TYPE_NORMAL ? (_notificationsListItems[position] as VellabexFullNotificationViewModel).CanBeApproved: false;
		}

		public void OnItemSwipeLeft(int position)
		{
			// The item is read before removal. The position is stored after RemoveItem so undo can
			// insert there, and listeners are told last, once the list is already updated.
			var item = _notificationsListItems[position] as VellabexFullNotificationViewModel;
			RemoveItem(position);
			_lastRemovedPosition = position;
			if (ItemSwipedLeft != null) ItemSwipedLeft(this, item);
		}

		public void OnItemSwipeRight(int position)
		{
			var item = _notificationsListItems[position] as VellabexFullNotificationViewModel;
			RemoveItem(position);
			_lastRemovedPosition = position;
			if (ItemSwipedRight != null) ItemSwipedRight(this, item);
		}


		void RemoveItem(int position)
		{
			_notificationsListItems.RemoveAt(position);
			NotifyItemRemoved(position);
			// After the removal, a header directly above the removed row, followed by either
			// nothing or another header, has lost its last row and is removed too. For example,
			// [H1, A, H2, B] with B removed at 3 leaves [H1, A, H2]; position 3 equals the count,
			// so H2 at 2 goes.
			if (GetItemViewType(position - 1) == ITEM_TYPE_HEADER && (position == _notificationsListItems.Count || GetItemViewType(position) == ITEM_TYPE_HEADER))
			{
				_notificationsListItems.RemoveAt(position - 1);
				NotifyItemRemoved(position - 1);
			}
		}
    }
}
