/*
 * Holds the title, message and layout views of one best practice row, looked up once at creation,
 * and reports the row's position at click time to the listener the adapter supplies.
 */
using System;

using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace PrideFen.Droid.Adapters
{
    public class TrainingDataViewHolder : RecyclerView.ViewHolder
    {
        public TextView TrainDataRowTitle { private set; get; }
        public TextView TrainDataRowMessage { private set; get; }
        public LinearLayout TrainDataRowLayout { private set; get; }

        public TrainingDataViewHolder(View itemView, Action<int> listener) : base(itemView)
        {
            itemView.Click += (sender, e) => listener(Position);
            TrainDataRowTitle = itemView.FindViewById<TextView>(Resource.Id.trainDataRowTitle);
            TrainDataRowMessage = itemView.FindViewById<TextView>(Resource.Id.trainDataRowMessage);
            // The adapter shows or hides this layout depending on whether the item is active.
            TrainDataRowLayout = itemView.FindViewById<LinearLayout>(Resource.Id.trainDataRowLayout);
        }
    }
}
