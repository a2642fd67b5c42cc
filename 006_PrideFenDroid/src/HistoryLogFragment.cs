/*
 * Lists history log entries for a selected chart entry and adds a search bar to the host toolbar.
 * The caller passes the entry through Parameter, which OnCreateView hands to the view model before
 * OnViewCreated triggers the first data refresh. On each resume, a fresh search bar is inflated
 * into MainActivity's toolbar, the list and labels are bound, and typing triggers a search after
 * 250 ms. Search results replace the list adapter, with each row built by HistoryLogEntryTemplate.
 * OnPause reverses this: it detaches the bindings, clears the view model and removes the search
 * bar from the toolbar.
 */
using System;
using Android.Views;
using PrideFen.Core.ViewModels;
using Android.Widget;
using Android.OS;
using GalaSoft.MvvmLight.Helpers;
using PrideFen.Droid.Activities;
using PrideFen.Core.Models;
using Android.Support.V4.Widget;
using Android.Graphics.Drawables;
using PrideFen.Core.Services;
using Android.Text;
using PrideFen.Droid.Helpers;
using PrideFen.Droid.Services;
using Android.App;
using Android.Graphics;
using Android.Support.V4.Content;
using Java.Security;
using Java.Lang;

namespace PrideFen.Droid
{
    public class HistoryLogFragment : XFragment, IBackableFragment, IParameter
    {
        private SwipeRefreshLayout Refresher;
        private ListView _listView;
        public ProgressBar ProgressBar;
        public TextView StatusLabel;
        public TextView DateIntervalLabel;
        public ActionBarViewHolder ActionBarViewHolder { get; set; }
        private Binding _dateLabelBinding;
        private Binding _statusLabelBinding;
        public ListView HistoryLogListView { get; set; }
        private Binding _logListBinding;
	    /// <summary>
	    /// Looked up from the locator on each access, the same way as in the chart screen.
	    /// </summary>
	    internal override XViewModel __viewModel__ => App.Locator.HistoryLog;

		private HistoryLogViewModel _viewModel => __viewModel__ as HistoryLogViewModel;
        private Drawable UserPhotoIcon { get; set; }
        public MainActivity MainActivity;
        public View AbSearch { get; set; }
        public LinearLayout HeaderTextLayout;
        private Binding<string, string> _hintLabelBinding;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            HasOptionsMenu = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var rootView = inflater.Inflate(Resource.Layout.HistoryLog, container, false);
           
            HistoryLogListView = rootView.FindViewById(Resource.Id.history_log_list_view) as ListView;
            DateIntervalLabel = rootView.FindViewById(Resource.Id.search_results_label) as TextView;
            ProgressBar = rootView.FindViewById<ProgressBar>(Resource.Id.progress_bar);
            StatusLabel = rootView.FindViewById(Resource.Id.history_log_empty) as TextView;
            Refresher = rootView.FindViewById(Resource.Id.swiperefresh) as SwipeRefreshLayout;
            HeaderTextLayout = rootView.FindViewById(Resource.Id.ll_TextHeader) as LinearLayout;
            // Parameter must be set before the view is created. If it holds another type, `as`
            // gives null and the view model gets no selection.
            _viewModel.SelectedChartEntry = Parameter as SelectedChartEntry;
            MainActivity = Activity as MainActivity;
            return rootView;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // Loads the data once per created view. A swipe-to-refresh later runs the same command
            // again.
            _viewModel.RefreshHistoryDate.Execute(null);
        }

        /// <summary>
        /// Set by the navigating code through IParameter and read only in OnCreateView.
        /// </summary>
        public object Parameter { get; set; }

        /// <summary>
        /// base.OnResume is called last here, after all the wiring is done.
        /// </summary>
        public override void OnResume()
        {
            (Activity as XActivity)?.SetLocale(ServiceManager.NewLocalizationService.CurrentLanguage);

            if (Activity is MainActivity activity)
            {
                activity.Toggle.DrawerIndicatorEnabled = false;
                activity.DrawerMenu.SetDrawerLockMode(Android.Support.V4.Widget.DrawerLayout.LockModeLockedClosed);
            }
            // Must run before the bindings and click handlers below, because they all use the
            // ActionBarViewHolder created here.
            SetupActionBar();
            // Watches HistoryLogDataList but builds the adapter from CurrentSearchResults.
            _logListBinding = this.SetBinding(() => _viewModel.HistoryLogDataList).WhenSourceChanges(() => 
            {
                HistoryLogListView.Adapter = _viewModel.CurrentSearchResults.GetAdapter(HistoryLogEntryTemplate);
            });
            _dateLabelBinding = this.SetBinding(() => _viewModel.TimeFrameLabel).WhenSourceChanges(() => 
            {
                DateIntervalLabel.Text = _viewModel.TimeFrameLabel;
            });
            _statusLabelBinding = this.SetBinding(() => _viewModel.StatusLabel).WhenSourceChanges(() => 
            {
                StatusLabel.Text = _viewModel.StatusLabel;
            });
            _hintLabelBinding = this.SetBinding(() => _viewModel.HintSearchText).WhenSourceChanges(() => 
            {
                ActionBarViewHolder.SearchBox.Hint = _viewModel.HintSearchText;
            });
            // These lambdas are never removed. Each resume inflates a new search bar, so they stay
            // attached only to views that OnPause has taken off the toolbar.
            ActionBarViewHolder.OpenSearchBtn.Click += (sender, args) =>            
            {
                ActionBarViewHolder.SearchActionBar.Visibility = ViewStates.Visible;
            };
            
            ActionBarViewHolder.SearchBtn.Click += (sender, args) =>
            {
                ActionBarViewHolder.SearchActionBar.Visibility = ViewStates.Gone;
                SearchContents();
            };

            Refresher.Refresh += RefresherOnRefresh;
            ActionBarViewHolder.SearchBox.AfterTextChanged += BoxOnTextChanged;
            _viewModel.PropertyChanged += ViewModelOnPropertyChanged;
            // Runs a search with the newly inflated box's text, so the list is filled straight
            // away rather than waiting for typing.
            SearchContents();
            base.OnResume();
        }

        /// <summary>
        /// The spinner is cleared right after the command is issued. Progress is then shown through
        /// IsBusy and SetBusy instead.
        /// </summary>
        private void RefresherOnRefresh(object sender, EventArgs args)
        {
            _viewModel.RefreshHistoryDate.Execute(null);
            Refresher.Refreshing = false;
        }

        private void ViewModelOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            switch (propertyChangedEventArgs.PropertyName)
            {
                case "IsBusy":
                    SetBusy(_viewModel.IsBusy);
                    break;
            }
        }

        /// <summary>
        /// Inflated without a parent and added to the toolbar by hand. OnPause removes it again, so
        /// each resume adds exactly one search bar.
        /// </summary>
        private void SetupActionBar()
        {
            AbSearch = Activity.LayoutInflater.Inflate(Resource.Layout.ab_search, null);
            ActionBarViewHolder = new ActionBarViewHolder(AbSearch);
            MainActivity.Toolbar.AddView(AbSearch);
        }

        /// <summary>
        /// Removes any pending search before posting a new one, so only the last edit in a burst
        /// runs. Typing "a" then "b" 100 ms apart gives one search, 250 ms after "b".
        /// </summary>
        private void BoxOnTextChanged(object sender, AfterTextChangedEventArgs e)
        {
            ActionBarViewHolder.Handler.RemoveCallbacks(SearchContents);
            ActionBarViewHolder.Handler.PostDelayed(SearchContents, 250);
        }

        /// <summary>
        /// Search's result becomes a new adapter each time, so the list always shows the latest
        /// query's matches.
        /// </summary>
        private void SearchContents()
        {
            var query = ActionBarViewHolder.SearchBox.Text;
            HistoryLogListView.Adapter = _viewModel.Search(query).GetAdapter(HistoryLogEntryTemplate);
        }

        public override void OnPause()
        {
            // Clears the dimmed state so the fragment is not left faded if it pauses while the
            // view model is busy.
            SetBusy(false);
            _viewModel.PropertyChanged -= ViewModelOnPropertyChanged;
            Refresher.Refresh -= RefresherOnRefresh;
            // switch back
            Activity.ActionBar?.SetDisplayHomeAsUpEnabled(true);
            // Null-conditional calls skip all of this when the activity has no framework
            // ActionBar.
            Activity.ActionBar?.SetDisplayShowHomeEnabled(true);
            Activity.ActionBar?.SetHomeButtonEnabled(true);
            Activity.ActionBar?.SetDisplayShowCustomEnabled(false);
            Activity.ActionBar?.Show();
            _logListBinding?.Detach();
            _dateLabelBinding?.Detach();
            _hintLabelBinding?.Detach();
            _statusLabelBinding?.Detach();
            _viewModel.CleanProperties();
            // AbSearch is only set once SetupActionBar has run.
            if (AbSearch != null)
            {
                MainActivity.Toolbar.RemoveView(AbSearch);
            }
            base.OnPause();
        }

        /// <summary>
        /// Left empty, so no menu items are added even though OnCreate sets HasOptionsMenu.
        /// </summary>
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
        }

        /// <summary>
        /// Always inflates a fresh row and ignores the recycled one. The position is checked
        /// against CurrentSearchResults, and each field adds one name and one value TextView with
        /// layout weight 1, so three fields give three equal shares. Only Java.Lang.Exception is
        /// caught; .NET exceptions still propagate. With no fields the title stays unset.
        /// </summary>
        public View HistoryLogEntryTemplate(int position, HistoryLogEntry sform, View view)
        {
            view = Activity.LayoutInflater.Inflate(Resource.Layout.history_log_item, null);
            var title  = view.FindViewById<TextView>(Resource.Id.history_log_header);
            var names  = view.FindViewById<LinearLayout>(Resource.Id.history_log_layout_list_names);
            var values = view.FindViewById<LinearLayout>(Resource.Id.history_log_layout_list_values);
            if (names.ChildCount    > 0) names.RemoveAllViews();
            if (values.ChildCount   > 0) values.RemoveAllViews();
            
            try {
                if (_viewModel.CurrentSearchResults.Count > 0 && position < _viewModel.CurrentSearchResults.Count)
                {
                    foreach(var entry in _viewModel.CurrentSearchResults[position].Fields){                        
                        title.Text = _viewModel.CurrentSearchResults[position].Title;
                            
                        var name = new TextView(Activity);
                        var value = new TextView(Activity);
                        Color TextValueColor = new Color(ContextCompat.GetColor(Activity, Resource.Color.history_log_item_value_color));
                        Color TextNameColor = new Color(ContextCompat.GetColor(Activity, Resource.Color.history_log_item_header_color));
                        name.Text = entry.Key;
                        value.Text = entry.Value;
                        name.SetSingleLine(true);
                        value.SetSingleLine(true);
                        name.Ellipsize = TextUtils.TruncateAt.End;
                        value.Ellipsize = TextUtils.TruncateAt.End;
                        name.SetTextColor(TextNameColor);
                        value.SetTextColor(TextValueColor);
                        name.TextSize = 10;
                        value.TextSize = 15;
                        names.AddView(name, new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, 1));
                        values.AddView(value, new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, 1));           
                    }
                }
            }
            catch (Java.Lang.Exception)      {}
            return view;
        }

        /// <summary>
        /// Shows the progress bar and fades the list and header to 30% opacity while the view model
        /// is busy.
        /// </summary>
        private void SetBusy(bool isBusy)
        {
            ProgressBar.Visibility = isBusy ? ViewStates.Visible : ViewStates.Gone;
            HistoryLogListView.Alpha = isBusy ? (float)0.3 : 1;
            HeaderTextLayout.Alpha = isBusy ? (float)0.3: 1;
        }

        #region IBackableFragment implementation

        /// <summary>
        /// The first back press closes an open search bar. Only when it is already hidden does back
        /// reach the activity.
        /// </summary>
        public void BackAction()
        {

            if (ActionBarViewHolder.SearchActionBar.Visibility == ViewStates.Visible)
            {
                ActionBarViewHolder.SearchActionBar.Visibility = ViewStates.Gone;
            }
            else
            {
                Activity.OnBackPressed();
            }
        }
        #endregion
    }

    /// <summary>
    /// Keeps the views of the ab_search layout together with a Handler used to delay searches.
    /// </summary>
    public class ActionBarViewHolder
    {
        public EditText SearchBox { get; set; }
        public ImageView SearchBtn { get; set; }
        public ImageView OpenSearchBtn { get; set; }
        public RelativeLayout SearchActionBar { get; set; }
        public Handler Handler { get; set; }

        public ActionBarViewHolder(View actionbar)
        {
            SearchActionBar = actionbar.FindViewById<RelativeLayout>(Resource.Id.search_actionbar);
            SearchBox = actionbar.FindViewById<EditText>(Resource.Id.search_actionbar_text);
            OpenSearchBtn = actionbar.FindViewById<ImageView>(Resource.Id.btn_open_search);
            SearchBtn = actionbar.FindViewById<ImageView>(Resource.Id.btn_search);
            // The Handler is created without arguments, so it binds to the constructing thread's
            // Looper. It is built in OnResume, so the delayed searches run on the UI thread.
            Handler = new Handler();
        }
    }
}
