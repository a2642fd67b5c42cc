/*
 * Holds the single text view of a notifications week header row, looked up once at creation, and
 * sets its text when the adapter binds that header.
 */
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace PrideFen.Droid.Adapters
{
    public class NotificationsListHeaderViewHolder : RecyclerView.ViewHolder
    {
        TextView headerLabel;

        public NotificationsListHeaderViewHolder(View itemView) : base(itemView)
        {
            headerLabel = itemView.FindViewById<TextView>(Resource.Id.notificationsHeaderTextView);
        }

        public void setHeaderText(string text)
        {
            headerLabel.Text = text;
        }
    }
}
