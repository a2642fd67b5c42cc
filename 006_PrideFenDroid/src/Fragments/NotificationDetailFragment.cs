/*
 * Shows one notification's title, message, metadata rows and audit-trail rows, and offers an amend
 * menu item when the notification allows it. OnCreateView inflates the layout and caches the
 * widgets. OnViewCreated then fills the header and tab labels, hides both sections and starts the
 * asynchronous load. When the view model returns the filled notification, a row is inflated into
 * each list for every entry and the section headers are shown. The view model's busy flag drives a
 * progress overlay through an event handler that switches to the UI thread. Parameter is read by
 * the menu, the amend handler and the view setup, so it has to be set before the fragment is
 * displayed.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using GalaSoft.MvvmLight.Ioc;
using PrideFen.Core.ViewModels;
using PrideFen.Droid.Services;
using System;
using System.Threading.Tasks;
using Android.Runtime;
using GalaSoft.MvvmLight.Helpers;
using PrideFen.Core.Models.EForms;
using PrideFen.Core.Services.Interfaces;
using PrideFen.Core.Managers;
using PrideFen.Droid.Activities;
using PrideFen.Core;
using PrideFen.Core.Models;
using Pridefen.Mobile.Business.ViewModels.Versions._123.DomainEntities.NotificationList;
using PrideFen.Core.Services;
using Environment = Android.OS.Environment;
using Uri = Android.Net.Uri;
using Android.Text;
using Android.Support.V4.Content;
using Android.Support.V4.Widget;

namespace PrideFen.Droid.Fragments
{
    /// <summary>
    /// Detail screen for one notification; Parameter must be a VellabexFullNotificationViewModel before
    /// the view is created, or OnViewCreated throws.
    /// </summary>
    internal class NotificationDetailFragment : XFragment, IParameter
    {
        public TextView HeaderTitle;
        public TextView HeaderSubTitle;
        public RelativeLayout MetadataComboBox;
        public LinearLayout MetadataComboBoxList;
        public ImageView MetadataDownArrow;
        public RelativeLayout AuditTrailComboBox;
        public LinearLayout AuditTrailComboBoxList;
        public ImageView AuditTrailDownArrow;
        private View ProgressBar;
        private ScrollView Scroll;

        public TextView MetadataTabTxt;
        public TextView AuditTrailTabTxt;

        /// <summary>
        /// Resolved through the app locator on every access; _viewModel below is the same object
        /// cast, and is null if the locator returns another type.
        /// </summary>
        internal override XViewModel __viewModel__ => App.Locator.NotificationDetail;

        private NotificationDetailViewModel _viewModel => __viewModel__ as NotificationDetailViewModel;

        #region LifeCycle
        public object Parameter { get; set; }
        

        public override void OnCreate(Bundle pSavedInstanceState)
        {
            base.OnCreate(pSavedInstanceState);

            // Without this flag OnCreateOptionsMenu is not called, so the amend item could never
            // appear.
            HasOptionsMenu = true;
        }

        public override View OnCreateView(LayoutInflater pInflater, ViewGroup pContainer, Bundle pSavedInstanceState)
        {
            // attachToRoot is false because the fragment framework adds the returned view to the
            // container itself.
            var charactersErrorView = pInflater.Inflate(Resource.Layout.NotificationDetailFragment, pContainer, false);

            HeaderTitle = charactersErrorView.FindViewById(Resource.Id.headerTitle) as TextView;
            HeaderSubTitle = charactersErrorView.FindViewById(Resource.Id.headerSubTitle) as TextView;
            MetadataComboBox = charactersErrorView.FindViewById(Resource.Id.metadataComboBox) as RelativeLayout;
            MetadataComboBoxList = charactersErrorView.FindViewById(Resource.Id.metadataComboBoxList) as LinearLayout;
            MetadataDownArrow = charactersErrorView.FindViewById(Resource.Id.metadataDownArrow) as ImageView;
            AuditTrailComboBox = charactersErrorView.FindViewById(Resource.Id.audittrailComboBox) as RelativeLayout;
            AuditTrailComboBoxList = charactersErrorView.FindViewById(Resource.Id.audittrailComboBoxList) as LinearLayout;
            AuditTrailDownArrow = charactersErrorView.FindViewById(Resource.Id.audittrailDownArrow) as ImageView;
            // Kept as a plain View because only its visibility is toggled, in
            // ViewModelOnIsBusyChanged.
            ProgressBar = charactersErrorView.FindViewById(Resource.Id.progressBarLayout);
            Scroll = charactersErrorView.FindViewById(Resource.Id.scroll) as ScrollView;

            MetadataTabTxt = charactersErrorView.FindViewById<TextView>(Resource.Id.metadataTabTxt);
            AuditTrailTabTxt = charactersErrorView.FindViewById<TextView>(Resource.Id.audittrailTabTxt);

            // Subscribed before OnViewCreated starts the load, so busy changes during that load
            // reach the overlay; a new subscription is added each time the view is created.
            _viewModel.IsBusyChanged += ViewModelOnIsBusyChanged;
            return charactersErrorView;
        }

        public override void OnCreateOptionsMenu(IMenu pMenu, MenuInflater pInflater)
        {
            if (Activity == null)
                return;

            // Amend is offered only when ServiceNot has FieldsToAmend and the session's eForm list
            // holds an eForm with that ID; for example, EformId 7 shows the item only if some
            // session eForm has ID 7, otherwise the menu stays empty.
            var notificationAccessed = Parameter as VellabexFullNotificationViewModel;
            if (notificationAccessed.ServiceNot?.FieldsToAmend != null)
            {
                var eForm = SessionManager.EForms.Exists(eform => eform.ID == notificationAccessed.ServiceNot.EformId);
                if (eForm)
                    pInflater.Inflate(Resource.Menu.menu_amend, pMenu);
            }

            base.OnCreateOptionsMenu(pMenu, pInflater);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                // Returning true marks the click as handled; any other item falls through to the
                // base handler.
                case Resource.Id.itemAmend:
                    HandleAmendAction();
                    return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        private void HandleAmendAction()
        {
            // Reads the same Parameter the menu check looked at and passes the fields to amend,
            // the eForm ID and the document ID to the view model's navigation.
            var notification = Parameter as VellabexFullNotificationViewModel;
            // The hard cast assumes ServiceNot is a VellabexNotificationDocumentEventViewModel whenever
            // amend is offered; any other subtype throws InvalidCastException.
            _viewModel.GoToEForm(notification.ServiceNot.FieldsToAmend, notification.ServiceNot.EformId, ((VellabexNotificationDocumentEventViewModel)notification.ServiceNot).DocumentId);
        }

        public override void OnViewCreated(View pView, Bundle pSavedInstanceState)
        {
            // The pattern both checks the type and binds the variable; on a mismatch it throws
            // before any widget is written.
            if (!(Parameter is VellabexFullNotificationViewModel notificationAccessed))
                throw new ArgumentException("Passed parameter is not a VellabexNotificationViewModel");
            
            HeaderTitle.Text = notificationAccessed.Title;
            HeaderSubTitle.Text = notificationAccessed.Message;

            MetadataTabTxt.Text = _viewModel.LocalizationService.GetTextFor(LocalizationConstants.LC.notifications_detail_metadata_tab);
            AuditTrailTabTxt.Text = _viewModel.LocalizationService.GetTextFor(LocalizationConstants.LC.notifications_detail_audittrail_tab);

            // Both sections stay hidden until the load finishes, so empty headers never show while
            // data is loading.
            SetMetadaVisibility(false);
            SetAuditTrailVisibility(false);
            
            // The returned Task is not awaited, so OnViewCreated returns at once and the lists are
            // filled after the view model's load completes.
            FillNotification(notificationAccessed);
        }

        /// <summary>
        /// Reapplies the current language on every resume, then locks the navigation drawer closed
        /// on MainActivity so the drawer cannot be opened from this detail screen.
        /// </summary>
        public override void OnResume()
        {
            (Activity as XActivity)?.SetLocale(ServiceManager.NewLocalizationService.CurrentLanguage);

            if (Activity is MainActivity activity)
            {
                activity.Toggle.DrawerIndicatorEnabled = false;
                activity.DrawerMenu.SetDrawerLockMode(DrawerLayout.LockModeLockedClosed);
            }

            base.OnResume();
        }

        private async Task FillNotification(VellabexFullNotificationViewModel pNotificationAccessed)
        {
            // The view model returns the notification to display, and the parameter is replaced so
            // both lists come from that filled instance.
            pNotificationAccessed = await _viewModel.FillNotification(pNotificationAccessed);
            if (pNotificationAccessed.NotificationDetailMetadataList != null && pNotificationAccessed.NotificationDetailMetadataList.Count > 0)
            {
                foreach (var metadata in pNotificationAccessed.NotificationDetailMetadataList)
                {
                    // Inflated with a null root, so the row's own layout_ attributes are dropped
                    // and AddView gives it the list's default layout params.
                    View NotificationMetadataItem = ((Android.App.Activity)this.Activity).LayoutInflater.Inflate(Resource.Layout.NotificationDetailFragmentMetadataList, null);
                    NotificationMetadataItem.FindViewById<TextView>(Resource.Id.notification_detail_metadata_item_header).Text = metadata.Header;
                    NotificationMetadataItem.FindViewById<TextView>(Resource.Id.notification_detail_metadata_item_value).Text = metadata.Value;
                    MetadataComboBoxList.AddView(NotificationMetadataItem);
                }

                // The toggle handler is attached only when rows exist. Metadata starts expanded
                // (Visible, arrow at 270) while the audit trail below starts collapsed (Gone,
                // arrow at 90).
                MetadataComboBox.Click += MetadataComboBoxOnClick;
                MetadataComboBoxList.Visibility = ViewStates.Visible;
                MetadataDownArrow.Rotation = 270;
            }
            else
            {
                // With no metadata the arrow is hidden and no click handler is attached, so the
                // header cannot toggle.
                MetadataDownArrow.Visibility = ViewStates.Gone;
            }
            if (pNotificationAccessed.AuditTrailList != null && pNotificationAccessed.AuditTrailList.Count > 0)
            {
                foreach (var audit in pNotificationAccessed.AuditTrailList)
                {
                    View NotificationAuditTrailItem = ((Android.App.Activity)this.Activity).LayoutInflater.Inflate(Resource.Layout.NotificationDetailFragmentAuditTrailsList, null);
                    NotificationAuditTrailItem.FindViewById<TextView>(Resource.Id.notification_detail_audittrail_item_date).Text = audit.Date;
                    NotificationAuditTrailItem.FindViewById<TextView>(Resource.Id.notification_detail_audittrail_item_state).Text = audit.State;
                    NotificationAuditTrailItem.FindViewById<TextView>(Resource.Id.notification_detail_audittrail_item_user).Text = audit.User;
                    AuditTrailComboBoxList.AddView(NotificationAuditTrailItem);
                }

                AuditTrailComboBox.Click += AuditTrailComboBoxOnClick;
                AuditTrailComboBoxList.Visibility = ViewStates.Gone;
                AuditTrailDownArrow.Rotation = 90;
            }
            else
            {
                AuditTrailDownArrow.Visibility = ViewStates.Gone;
            }

            // Metadata is shown only when CanShowDetail is true, while the audit-trail header is
            // always shown, even when its list is empty.
            SetMetadaVisibility(pNotificationAccessed.CanShowDetail);
            SetAuditTrailVisibility(true);
        }

        private void MetadataComboBoxOnClick(object pSender, EventArgs pEventArgs)
        {
            // Rotation is in degrees: 270 marks the expanded state and 90 the collapsed state,
            // matching the initial values set in FillNotification.
            if (MetadataComboBoxList.Visibility == ViewStates.Gone)
            {
                MetadataComboBoxList.Visibility = ViewStates.Visible;
                MetadataDownArrow.Rotation = 270;
            }
            else
            {
                MetadataComboBoxList.Visibility = ViewStates.Gone;
                MetadataDownArrow.Rotation = 90;
            }
        }

        private void AuditTrailComboBoxOnClick(object pSender, EventArgs pEventArgs)
        {
            if (AuditTrailComboBoxList.Visibility == ViewStates.Gone)
            {
                AuditTrailComboBoxList.Visibility = ViewStates.Visible;
                AuditTrailDownArrow.Rotation = 270;
            }
            else
            {
                AuditTrailComboBoxList.Visibility = ViewStates.Gone;
                AuditTrailDownArrow.Rotation = 90;
            }
        }

        private void ViewModelOnIsBusyChanged(object o, EventArgs eventArgs)
        {
            // IsBusy is read before posting, so the UI shows the value current when the event
            // fired; if the fragment has no Activity, nothing is updated.
            var isBusy = _viewModel.IsBusy;
            Activity?.RunOnUiThread(() =>
            {
                ProgressBar.Visibility = isBusy ? ViewStates.Visible : ViewStates.Gone;
                // The content is dimmed to half opacity under the progress view while busy.
                Scroll.Alpha = isBusy ? 0.5f : 1;
            });
        }

        private void SetMetadaVisibility(bool pIsVisible)
        {
            MetadataComboBox.Visibility = pIsVisible ? ViewStates.Visible : ViewStates.Gone;
        }

        private void SetAuditTrailVisibility(bool pIsVisible)
        {
            AuditTrailComboBox.Visibility = pIsVisible ? ViewStates.Visible : ViewStates.Gone;
        }
        #endregion
    }
}
