/*
 * Holds the views of one notification row: a title, a subtitle and four metadata slots, each a
 * layout with a header text and a value text, all looked up once at creation. The adapter fills
 * these views and hides unused slots, and the private setters keep the references fixed for the
 * holder's life. A click anywhere on the row reports its position to the listener passed in.
 */
using System;

using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace PrideFen.Droid.Adapters
{
    public class NotificationsListRowViewHolder : RecyclerView.ViewHolder
    {
        public TextView NotificationTitle { private set; get; }
        public TextView NotificationSubtitle { private set; get; }
        public LinearLayout NotificationDataLayout1 { private set; get; }
        public TextView NotificationDataHeader1 { private set; get; }
        public TextView NotificationDataValue1 { private set; get; }
        public LinearLayout NotificationDataLayout2 { private set; get; }
        public TextView NotificationDataHeader2 { private set; get; }
        public TextView NotificationDataValue2 { private set; get; }
        public LinearLayout NotificationDataLayout3 { private set; get; }
        public TextView NotificationDataHeader3 { private set; get; }
        public TextView NotificationDataValue3 { private set; get; }
        public LinearLayout NotificationDataLayout4 { private set; get; }
        public TextView NotificationDataHeader4 { private set; get; }
        public TextView NotificationDataValue4 { private set; get; }

        public NotificationsListRowViewHolder(View itemView, Action<int> listener) : base(itemView)
        {
            // Position is read when the click happens, not when the holder is made, so a holder
            // reused for another row reports its current place, and the adapter then looks up the
            // item at that index.
            itemView.Click += (sender, e) => listener(Position);
            NotificationTitle = itemView.FindViewById<TextView>(Resource.Id.notificationTitle);
            NotificationSubtitle = itemView.FindViewById<TextView>(Resource.Id.notificationSubtitle);
            // Slot n shows metadata entry n-1 of the bound item, so slot 1 holds the first entry.
            NotificationDataLayout1 = itemView.FindViewById<LinearLayout>(Resource.Id.notificationDataLayout1);
            NotificationDataHeader1 = itemView.FindViewById<TextView>(Resource.Id.notificationDataHeader1);
            NotificationDataValue1 = itemView.FindViewById<TextView>(Resource.Id.notificationDataValue1);
            NotificationDataLayout2 = itemView.FindViewById<LinearLayout>(Resource.Id.notificationDataLayout2);
            NotificationDataHeader2 = itemView.FindViewById<TextView>(Resource.Id.notificationDataHeader2);
            NotificationDataValue2 = itemView.FindViewById<TextView>(Resource.Id.notificationDataValue2);
            NotificationDataLayout3 = itemView.FindViewById<LinearLayout>(Resource.Id.notificationDataLayout3);
            NotificationDataHeader3 = itemView.FindViewById<TextView>(Resource.Id.notificationDataHeader3);
            NotificationDataValue3 = itemView.FindViewById<TextView>(Resource.Id.notificationDataValue3);
            NotificationDataLayout4 = itemView.FindViewById<LinearLayout>(Resource.Id.notificationDataLayout4);
            NotificationDataHeader4 = itemView.FindViewById<TextView>(Resource.Id.notificationDataHeader4);
            NotificationDataValue4 = itemView.FindViewById<TextView>(Resource.Id.notificationDataValue4);
        }
    }
}
