/*
 * Feeds a RecyclerView with performance entries, each drawn either as a collapsible chart card or
 * as a dummy row. The type chosen in GetItemViewType decides which holder OnCreateViewHolder
 * builds and which path OnBindViewHolder takes. A chart card shows OK, not-OK and pending counts
 * as a stacked main bar whose LinearLayout weights come from calculateMainBarWeights, plus three
 * smaller bars scaled from relative percentages. Card collapse changes and clicks go back to the
 * view model's commands, and a not-OK reason list is filled through ReasonsAdapter. The entry
 * collection is held by reference and swapped or cleared with a full data-set refresh.
 */
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using GalaSoft.MvvmLight.Helpers;
using PrideFen.Core.ViewModels;
using System.Collections.ObjectModel;
using System.Linq;
using System.Collections.Generic;
using PrideFen.Core.Models;
using System;

namespace PrideFen.Droid.Adapters
{
    public class MyPerformanceListAdapter : RecyclerView.Adapter
    {
        public List<EventHandler> ClickEventList;
        public event EventHandler<MyPerformanceEntry> ItemClick;

        private ObservableCollection<MyPerformanceEntry> MyPerformanceList;
        
        private HistoryChartViewModel _viewModel;
        private HistoryChartFragment _containerFragment;

        /// <summary>
        /// The collection is kept by reference, not copied, so items the caller adds or removes
        /// show after the next notify. HasStableIds is paired with GetItemId, which returns the
        /// position.
        /// </summary>
        public MyPerformanceListAdapter(ObservableCollection<MyPerformanceEntry> pMyPerformanceList, HistoryChartViewModel pViewModel, HistoryChartFragment pContainerFragment)
        {
            this.HasStableIds = true;

            MyPerformanceList = pMyPerformanceList;
            this._viewModel = pViewModel;
            this._containerFragment = pContainerFragment;

            ClickEventList = new List<EventHandler>();
        }

        /// <summary>
        /// Each enum value's int doubles as the RecyclerView view type, which links GetItemViewType
        /// to OnCreateViewHolder.
        /// </summary>
        public enum PerformanceEntryType
        {
            Chart,
            Dummy
        }


        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup pParent, int pViewType)
        {
            if (pViewType == (int)PerformanceEntryType.Chart)
            {
                return new ChartsListRowViewHolder(LayoutInflater.From(pParent.Context).Inflate(Resource.Layout.HistoryChartListRowCard, pParent, false));
            }

            if (pViewType == (int)PerformanceEntryType.Dummy)
            {
                return new DummyListRowViewHolder(LayoutInflater.From(pParent.Context).Inflate(Resource.Layout.DummyListRow, pParent, false));
            }

            // Only the two ints returned by GetItemViewType are expected here; any other view type
            // throws.
            throw new System.ArgumentException();
        }

        public override int GetItemViewType(int pPosition)
        {
            // Chart is checked before dummy, so an entry flagged as both is drawn as a chart. An
            // entry with neither flag throws, so every item in the list must carry one of the two
            // values.
            MyPerformanceEntry entry = MyPerformanceList[pPosition];

            if (entry.HasHistoryChartEntryValue)
            {
                return (int)PerformanceEntryType.Chart;
            }

            if(entry.HasDummyEntryValueValue)
            {
                return (int)PerformanceEntryType.Dummy;
            }

            throw new System.ArgumentException();
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder pHolder, int pPosition)
        {
            var entry = MyPerformanceList[pPosition];

            if (entry.HasHistoryChartEntryValue)
            {
                BindChartEntry(pHolder, entry);
                return;
            }

            if(entry.HasDummyEntryValueValue)
            {
                // The dummy path binds nothing beyond what the inflated layout already shows.
                BindDummyEntry(pHolder, entry.Value as DummyEntry);
                return;
            }

            throw new System.ArgumentException();
        }

        private void BindDummyEntry(RecyclerView.ViewHolder pHolder, DummyEntry pEntry)
        {
        }

        
        private void BindChartEntry(RecyclerView.ViewHolder pHolder, MyPerformanceEntry entry)
        {
            ChartsListRowViewHolder vh = pHolder as ChartsListRowViewHolder;
            HistoryChartEntry pChart = entry.Value as HistoryChartEntry;

            // If the holder is not a chart holder, binding stops and the row keeps whatever it
            // showed before.
            if (vh == null) return;

            float[] mainBarWeights = calculateMainBarWeights(pChart);

            vh.Card.Title = pChart.Name;

            // The callback records the new state on the entry before running the command.
            // Card.Collapsed is then set from the entry, so a recycled card shows this entry's
            // state rather than the previous row's.
            vh.Card.OnCollapsed = (collapsed => {
                entry.Collapsed = collapsed;
                _viewModel.CollapseCardCommand.Execute(entry);
            });

            vh.Card.Collapsed = entry.Collapsed;
            
            vh.OkVal.Text = pChart.OkValue.ToString();
            vh.NotOkVal.Text = pChart.NotOkValue.ToString();
            vh.PendentVal.Text = pChart.PendentValue.ToString();

            // Width 0 with height -1 (match parent) makes the four segments share the bar's width
            // by weight, in the order not OK, pending, OK, then the OK fade.
            vh.NotOkBarMain.LayoutParameters = new LinearLayout.LayoutParams(0, -1, mainBarWeights[0]);
            vh.PendentBarMain.LayoutParameters = new LinearLayout.LayoutParams(0, -1, mainBarWeights[1]);
            vh.OkBarMain.LayoutParameters = new LinearLayout.LayoutParams(0, -1, mainBarWeights[2]);
            vh.OkBarMainFadeEffect.LayoutParameters = new LinearLayout.LayoutParams(0, -1, mainBarWeights[3]);

            // Each small bar gets its relative share times 0.65, and its group gets the rest of 1.
            // For example, a relative share of 1.0 gives the bar 0.65 and the group 0.35, and 0.5
            // gives 0.325 and 0.675. Bars are 10 dp tall through ToDpi.
            float shrinkFactor = 0.65f;

            vh.OkBar.LayoutParameters = new LinearLayout.LayoutParams(0, ToDpi(10), pChart.OkPercetageRelative * shrinkFactor);
            vh.NotOkBar.LayoutParameters = new LinearLayout.LayoutParams(0, ToDpi(10), pChart.NotOkPercetageRelative * shrinkFactor);
            vh.PendentBar.LayoutParameters = new LinearLayout.LayoutParams(0, ToDpi(10), pChart.PendentPercetageRelative * shrinkFactor);

            vh.OkBarGroup.LayoutParameters = new LinearLayout.LayoutParams(0, -1, 1f - pChart.OkPercetageRelative * shrinkFactor);
            vh.NotOkBarGroup.LayoutParameters = new LinearLayout.LayoutParams(0, -1, 1f - pChart.NotOkPercetageRelative * shrinkFactor);
            vh.PendentBarGroup.LayoutParameters = new LinearLayout.LayoutParams(0, -1, 1f - pChart.PendentPercetageRelative * shrinkFactor);
            
            vh.OkBarLayout.SetGravity(GravityFlags.CenterVertical);
            vh.NotOkBarLayout.SetGravity(GravityFlags.CenterVertical);
            vh.PendentBarLayout.SetGravity(GravityFlags.CenterVertical);
            
            vh.OkText.Text = _viewModel.Localization.GetTextFor(LocalizationConstants.LC.history_ok, 1);
            vh.NotOkText.Text = _viewModel.Localization.GetTextFor(LocalizationConstants.LC.history_notok, 1);
            vh.PendentText.Text = _viewModel.Localization.GetTextFor(LocalizationConstants.LC.history_pendent, 1);

            // The pending drill-down arrow shows only when there is at least one pending item.
            // Invisible, unlike Gone, keeps its space in the layout.
            if (!pChart.PendentValue.HasValue || pChart.PendentValue.Value == 0)
            {
                vh.PendentArrowButton.Visibility = ViewStates.Invisible;
            }
            else
            {
                vh.PendentArrowButton.Visibility = ViewStates.Visible;
            }

            // Holders are reused across rows. Detaching the handlers saved on the holder by the
            // previous bind stops a click from firing for an old chart or toggling the list twice.
            vh.PendentArrowButton.Click -= vh.PendentArrowClickEventHandler;
            vh.NotOkExpandCollapseButton.Click -= vh.NotOkArrowClickEventHandler;

            // Event handlers for row clicks
            EventHandler pendentArrowButtonClickedHandler = (sender, ea) =>
            {
                // Navigates with the count titled "PROCESSING" and the localized pending label.
                // FirstOrDefault passes null when no such count exists.
                _viewModel.GoToHistoryLogCommand.Execute(new SelectedChartEntry(pChart, pChart.ChartCounts.FirstOrDefault(c => c.Title == "PROCESSING"), _viewModel.Localization.GetTextFor(LocalizationConstants.LC.history_pendent, 1), _viewModel.SelectedProcessName));
            };


            // Every bind restarts the reason list collapsed with the up arrow, since the view may
            // come from a row that was left expanded.
            vh.NotOkReasonList.Visibility = ViewStates.Gone;
            vh.NotOkExpandCollapseButton.SetImageResource(Resource.Drawable.up_arrow);
            
            
            // Toggles the reason list between Gone and Visible and flips the arrow icon to match.
            EventHandler notOkArrowButtonClickedHandler = (sender, ea) =>
            {
                if (vh.NotOkReasonList.Visibility == ViewStates.Visible)
                {
                    vh.NotOkReasonList.Visibility = ViewStates.Gone;
                    vh.NotOkExpandCollapseButton.SetImageResource(Resource.Drawable.up_arrow);
                }
                else
                {
                    vh.NotOkReasonList.Visibility = ViewStates.Visible;
                    vh.NotOkExpandCollapseButton.SetImageResource(Resource.Drawable.down_arrow);
                }
            };
                        
            // Saved on the holder so the next bind of this holder can detach them.
            vh.PendentArrowClickEventHandler = pendentArrowButtonClickedHandler;
            vh.NotOkArrowClickEventHandler = notOkArrowButtonClickedHandler;

            vh.PendentArrowButton.Click += pendentArrowButtonClickedHandler;
            vh.NotOkExpandCollapseButton.Click += notOkArrowButtonClickedHandler;

            /***** Reason list *****/
            var reasons = pChart.ChartCounts.FirstOrDefault(c => c.Title == "NOT OK")?.Childs;
            
            // The expand button shows only when a count titled "NOT OK" exists and has at least
            // one child. A null at either step yields Invisible.
            vh.NotOkExpandCollapseButton.Visibility = (reasons?.Any() == true) ? ViewStates.Visible : ViewStates.Invisible;

            if (vh.NotOkExpandCollapseButton.Visibility == ViewStates.Visible)
            {
                // This runs only when the button is visible, which guarantees reasons is non-null
                // and non-empty here.
                vh.NotOkReasonList.Adapter = reasons.GetAdapter(
                            (pChartCountPosition, pChartCount, pChartCountView) => ReasonsAdapter(pChartCountPosition, pChart, pChartCount, pChartCountView));
            }
            /***** End of Reason List *****/
        }

        /// <summary>
        /// Turns the three counts into percentage weights for not OK, pending and OK, with slot 3
        /// for the OK fade segment. Zero counts get no width, and any non-zero share under 4% is
        /// raised to 4 so it stays visible. The largest regular share absorbs the overshoot.
        /// Example: 1, 0 and 99 items give 4, 0 and 99, an excess of 3, so OK becomes 96. Because
        /// OK is largest, 20 then moves to the fade, giving 4, 0, 76 and 20.
        /// </summary>
        private float[] calculateMainBarWeights(HistoryChartEntry pChart)
        {
            float[] weights = new float[4];
            float highestWeight = -1f;
            int highestIndex = -1;
            bool minimumApplied = false;
            float minimumPercentage = 0.04f;

            // When all three counts are zero, the bar splits into near-equal thirds totalling 100.
            // A null count fails these == 0 tests, so this branch is skipped.
            if (pChart.NotOkValue == 0 && pChart.PendentValue == 0 && pChart.OkValue == 0)
            {
                weights[0] = 33.3f;
                weights[1] = 33.3f;
                weights[2] = 33.4f;
                return weights;
            }

            int?[] values = { pChart.NotOkValue, pChart.PendentValue, pChart.OkValue };
            float[] globalPercentages = { pChart.NotOkPercetageGlobal, pChart.PendentPercetageGlobal, pChart.OkPercetageGlobal };

            for (int index = 0; index < 3; index++)
            {
                // A null count does not equal 0 and falls through to the percentage checks.
                if (values[index] == 0)
                {
                    weights[index] = 0f;
                }
                else if (globalPercentages[index] < minimumPercentage)
                {
                    weights[index] = minimumPercentage * 100f;
                    minimumApplied = true;
                }
                else
                {
                    weights[index] = globalPercentages[index] * 100f;

                    if (weights[index] > highestWeight)
                    {
                        highestWeight = weights[index];
                        highestIndex = index;
                    }
                }
            }

            // Excess is nonzero only when a 4% minimum pushed the total past 100, apart from
            // rounding in the percentages. It is applied only in that case, and only if some share
            // qualified as highest.
            float excess = weights[0] + weights[1] + weights[2] - 100f;

            if (minimumApplied && highestIndex >= 0)
            {
                weights[highestIndex] -= excess;

                // When OK absorbs the excess, 20 of its weight moves to the fade segment. In all
                // other cases weights[3] stays 0.
                if (highestIndex == 2)
                {
                    weights[2] -= 20f;
                    weights[3] = 20f;
                }
            }

            return weights;
        }

        /// <summary>
        /// Converts dp to pixels, rounding to the nearest pixel; at density 2.0, 10 becomes 20.5
        /// and is truncated to 20.
        /// </summary>
        private int ToDpi(float pPixelValue)
        {
            return (int)(pPixelValue * _containerFragment.Resources.DisplayMetrics.Density + 0.5f);
        }

        /// <summary>
        /// Clears the same collection object passed in, so any other holder of that collection sees
        /// it emptied too.
        /// </summary>
        public void Clear()
        {
            MyPerformanceList.Clear();
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Replaces the reference outright; the old collection is left untouched.
        /// </summary>
        public void ReplaceAll(ObservableCollection<MyPerformanceEntry> pList)
        {
            MyPerformanceList = pList;
            NotifyDataSetChanged();
        }

        public override int ItemCount => MyPerformanceList.Count;

        /// <summary>
        /// Builds one reason row for the not-OK list. A fresh row is inflated on every call and the
        /// passed-in view is not reused. A tap handler and the arrow are added only when the count
        /// has a non-blank endpoint URL, and the tap opens the history log for that count.
        /// </summary>
        Android.Views.View ReasonsAdapter(
            int pPosition,
            HistoryChartEntry pChart,
            HistoryChartCountEntry pChartCount,
            Android.Views.View pView)
        {
            pView = _containerFragment.Activity.LayoutInflater.Inflate(Resource.Layout.ChartWithReasonsContentRow, null);
            var nameTextView = pView.FindViewById<TextView>(Resource.Id.chartsCountTextView);
            var totalTextView = pView.FindViewById<TextView>(Resource.Id.totalTextView);
            var arrowView = pView.FindViewById<ImageView>(Resource.Id.arrow);
            var mainRelativeLayout = pView.FindViewById<RelativeLayout>(Resource.Id.mainRelativeLayout);

            nameTextView.Text = pChartCount.Title;
            totalTextView.Text = pChartCount.Total.ToString();

            if (!string.IsNullOrWhiteSpace(pChartCount.Endpoint?.Url))
            {
                mainRelativeLayout.Click += new System.EventHandler((sender, args) => {
                    _viewModel.GoToHistoryLogCommand.Execute(new SelectedChartEntry(
                        pChart, 
                        pChartCount, 
                        pChartCount.Title, 
                        _viewModel.SelectedProcessName
                    ));
    
                });

                arrowView.Visibility = ViewStates.Visible;
            }
            else
            {
                arrowView.Visibility = ViewStates.Invisible;
            }



            return pView;
        }

        /// <summary>
        /// The position serves as the ID, so IDs follow positions rather than particular entries.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }
        
    }

    /// <summary>
    /// Holder for dummy rows; it only looks up the Title TextView.
    /// </summary>
    public class DummyListRowViewHolder : RecyclerView.ViewHolder
    {
        public TextView Title { get; set; }
        public DummyListRowViewHolder(View v) : base(v)
        {
            this.Title = v.FindViewById<TextView>(Resource.Id.Title);
        }
    }
}
