/*
 * Shows the view model's eform list in an Android list, a toolbar notification badge, and banners
 * for pending files, version warnings and finished push uploads. OnCreateView finds the views,
 * resets some view-model state and subscribes to view-model events, and OnDestroyView unsubscribes
 * them. OnResume creates MvvmLight bindings that copy view-model changes into the views, and
 * OnPause detaches them, so every resume builds a fresh set. Tapping a row runs the view model's
 * verify-and-enter command with that eform. Deep-link notification ids stored on XApplication are
 * used once the view model reports that the eforms have loaded.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.View;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using GalaSoft.MvvmLight.Helpers;
using GalaSoft.MvvmLight.Messaging;
using PrideFen.Droid.Activities;
using PrideFen.Core.Helpers;
using PrideFen.Core.Managers;
using PrideFen.Core.Models.EForms;
using PrideFen.Core.ViewModels;
using Pridefen.Mobile.Business.ViewModels.Versions._110.DomainEntities.NotificationList;
using AlertDialog = Android.App.AlertDialog;
using File = Android.Support.V4.App.FragmentTransaction;
using Uri = Android.Net.Uri;

namespace PrideFen.Droid
{
	public class EFormListFragment : XFragment, AdapterView.IOnItemClickListener, View.IOnClickListener
	{
		/// <summary>
		/// Set only in OnCreateOptionsMenu, so they stay null until the menu exists, and
		/// UpdateBadgeCounter returns early until then.
		/// </summary>
		private TextView _badgeTextView;
		private RelativeLayout _badgeLayout;

		/// <summary>
		/// Created in OnResume and detached in OnPause; they are only valid between those two
		/// calls.
		/// </summary>
		private Binding _eformListBinding;
		private Binding _pendingFilesMessge;
		private Binding _versionValidationWarning;
		private Binding _pushOperationsMessage;

		public MainActivity MainActivity;

		/// <summary>
		/// Reads the shared EFormList instance from the locator; _viewModel casts it with as, so it
		/// is null if the locator returns another type.
		/// </summary>
		internal override XViewModel __viewModel__
		{
			get { return App.Locator.EFormList; }
		}

	    private EFormListViewModel _viewModel
	    {
	        get { return __viewModel__ as EFormListViewModel; }
	    }

	    private ProgressBar ProgressBar { get; set; }
	    private TextView PushOperationsMessageTextView { get; set; }
	    private LinearLayout PushOperationsMessageLayout { get; set; }
	    private TextView VersionValidationMessageTextView { get; set; }
	    private TextView VersionValidationTitleTextView { get; set; }
	    private LinearLayout VersionValidationLayout { get; set; }
	    private TextView PendingMessageTextView { get; set; }
	    public ListView EFormListView { get; set; }

        public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			HasOptionsMenu = true;
            MainActivity = Activity as MainActivity;
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View view = inflater.Inflate(Resource.Layout.EFormListFragment, container, false);

			EFormListView = view.FindViewById(Resource.Id.listView1) as ListView;
		    ProgressBar = view.FindViewById<ProgressBar>(Resource.Id.progressBar1);
			PendingMessageTextView = view.FindViewById<TextView>(Resource.Id.pending_message_text_view);
			PushOperationsMessageTextView = view.FindViewById<TextView>(Resource.Id.push_operations_message_text_view);
			PushOperationsMessageLayout = view.FindViewById<LinearLayout>(Resource.Id.push_operations_layout);
			PushOperationsMessageLayout.SetOnClickListener(this);
			VersionValidationMessageTextView = view.FindViewById<TextView>(Resource.Id.version_validation_message_text_view);
            VersionValidationTitleTextView = view.FindViewById<TextView>(Resource.Id.version_validation_title_text_view);
			VersionValidationLayout = view.FindViewById<LinearLayout>(Resource.Id.version_validation_layout);

			// Clearing EForms and HasNotificationsEnabled keeps the badge hidden and blocks
			// deep-link navigation until the view model sets them again.
			_viewModel.EForms = null;
			EFormListView.OnItemClickListener = this;
			_viewModel.HasNotificationsEnabled = false;

		    // Each subscription here has a matching removal in OnDestroyView, so recreating the
		    // view does not make handlers run twice.
		    _viewModel.FinishedLoadingEForms += ViewModelOnFinishedLoadingEForms;
			VersionValidationLayout.Click += VersionValidationLayoutOnClick;
		    _viewModel.PropertyChanged += ViewModelOnPropertyChanged;

			return view;
		}

		public override async void OnResume()
		{
		    // Clears any busy state left over from an earlier row tap before the bindings are
		    // attached.
		    SetBusy(false);
            MainActivity.SetIsToolbarVisible(true);
            MainActivity.EnableDrawerMenu();
            MainActivity.RefreshMenuInfo();
			
			// The whole adapter is rebuilt each time EForms changes, with EFormView as the row
			// factory.
			_eformListBinding = this.SetBinding(() => _viewModel.EForms).WhenSourceChanges(() =>
			{
				Activity?.RunOnUiThread(() => { EFormListView.Adapter = _viewModel.EForms.GetAdapter(EFormView); });
			});

			_pendingFilesMessge = this.SetBinding(() => _viewModel.FilesToSyncMessage).WhenSourceChanges(() =>
			{
				Activity?.RunOnUiThread(() =>
				{
				    if (string .IsNullOrEmpty(_viewModel.FilesToSyncMessage))
				    {
				        PendingMessageTextView.Visibility = ViewStates.Gone;
				    }
				    else
				    {
				        PendingMessageTextView.Visibility = ViewStates.Visible;
				        PendingMessageTextView.Text = _viewModel.FilesToSyncMessage;
				    }
					// Invalidating the menu makes OnCreateOptionsMenu run again, which rebuilds
					// the badge.
					Activity.InvalidateOptionsMenu();

                });
			});

			_versionValidationWarning = this.SetBinding(() => _viewModel.VersionValidationTitle).WhenSourceChanges(() =>
			{
				// An empty title leaves the previous texts unchanged; whether the layout is shown
				// depends only on ShowVersionValidationMessage.
				if (string.IsNullOrEmpty(_viewModel.VersionValidationTitle))
				{
					return;
				}

				VersionValidationMessageTextView.Text = _viewModel.VersionValidationMessage;
				VersionValidationTitleTextView.Text = _viewModel.VersionValidationTitle;
			});

            _pushOperationsMessage = this.SetBinding(() => _viewModel.CurrentEformListPopUp).WhenSourceChanges(() =>
            {
                // Only AdvancedPushUploadFinished shows the banner; resetting the popup to None
                // afterwards consumes it, so it is shown once, and OnClick hides it again.
                if (_viewModel.CurrentEformListPopUp != EformListPopUpTypes.AdvancedPushUploadFinished) return;
                Activity?.RunOnUiThread(() =>
                {
                    PushOperationsMessageLayout.Visibility = ViewStates.Visible;
                    PushOperationsMessageTextView.Text = _viewModel.PushOperationsMessageText;
                    _viewModel.CurrentEformListPopUp = EformListPopUpTypes.None;
                });
            });
            ShowVersionValidationMessage();

		    base.OnResume();

            // The count is refreshed first so the badge shows the new text; UpdateBadgeCounter
            // does nothing if the menu has not been created yet.
            _viewModel.UpdateNotificationCount();
		    UpdateBadgeCounter();
            if (App.CurrentActivity is PrideFen.Droid.Activities.MainActivity)
                (App.CurrentActivity as PrideFen.Droid.Activities.MainActivity).UpdateProfileEditButtonVisibility();
        }

        private void VersionValidationLayoutOnClick(object o, EventArgs eventArgs)
        {
            // The callback parses the content of the first title placeholder of the session's
            // version warning as a URI and opens it with a view intent.
            _viewModel.ValidateVersion(() =>
            {
                var appsUri = Uri.Parse(SessionManager.Session.AppVersionWarning.TitlePlaceholders[0].Placeholder.Content);
                var upgradeIntent = new Intent(Intent.ActionView, appsUri);
                App.CurrentActivity.StartActivity(upgradeIntent);
            });
        }

        private void ShowVersionValidationMessage()
	    {
            VersionValidationLayout.Visibility = _viewModel.HasWarningMessage() ? ViewStates.Visible : ViewStates.Gone;
	    }

	    public override void OnDestroyView()
		{
			base.OnDestroyView();
		    _viewModel.PropertyChanged -= ViewModelOnPropertyChanged;
			_viewModel.FinishedLoadingEForms -= ViewModelOnFinishedLoadingEForms;
			VersionValidationLayout.Click -= VersionValidationLayoutOnClick;
		}

		/// <summary>
		/// The deep-link flag and id are cleared before the check, so a blank id, or a deep link
		/// that arrives while notifications are disabled, is dropped rather than retried.
		/// </summary>
		private async void ViewModelOnFinishedLoadingEForms(object o, EventArgs eventArgs)
		{
			Activity.InvalidateOptionsMenu();

			if (XApplication.HasDeepLink)
			{
				string notificationId = XApplication.NotificationId;
			    XApplication.HasDeepLink = false;
				XApplication.NotificationId = string.Empty;

				if (!string.IsNullOrWhiteSpace(notificationId) && _viewModel.HasNotificationsEnabled)
                {
                    _viewModel.GoToNotificationsListCommand.Execute(notificationId);
                }
			}
		}

		private void ViewModelOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
		{
			switch (propertyChangedEventArgs.PropertyName)
			{
				case nameof(EFormListViewModel.IsBusy):
						// IsBusy drives the progress bar and list dimming, and a new count text
						// drives the badge; other property names are ignored.
						SetBusy(_viewModel.IsBusy);
					break;
				case nameof(_viewModel.NewNotificationsCountText):
					{
						UpdateBadgeCounter();
						break;
					}
			}
		}

		public override void OnPause()
		{
			// Leaving the screen hands orientation back to the device sensor.
			Activity.RequestedOrientation = ScreenOrientation.Sensor;

			// Detaching stops the old bindings from updating views while paused; OnResume creates
			// new ones.
			_eformListBinding.Detach();
			_pendingFilesMessge.Detach();
			_versionValidationWarning.Detach();
			_pushOperationsMessage.Detach();
			base.OnPause();
		}

		public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
		{
			// Menu creation can run while the fragment is detached; nothing is inflated then.
			if (Activity == null)
			{
				return;
			}

			inflater.Inflate(Resource.Menu.activity_main_actions, menu);

			var badgeItem = menu.FindItem(Resource.Id.badge);

			if (badgeItem == null)
			{
				return;
			}
			// The badge item's action view must be a RelativeLayout, otherwise this cast throws.
			_badgeLayout = (RelativeLayout)MenuItemCompat.GetActionView(badgeItem);
			_badgeTextView = _badgeLayout.FindViewById<TextView>(Resource.Id.badge_counter_text_view);

			// The badge item is hidden, and no click or message handlers are added, while
			// notifications are disabled.
			badgeItem.SetVisible(_viewModel.HasNotificationsEnabled);

            if (_viewModel.HasNotificationsEnabled)
            {
                UpdateBadgeCounter();

                _badgeLayout.Click += (object sender, EventArgs args) =>
                {
                    // A null argument opens the notifications list without selecting a particular
                    // notification.
                    _viewModel.GoToNotificationsListCommand.Execute(null);
                };

                // Unregistering first keeps one Messenger registration per fragment even when the
                // menu is rebuilt by InvalidateOptionsMenu.
                Messenger.Default.Unregister<VellabexNotificationViewModel>(this);
                Messenger.Default.Register<VellabexNotificationViewModel>(this, not =>
                {
                    _viewModel.UpdateNotificationCount();
                });
            }
		}

		public override void OnDestroyOptionsMenu()
		{
			base.OnDestroyOptionsMenu();
			// Matches the registration in OnCreateOptionsMenu so messages stop once the menu is
			// gone.
			Messenger.Default.Unregister<VellabexNotificationViewModel>(this);
		}

		private void UpdateBadgeCounter()
		{
			if (_badgeTextView == null || _viewModel == null)
			{
				return;
			}

		    // The text is set on the UI thread after a 50 ms delay; the await resumes on that
		    // thread, so the view is updated there.
		    Activity?.RunOnUiThread(async () =>
		    {
		        await Task.Delay(50);
                _badgeTextView.Text = _viewModel.NewNotificationsCountText;
            });
		}

		/// <summary>
		/// Row factory for the adapter: it reuses the recycled view when given one and inflates a
		/// new row otherwise.
		/// </summary>
		public View EFormView(int position, EForm eform, View view)
		{
			if (view == null)
			{
				view = Activity.LayoutInflater.Inflate(Resource.Layout.EFormListItem, null);
			}

			ImageView iconImageView = view.FindViewById<ImageView>(Resource.Id.icon_image_view);
			TextView titleTextView = view.FindViewById<TextView>(Resource.Id.title_text_view);
			TextView descriptionTextView = view.FindViewById<TextView>(Resource.Id.description_text_view);

			titleTextView.Text = eform.Name;
			descriptionTextView.Text = eform.Description;

			// The icon is cleared before the async download so a recycled row never keeps the
			// previous eform's image.
			iconImageView.SetImageBitmap(null);
			if (!string.IsNullOrEmpty(eform.IconURL))
			{
				ImageDownloader.AssignImageAsync(iconImageView, eform.IconURL, Activity, true);
			}

			return view;
		}

		public void OnItemClick(AdapterView parent, View view, int position, long id)
		{
			SetBusy(true);
            // position indexes EForms directly, so the adapter must list eforms in the same order;
            // the command runs between the two SetBusy calls.
            _viewModel.VerifyAndEnterFormCommand.Execute(_viewModel.EForms[position]);
            SetBusy(false);
        }

        private void SetBusy(bool isBusy)
        {
            ProgressBar.Visibility = isBusy ? ViewStates.Visible : ViewStates.Gone;
            // While busy, the list is dimmed to half opacity and the progress bar is shown.
            EFormListView.Alpha = isBusy ? 0.5f : 1.0F;
        }

        public void OnClick(View v)
        {
            // Only the push-operations banner is registered with this listener; a tap on it just
            // hides it.
            if (v.Id == PushOperationsMessageLayout?.Id)
            {
                PushOperationsMessageLayout.Visibility = ViewStates.Gone;
            }
        }
    }
}
