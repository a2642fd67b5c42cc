/*
 * Shows a swipeable list of notifications taken from the notifications view model, narrowed to one
 * notification id passed in as Parameter, to the actionable-only list, or to search results.
 * OnCreateView finds the views and subscribes to view-model and view events, OnViewCreated starts
 * the first load, and OnDestroyView removes those subscriptions and drops the adapter. Every
 * reload or search replaces CurrNotificationsData and hands it to the adapter, and the two
 * empty-state layouts are then chosen from that list and ShowActionableOnly.
 * ItemTouchHelperCallback asks the adapter which swipe directions each row allows, passes swipes
 * back to the adapter, and paints coloured backgrounds under the moving row, while the fragment
 * maps the adapter's swipe events to approve and reject commands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Support.V7.Widget.Helper;
using Android.Views;
using Android.Widget;
using GalaSoft.MvvmLight.Helpers;
using PrideFen.Core.Models;
using PrideFen.Core.Services;
using PrideFen.Core.ViewModels;
using PrideFen.Droid.Activities;
using PrideFen.Droid.Adapters;
using PrideFen.Droid.Services;
using Android.Content.PM;
using Android.Graphics.Drawables;
using FFImageLoading.Views;
using SearchView = Android.Support.V7.Widget.SearchView;

namespace PrideFen.Droid.Fragments
{
    /// <summary>
    /// Implements IParameter, whose Parameter is read once in OnCreateView as a notification id to
    /// show alone, and IBackableFragment, whose BackAction runs the view model's LeaveCommand.
    /// </summary>
    public class NotificationsListFragment : XFragment, IParameter, IBackableFragment
    {
        private View View;
        private NotificationsListAdapter NotificationsListAdapter;
        private RecyclerView RecyclerView;
        private View ProgressBar;
        private View NoNotificationsMessageLayout;
        private SwipeRefreshLayout SwipeContainer;
        private LinearLayout NewNotificationsLayout;
        private TextView NewNotificationsMessage;
        private TextView NewNotificationsSwipeMessage;
        private TextView NoNotificationsToShowTextView;
        private View NewNotificationsSeparator;
        private TextView NotListUndoPopupNameTextView;
        private TextView NotListUndoPopupStateTextView;
        private TextView NotListUndoButton;
        private RelativeLayout UndoActionLayout;
        private TextView NoMoreWorkNotificationsTitleTextView;
        private TextView NoMoreWorkNotificationsSubtitleTextView;
        private RelativeLayout NoMoreWorkNotificationsMessageLayout;
        private RecyclerView.LayoutManager LayoutManager;
        internal override XViewModel __viewModel__ => App.Locator.NotificationsList;
        /// <summary>
        /// Cast with as, so this is null if the locator returns another view-model type; only some
        /// handlers check for null before using it.
        /// </summary>
        NotificationsListViewModel _viewModel
        {
            get { return __viewModel__ as NotificationsListViewModel; }
        }

        /// <summary>
        /// The list the adapter currently shows; it is only ever reassigned, to a view-model list
        /// or a new one-item list, and never edited in place here.
        /// </summary>
        private List<VellabexFullNotificationViewModel> CurrNotificationsData = new List<VellabexFullNotificationViewModel>();
        public MainActivity MainActivity;
        public object Parameter { get; set; }

        /// <summary>
        /// Consumed by the next RetrieveNotifications and then cleared, so later reloads show the
        /// normal list again.
        /// </summary>
        string NotificationIdToFilter = string.Empty;

        /// <summary>
        /// Set after the first OnViewCreated, so a view rebuilt on the same fragment instance
        /// reuses the view model's lists without a service call.
        /// </summary>
        private bool InitialServiceCallDone;
        /// <summary>
        /// Set before refreshes started by pull, banner touch or forced refresh, so
        /// ViewModelOnIsBusyChanged shows only the swipe spinner and not the central progress bar;
        /// it is reset on every busy change.
        /// </summary>
        private bool RefreshedFromManualPull;
        private SearchView SearchView;
        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Without this, OnCreateOptionsMenu is not called for this fragment.
            HasOptionsMenu = true;
        }

        public override View OnCreateView(LayoutInflater pInflater, ViewGroup pContainer, Bundle pSavedInstanceState)
        {
            View = pInflater.Inflate(Resource.Layout.fragment_notifications_list, pContainer, false);
            // A non-string Parameter gives null here, which RetrieveNotifications treats the same
            // as no filter.
            NotificationIdToFilter = Parameter as string;
            RecyclerView = View.FindViewById<RecyclerView>(Resource.Id.NotifList_RecyclerView);
            ProgressBar = View.FindViewById(Resource.Id.NotifList_ProgressBar);
            SwipeContainer = (SwipeRefreshLayout)View.FindViewById(Resource.Id.swipeContainer);
            NoNotificationsMessageLayout = View.FindViewById(Resource.Id.NoNotificationsMessageLayout);
            NewNotificationsLayout = View.FindViewById<LinearLayout>(Resource.Id.NewNotificationsLayout);
            NewNotificationsSeparator = View.FindViewById(Resource.Id.NewNotificationsSeparator);
            NewNotificationsMessage = (TextView)View.FindViewById(Resource.Id.NewNotificationMessage);
            NewNotificationsSwipeMessage = (TextView)View.FindViewById(Resource.Id.NewNotificationSwipeMessage);
            NoNotificationsToShowTextView = (TextView)View.FindViewById(Resource.Id.NoNotificationsToShowTextView);
            NotListUndoPopupNameTextView = (TextView)View.FindViewById(Resource.Id.NotListUndoPopupNameTextView);
            NotListUndoPopupStateTextView = (TextView)View.FindViewById(Resource.Id.NotListUndoPopupStateTextView);

            NoMoreWorkNotificationsMessageLayout = View.FindViewById<RelativeLayout>(Resource.Id.NoMoreWorkNotificationsMessageLayout);
            NoMoreWorkNotificationsTitleTextView = View.FindViewById<TextView>(Resource.Id.NoMoreWorkNotificationsTitleTextView);
            NoMoreWorkNotificationsSubtitleTextView = View.FindViewById<TextView>(Resource.Id.NoMoreWorkNotificationsSubtitleTextView);

            NotListUndoButton = (TextView)View.FindViewById(Resource.Id.NotListUndoButton);
            UndoActionLayout = (RelativeLayout)View.FindViewById(Resource.Id.UndoActionLayout);
            ProgressBar.Visibility = ViewStates.Gone;
            NoMoreWorkNotificationsMessageLayout.Visibility = ViewStates.Gone;
            NewNotificationsMessage.Text = _viewModel.NewNotificationsMessageText;
            NewNotificationsSwipeMessage.Text = _viewModel.NewNotificationsSwipeMessageText;
            NoNotificationsToShowTextView.Text = _viewModel.NoNotificationsToShowText;
            // Touch fires for every motion event of a touch (down, move, up), not once per tap.
            NewNotificationsLayout.Touch += SwipeContainerOnRefresh;
            NotListUndoButton.Touch += UndoActionTouched;

            NoMoreWorkNotificationsTitleTextView.Text = _viewModel.HurrayYouHaveDoneItMessageText;
            NoMoreWorkNotificationsSubtitleTextView.Text = _viewModel.NoMoreWorkForYouTodayMessageText + "\n" + _viewModel.GoOutAndEnjoyYourTimeMessageText;

            // These handlers post their view updates through RunOnUiThread before touching any
            // view.
            _viewModel.IsBusyChanged += ViewModelOnIsBusyChanged;
            _viewModel.ShowUndoPopupChanged += ViewModelOnShowUndoPopupChanged;
            _viewModel.HasNewNotificationsChanged += ViewModelHasNewNotificationChanged;
            _viewModel.HasToForceRefresh += HasToForceRefresh;
            _viewModel.NotificationStatusChanged += NotificationStatusChanged;

            LayoutManager = new LinearLayoutManager(Activity);
            RecyclerView.SetLayoutManager(LayoutManager);

            SwipeContainer.Refresh += SwipeContainerOnRefresh;
            // OnResume and OnDestroyView use this field without a null check, so the host activity
            // has to be a MainActivity.
            MainActivity = Activity as MainActivity;
            MainActivity.Toolbar.SetNavigationIcon(Resource.Drawable.Icon_Baseline_Back);
            return View;
        }

        /// <summary>
        /// Only re-evaluates the empty-state layouts; the adapter contents are left as they are.
        /// </summary>
        private void NotificationStatusChanged(object sender, VellabexFullNotificationViewModel e)
        {
            Activity?.RunOnUiThread(() =>
            {
                HideShowNoNotificationsMessage();
                HideShowNoWorkMessage();
            });
        }

        /// <summary>
        /// Texts are filled only when the popup is shown and an UndoItem exists; hiding the popup
        /// leaves the old texts in place.
        /// </summary>
        private void ViewModelOnShowUndoPopupChanged(object sender, bool pShowPopup)
        {
            Activity?.RunOnUiThread(() =>
            {
                UndoActionLayout.Visibility = pShowPopup ? ViewStates.Visible : ViewStates.Gone;
                if (pShowPopup && _viewModel != null && _viewModel.UndoItem != null)
                {
                    NotListUndoButton.Text = _viewModel.NotificationsPopupUndoText;
                    NotListUndoPopupNameTextView.Text = _viewModel.UndoItem.Title;
                    NotListUndoPopupStateTextView.Text = _viewModel.UndoPopupStatusText;
                }
                HideShowNoNotificationsMessage();
                HideShowNoWorkMessage();
            });
        }
        /// <summary>
        /// UndoItem is read before the command runs, so the adapter still gets that item back even
        /// if running the command changes UndoItem; the popup texts are blanked first.
        /// </summary>
        void UndoActionTouched(object sender, View.TouchEventArgs e)
        {
            if (_viewModel?.UndoItem == null) return;
            if (_viewModel.UndoActionCommand == null) return;
            var itemToRemove = _viewModel.UndoItem;
            NotListUndoButton.Text = "";
            NotListUndoPopupNameTextView.Text = "";
            NotListUndoPopupStateTextView.Text = "";
            _viewModel.UndoActionCommand.Execute(null);
            NotificationsListAdapter.UndoItemRemoval(itemToRemove);
            HideShowNoNotificationsMessage();
            HideShowNoWorkMessage();
        }

        /// <summary>
        /// Does the same as a manual pull, but on the UI thread, and it is skipped while the view
        /// model is busy.
        /// </summary>
        private void HasToForceRefresh(object sender, EventArgs args)
        {
            Activity?.RunOnUiThread(() =>
            {
                if (_viewModel.IsBusy)
                    return;
                RefreshedFromManualPull = true;
                RetrieveNotifications(true);
            });
        }

        public override void OnViewCreated(View pView, Bundle savedInstanceState)
        {
            base.OnViewCreated(pView, savedInstanceState);
            // Only the first call does a service call; later view rebuilds show the lists the view
            // model already holds.
            RetrieveNotifications(!InitialServiceCallDone);
            InitialServiceCallDone = true;
        }

        /// <summary>
        /// Disables the drawer toggle and locks the drawer closed, so the toolbar shows the back
        /// icon in place of the menu; base.OnResume runs last.
        /// </summary>
        public override void OnResume()
        {
            (Activity as XActivity)?.SetLocale(ServiceManager.NewLocalizationService.CurrentLanguage);
            var parentActivity = Activity as MainActivity;
            if(parentActivity != null)
            {
                parentActivity.Toggle.DrawerIndicatorEnabled = false;
                parentActivity.DrawerMenu.SetDrawerLockMode(DrawerLayout.LockModeLockedClosed);
            }
            MainActivity.Toolbar.SetNavigationIcon(Resource.Drawable.Icon_Baseline_Back);
            base.OnResume();
        }

        public override void OnCreateOptionsMenu(IMenu pMenu, MenuInflater pInflater)
        {
            if (Activity == null)
                return;
            pInflater.Inflate(Resource.Menu.notificationslist_toolbar_menu, pMenu);
            var switchNotificationItem = pMenu.FindItem(Resource.Id.actionSwitchNotifications);
            // The icon shows the current mode; ActionSwitchButtonPressed invalidates the menu, so
            // this runs again and the icon changes.
            if (_viewModel.ShowActionableOnly)
                switchNotificationItem.SetIcon(Resource.Drawable.Icon_Baseline_Done_App_Bar);
            else
                switchNotificationItem.SetIcon(Resource.Drawable.Icon_Baseline_Done_All_App_Bar);
            var searchManager = (SearchManager)Activity.GetSystemService(Context.SearchService);
            var searchItem = pMenu.FindItem(Resource.Id.actionSearch);
            // The search item is hidden, but its SearchView is still set up and its query events
            // are still handled.
            searchItem.SetVisible(false);
            // The action view comes back as a Java object, so JavaCast is needed to reach the
            // support SearchView type.
            var searchView = MenuItemCompat.GetActionView(searchItem).JavaCast<SearchView>();
            searchView.SetSearchableInfo(searchManager.GetSearchableInfo(Activity.ComponentName));
            searchView.SetIconifiedByDefault(false);
            searchView.QueryTextChange += SearchViewOnQueryTextChange;
            searchView.QueryTextSubmit += SearchViewOnQueryTextSubmit;
            base.OnCreateOptionsMenu(pMenu, pInflater);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch(item.ItemId)
            {
                case Resource.Id.actionSwitchNotifications:
                    // The returned task is not awaited; the handler reports the item as handled
                    // straight away.
                    ActionSwitchButtonPressed();
                    return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Flips ShowActionableOnly and reloads from the lists the view model already holds, with
        /// no service call. IsBusy stays true for the reload, which drives ViewModelOnIsBusyChanged
        /// and blocks swipes through GetMovementFlags, and the finally block clears it even if the
        /// reload throws. For example, false becomes true, so CurrNotificationsData becomes
        /// ActionableOnlyNotificationList and the menu icon becomes the single check.
        /// </summary>
        async Task ActionSwitchButtonPressed()
        {
            if (_viewModel.IsBusy)
                return;
            try
            {
                _viewModel.IsBusy = true;
                _viewModel.ShowActionableOnly = !_viewModel.ShowActionableOnly;
                await RetrieveNotifications(false);
                Activity.InvalidateOptionsMenu();
            }
            finally
            {
                _viewModel.IsBusy = false;
            }
           
        }

        private void SearchViewOnQueryTextChange(object sender, SearchView.QueryTextChangeEventArgs pQueryTextChangeEventArgs)
        {
            // A blank or whitespace query restores the full list, whatever ShowActionableOnly is
            // set to.
            if (string.IsNullOrWhiteSpace(pQueryTextChangeEventArgs.NewText))
            {
                CurrNotificationsData = _viewModel.CurrFullNotificationsList;
                NotificationsListAdapter.ReplaceAll(CurrNotificationsData);
                HideShowNoNotificationsMessage();
                HideShowNoWorkMessage();
            }
            else
            {
                CurrNotificationsData = _viewModel.SearchNotifications(pQueryTextChangeEventArgs.NewText);
                NotificationsListAdapter.ReplaceAll(CurrNotificationsData);
                HideShowNoNotificationsMessage();
                HideShowNoWorkMessage();
            }
            // Marks the text change as handled, so the SearchView takes no default action of its
            // own.
            pQueryTextChangeEventArgs.Handled = true;
        }

        private void SearchViewOnQueryTextSubmit(object sender, SearchView.QueryTextSubmitEventArgs pQueryTextSubmitEventArgs)
        {
            // Consuming the submit stops the SearchView from sending the query on to the
            // activity's searchable setup.
            pQueryTextSubmitEventArgs.Handled = true;
        }

        /// <summary>
        /// Used by both the pull-to-refresh gesture and touches on the new-notifications banner.
        /// </summary>
        private void SwipeContainerOnRefresh(object sender, EventArgs eventArgs)
        {
            if (_viewModel.IsBusy)
                return;
            RefreshedFromManualPull = true;
            RetrieveNotifications(true);
        }

        /// <summary>
        /// Runs an optional service call and then resets the new-notification count. It picks the
        /// list to show: the id filter first, then actionable-only, then the full list. It then
        /// builds the adapter if this view has none yet, or replaces its contents.
        /// </summary>
        private async Task RetrieveNotifications(bool pDoServiceCall = false)
        {
            UpdateActivityActionBarTitle();
            if (pDoServiceCall)
            {
                await _viewModel.RetrieveNotifications();
                _viewModel.ResetNewNotificationsCount();
            }
           

            // The filter branch ignores ShowActionableOnly. If NotificationIdToFilter is "42" and
            // one item has Id "42", only that item is shown; if none matches, the full list stays.
            // In both cases the filter is cleared.
            if (!string.IsNullOrWhiteSpace(NotificationIdToFilter))
            {
                CurrNotificationsData = _viewModel.CurrFullNotificationsList;
                var notificationToShow = CurrNotificationsData.FirstOrDefault(n => n.Id.Equals(NotificationIdToFilter));
                if (notificationToShow != null)
                {
                    CurrNotificationsData = new List<VellabexFullNotificationViewModel> { notificationToShow };
                }
                NotificationIdToFilter = string.Empty;
            }
            else if (_viewModel.ShowActionableOnly)
            {
                CurrNotificationsData = _viewModel.ActionableOnlyNotificationList;
            }
            else
            {
                CurrNotificationsData = _viewModel.CurrFullNotificationsList;
            }

            // The adapter is null on the first load of each view, because OnDestroyView nulls it;
            // every load after that only replaces its contents.
            if (NotificationsListAdapter == null)
            {
                // The adapter gets the view model's locale, day of week and the localized "this
                // week" and "last week" headers.
                NotificationsListAdapter = new NotificationsListAdapter(CurrNotificationsData, _viewModel.GetLocale(), _viewModel.GetDayOfWeek(), _viewModel.LocalizationService.GetTextFor(LocalizationConstants.LC.thisWeek_Header, 1), _viewModel.LocalizationService.GetTextFor(LocalizationConstants.LC.lastWeek_Header, 1));
                NotificationsListAdapter.ItemClick += OnItemClick;
                NotificationsListAdapter.ItemSwipedLeft += OnItemSwipedLeft;
                NotificationsListAdapter.ItemSwipedRight += OnItemSwipedRight;
                RecyclerView.SetAdapter(NotificationsListAdapter);
                // The touch helper is attached only when the adapter is built, so each view gets
                // exactly one.
                var callback = new ItemTouchHelperCallback(NotificationsListAdapter, this.Activity,  _viewModel);
                var mItemTouchHelper = new ItemTouchHelper(callback);
                mItemTouchHelper.AttachToRecyclerView(RecyclerView);
            }
            else
            {
                NotificationsListAdapter.ReplaceAll(CurrNotificationsData);
            }
            HideShowNoNotificationsMessage();
            HideShowNoWorkMessage();
        }

        private void UpdateActivityActionBarTitle()
        {
            // The title is replaced only when it currently equals one of these two texts, so any
            // other title set on the activity is left alone.
            if (Activity.Title == _viewModel.MyToDoTitleText || Activity.Title == _viewModel.NotificationListTitleText)
            {
                Activity.Title = _viewModel.Title;
            }
        }

        /// <summary>
        /// This and HideShowNoWorkMessage split the empty case by mode: an empty list in full mode
        /// shows the no-notifications layout, an empty list in actionable mode shows the
        /// no-more-work layout, a non-empty list hides both, and a null list shows both.
        /// </summary>
        private void HideShowNoNotificationsMessage()
        {
            if (CurrNotificationsData == null || (CurrNotificationsData.Count <= 0 && !_viewModel.ShowActionableOnly))
            {
                NoNotificationsMessageLayout.Visibility = ViewStates.Visible;
            }
            else
            {
                NoNotificationsMessageLayout.Visibility = ViewStates.Gone;
            }
        }

        private void HideShowNoWorkMessage()
        {
            // The reverse of HideShowNoNotificationsMessage for the actionable-only mode.
            if (CurrNotificationsData == null || (CurrNotificationsData.Count <= 0 && _viewModel.ShowActionableOnly))
            {
                NoMoreWorkNotificationsMessageLayout.Visibility = ViewStates.Visible;
            }
            else
            {
                NoMoreWorkNotificationsMessageLayout.Visibility = ViewStates.Gone;
            }
        }

        public void BackAction()
        {
            _viewModel.LeaveCommand.Execute(null);
        }


        /// <summary>
        /// Clicks and the swipe handlers below do nothing while the view model is busy; a right
        /// swipe approves and a left swipe rejects.
        /// </summary>
        private void OnItemClick(object sender, VellabexFullNotificationViewModel pNotificationVm)
        {
            if(_viewModel != null && !_viewModel.IsBusy)
                _viewModel.ShowNotificationDetailCommand.Execute(pNotificationVm);
        }

        private void OnItemSwipedRight(object sender, VellabexFullNotificationViewModel pNotificationVm)
        {
            if (_viewModel != null && !_viewModel.IsBusy)
                _viewModel.ApproveItemCommand.Execute(pNotificationVm);
        }

        private void OnItemSwipedLeft(object sender, VellabexFullNotificationViewModel pNotificationVm)
        {
            if (_viewModel != null && !_viewModel.IsBusy)
                _viewModel.RejectItemCommand.Execute(pNotificationVm);
        }

        /// <summary>
        /// loading is captured before posting, so the UI lambda uses the busy state at the time of
        /// the event. The central progress bar appears only for loads not started by a pull and is
        /// always hidden when loading ends. For example, in a manual pull, busy true leaves the bar
        /// hidden, turns the spinner on, dims the list to 0.5 and resets the flag; busy false then
        /// hides the bar, stops the spinner and restores alpha 1.
        /// </summary>
        private void ViewModelOnIsBusyChanged(object o, EventArgs eventArgs)
        {
            var loading = _viewModel.IsBusy;
            Activity?.RunOnUiThread(() =>
            {
                if (!loading || (loading && !RefreshedFromManualPull))
                    ProgressBar.Visibility = loading ? ViewStates.Visible : ViewStates.Gone;
                SwipeContainer.Refreshing = loading;
                RecyclerView.Alpha = loading ? 0.5f : 1.0f;
                RefreshedFromManualPull = false;
            });
            return;
        }

        /// <summary>
        /// The banner and its separator are shown together whenever HasNewNotifications is true.
        /// </summary>
        private void ViewModelHasNewNotificationChanged(object sender, EventArgs e)
        {
            if (_viewModel == null || NewNotificationsLayout == null)
                return;

            Activity?.RunOnUiThread(() =>
            {
                NewNotificationsLayout.Visibility = _viewModel.HasNewNotifications ? ViewStates.Visible : ViewStates.Gone;
                NewNotificationsSeparator.Visibility = _viewModel.HasNewNotifications ? ViewStates.Visible : ViewStates.Gone;
            });
        }

        /// <summary>
        /// Removes every subscription made in OnCreateView and nulls the adapter, so the next view
        /// builds a new adapter and touch helper; the toolbar returns to the menu icon.
        /// </summary>
        public override void OnDestroyView()
        {
            base.OnDestroyView();
            _viewModel.IsBusyChanged -= ViewModelOnIsBusyChanged;
            _viewModel.ShowUndoPopupChanged -= ViewModelOnShowUndoPopupChanged;
            _viewModel.HasNewNotificationsChanged -= ViewModelHasNewNotificationChanged;
            _viewModel.NotificationStatusChanged -= NotificationStatusChanged;
            _viewModel.HasToForceRefresh -= HasToForceRefresh;
            NewNotificationsLayout.Touch -= SwipeContainerOnRefresh;
            NotListUndoButton.Touch -= UndoActionTouched;
            SwipeContainer.Refresh -= SwipeContainerOnRefresh;
            NotificationsListAdapter = null;
            MainActivity.Toolbar.SetNavigationIcon(Resource.Drawable.Icon_Baseline_Menu);
        }
    }

    /// <summary>
    /// A swipe-only ItemTouchHelper callback: long-press drag is off, and each row's allowed
    /// directions come from the adapter.
    /// </summary>
    public class ItemTouchHelperCallback : ItemTouchHelper.Callback
    {
        NotificationsListAdapter NotificationsListAdapter;
        Activity ListActivity;
        NotificationsListViewModel ViewModel;
       
        public override bool IsLongPressDragEnabled { get { return false; } }
        public override bool IsItemViewSwipeEnabled { get { return true; } }
        public ItemTouchHelperCallback(RecyclerView.Adapter pNotificationsListAdapter, Activity pListActivity, NotificationsListViewModel pViewModel)
        {
            ListActivity = pListActivity;
            // Passing any other adapter type leaves this null; the null-conditional calls below
            // then allow no swipes and ignore swipe results.
            NotificationsListAdapter = pNotificationsListAdapter as NotificationsListAdapter;
            ViewModel = pViewModel;
        }

        /// <summary>
        /// While busy, no row can move. Otherwise End (right in left-to-right layouts) is allowed
        /// when the adapter reports HasSwipeRight, and Start when it reports HasSwipeLeft. For
        /// example, a row with only HasSwipeRight gets swipeFlags = End and can only be swiped
        /// right.
        /// </summary>
        public override int GetMovementFlags(RecyclerView pRecyclerView, RecyclerView.ViewHolder pViewHolder)
        {
            if(ViewModel == null || ViewModel.IsBusy)
                return ItemTouchHelper.Callback.MakeMovementFlags(0, 0);
            var dragFlags = 0;
            var swipeFlags = 0;
            if (NotificationsListAdapter?.HasSwipeRight(pViewHolder.AdapterPosition) ?? false)
                swipeFlags |= ItemTouchHelper.End;
            if (NotificationsListAdapter?.HasSwipeLeft(pViewHolder.AdapterPosition) ?? false)
                swipeFlags |= ItemTouchHelper.Start;
           return ItemTouchHelper.Callback.MakeMovementFlags(dragFlags, swipeFlags);
        }

        /// <summary>
        /// Drag flags are always 0, so this callback never has to reorder rows.
        /// </summary>
        public override bool OnMove(RecyclerView pRecyclerView, RecyclerView.ViewHolder pViewHolder, RecyclerView.ViewHolder pTarget)
        {
            return true;
        }

        /// <summary>
        /// The adapter position is read when the swipe completes; End maps to OnItemSwipeRight and
        /// Start maps to OnItemSwipeLeft.
        /// </summary>
        public override void OnSwiped(RecyclerView.ViewHolder pViewHolder, int pDirection)
        {
            if (pDirection == ItemTouchHelper.End)
            {
                NotificationsListAdapter?.OnItemSwipeRight(pViewHolder.AdapterPosition);
            }
            else if (pDirection == ItemTouchHelper.Start)
            {
                NotificationsListAdapter?.OnItemSwipeLeft(pViewHolder.AdapterPosition);
            }
        }

        /// <summary>
        /// Paints before base.OnChildDraw translates the row by pDX, so the colour shows in the gap
        /// the row leaves. A positive pDX (rightward) draws green with a check icon 20dp from the
        /// left edge; any other value draws red with a close icon 20dp from the right edge. Icons
        /// are centred vertically: top 100, bottom 244 and icon height 48 give y = 100 + (144 − 48)
        /// / 2 = 148.
        /// </summary>
        public override void OnChildDraw(Canvas cValue, RecyclerView pRecyclerView, RecyclerView.ViewHolder pViewHolder, float pDX, float pDY, int pActionState, bool pIsCurrentlyActive)
        {
            if (pActionState == ItemTouchHelper.ActionStateSwipe)
            {
                View itemView = pViewHolder.ItemView;
                Paint p = new Paint();
                
                if (pDX > 0)
                {
                    Bitmap itemIcon = BitmapFactory.DecodeResource(ListActivity.Resources, Resource.Drawable.SwipeIconCheck);
                    p.SetARGB(255, 137, 203, 125);
                    cValue.DrawRect(itemView.Left, itemView.Top, pDX, itemView.Bottom, p);
                    cValue.DrawBitmap(itemIcon, itemView.Left + ConvertDpToPx(20), itemView.Top + ((itemView.Bottom - itemView.Top) - itemIcon.Height) / 2f, p);
                }
                else
                {
                    Bitmap itemIcon = BitmapFactory.DecodeResource(ListActivity.Resources, Resource.Drawable.SwipeIconClose);
                    p.SetARGB(255, 220, 113, 113);
                    cValue.DrawRect(itemView.Right + pDX, itemView.Top, itemView.Right, itemView.Bottom, p);
                    cValue.DrawBitmap(itemIcon, itemView.Right - ConvertDpToPx(20) - itemIcon.Width, itemView.Top + ((itemView.Bottom - itemView.Top) - itemIcon.Height) / 2f, p);
                }
            }
            base.OnChildDraw(cValue, pRecyclerView, pViewHolder, pDX, pDY, pActionState, pIsCurrentlyActive);
        }
        /// <summary>
        /// ApplyDimension with Dip scales by the screen density and the int cast truncates; for
        /// example, at density 2.0, 20dp becomes 40px.
        /// </summary>
        public int ConvertDpToPx(int dp)
        {
            int px = (int)Android.Util.TypedValue.ApplyDimension(Android.Util.ComplexUnitType.Dip, dp, ListActivity.Resources.DisplayMetrics);
            return px;
        }
    }

}
