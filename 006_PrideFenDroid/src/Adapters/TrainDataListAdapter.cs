/*
 * Shows a list of best practice items in a RecyclerView and holds the caller's list by reference,
 * so Clear empties that same list. Inactive items still take a position, but their row is hidden
 * and clicks on them are ignored.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Pridefen.Mobile.Business.ViewModels.Versions._130.DomainEntities.BestPractices;

namespace PrideFen.Droid.Adapters
{
    internal class TrainDataListAdapter : RecyclerView.Adapter
    {
        public event EventHandler<VellabexBestPracticesViewModel> ItemClick;
        List<VellabexBestPracticesViewModel> TrainingDataList;

        public TrainDataListAdapter(List<VellabexBestPracticesViewModel> pTrainingDataList)
        {
            TrainingDataList = pTrainingDataList;
        }

        public TrainDataListAdapter() : base()
        {

        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.train_data_list_row, parent, false);
			var vh = new TrainingDataViewHolder(itemView, OnClick);
            // GetItemViewType returns 1 for active items; holders for inactive items are created
            // with the row view set to Gone.
            if (viewType == 1)
            {
                itemView.Visibility = ViewStates.Visible;
                return vh;
            }
            itemView.Visibility = ViewStates.Gone;
            return vh;
        }

		public override int GetItemViewType(int pPosition)
        {
            if (TrainingDataList[pPosition].IsActive)
                return 1;
            else
                return 0;
        }

		private void OnClick(int position)
        {
            var Item = TrainingDataList[position];
			if (ItemClick != null && Item.IsActive) ItemClick(this, Item);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var Item = TrainingDataList[position];
            var casted_holder = holder as TrainingDataViewHolder;
            if (casted_holder == null) return;
			// Numbering uses the position in the full list, so hidden inactive items still count;
			// with only items 1 and 3 active, the rows show as 1. and 3.
			casted_holder.TrainDataRowTitle.Text = (position + 1).ToString() + ". " + Item.Title;
			casted_holder.TrainDataRowMessage.Text = Item.Message;
			if (Item.IsActive) casted_holder.TrainDataRowLayout.Visibility = ViewStates.Visible;
			else casted_holder.TrainDataRowLayout.Visibility = ViewStates.Gone;
        }

        public void Clear()
        {
            TrainingDataList.Clear();
            NotifyDataSetChanged();
        }

        /// <summary>
        /// The new list is kept as given, not copied, so later changes to it by the caller appear
        /// here after the next refresh.
        /// </summary>
        public void ReplaceAll(List<VellabexBestPracticesViewModel> list)
        {
            TrainingDataList = list;
            NotifyDataSetChanged();
        }

        public override int ItemCount
        {
            get { return TrainingDataList.Count; }
        }
    }
}
