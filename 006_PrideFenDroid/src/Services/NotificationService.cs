/*
 * Connects push notifications to the rest of the Android app. Init starts device registration, and
 * the registration worker later reports the hub registration through RegisterSuccessfullAsync. The
 * Firebase messaging service hands each incoming notification here. Ordinary notifications are
 * appended to a per-tag JSON list in shared preferences with a per-tag unread counter, shown as a
 * system notification while the app is in the background, and sent to in-app listeners through the
 * MVVM Light messenger. Operation-update notifications instead load new operations and forms, and
 * a flag records when that load could not finish. Init must run first, because it captures the
 * activity that the Play Services check needs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.App;
using Android.Util;
using Newtonsoft.Json;
using Pridefen.Mobile.Business.ViewModels.Versions._110.DomainEntities.NotificationList;
using Pridefen.Mobile.Business.ViewModels.Versions._140.DomainEntities.Notifications;
using PrideFen.Core;
using PrideFen.Core.Helpers;
using PrideFen.Core.Managers;
using PrideFen.Core.Models;
using PrideFen.Core.Services;
using PrideFen.Core.Services.Interfaces;
using PrideFen.Core.UseCases;
using PrideFen.Core.UseCases.Notifications.Models;
using PrideFen.Core.UseCases.Operations.Models;
using PrideFen.Core.ViewModels;
using PrideFen.Droid.Activities;
using PrideFen.Droid.Services.PushNotifications;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using Plugin.Connectivity;
using Xamarin;

namespace PrideFen.Droid.Services
{
	[Preserve(AllMembers = true)]
	public class NotificationService : INotificationService
	{
		private static int PLAY_SERVICES_RESOLUTION_REQUEST = 9000;
		/// <summary>
		/// Activity captured by Init. The Play Services check returns false while this is null, so
		/// registration started from a token refresh also depends on Init having run.
		/// </summary>
		private Activity registeredActivity;
		private readonly ISharedPreferencesService _preferencesService;
		private readonly ILocalizationService _localizationService;
		private readonly IWebService _pridefenWebService;
		private readonly IDeviceDataService _deviceDataService;
		private readonly IUseCase<LoadNewOperationsRequest, LoadNewOperationsResponse> _loadAllNewOperationsUseCase;
		private readonly IUseCase<RefreshAllOperationsWithNewResponse> _refreshAllOperationsWithNewUseCase;
		/// <summary>
		/// Set when an operation-update notification arrived but operations and forms could not
		/// both be loaded. Cleared only after a successful refresh, and read through
		/// HasReceivedRequestForNewOperations.
		/// </summary>
		private bool HasNewOperationsPendingLoad { get; set; }
		/// <summary>
		/// Last operation-update notification received, kept so that a later call with a null
		/// argument retries the load with the same operation ids.
		/// </summary>
		private VellabexPushOperationNotificationViewModel Notification { get; set; }
	
		/// <summary>
		/// Guards against overlapping runs of ProcessPushOperationUpdateNotificationAsync; a call
		/// made while one is running returns at once and is not queued.
		/// </summary>
		private bool IsProcessingNotifications { get; set; }

		public NotificationService(ISharedPreferencesService preferencesService, ILocalizationService localizationService, IWebService pridefenWebService, IDeviceDataService deviceDataService, IUseCase<LoadNewOperationsRequest, LoadNewOperationsResponse> loadAllNewOperationsUseCase, IUseCase<RefreshAllOperationsWithNewResponse> refreshAllOperationsWithNewUseCase)
		{
			_preferencesService = preferencesService;
			_localizationService = localizationService;
			_pridefenWebService = pridefenWebService;
			_deviceDataService = deviceDataService;
			_loadAllNewOperationsUseCase = loadAllNewOperationsUseCase;
			_refreshAllOperationsWithNewUseCase = refreshAllOperationsWithNewUseCase;
        }

		/// <summary>
		/// Supplies pending-intent request codes and notification ids in ProcessNotification.
		/// Values fall in 1 to Int32.MaxValue - 1, so each shown notification normally gets its own
		/// entry and tap intent instead of replacing an earlier one.
		/// </summary>
		Random random = new Random();

		public void Init()
		{
			// Captured before the connectivity check, so the availability test used later by the
			// token-refresh path has an activity even when this call stops early.
			registeredActivity = XActivity.CurrentActivity;

			if (!CrossConnectivity.Current.IsConnected)
			{
				Log.Warn("VELLABEX", "NotificationService.Init: No Internet, will not try to register device");
				return;
			}

			if (!IsNotificationServicesAvailable())
			{
				Log.Warn("VELLABEX", "NotificationService.Init: No Notification Services Available, does this device have Google Play Services?");
				return;
			}
			// Registration runs on the intent service's worker thread, using the Firebase token
			// and per-user registration state saved in shared preferences.
			Intent intent = new Intent(registeredActivity, typeof(RegistrationIntentService));
			registeredActivity.StartService(intent);
		}

		public void ResetNewNotificationsCount(List<string> userTags)
		{
			try
			{
				// The key uses only the first tag. An empty list throws here, and the catch just
				// logs and reports it, leaving the counter unchanged.
				var storageKeyCounter = string.Format("Vellabex.NewNotificationsCount-{0}", userTags[0]);
				_preferencesService.PutInt(storageKeyCounter, 0);
			}
			catch (Exception ex)
			{
				Log.Error("VELLABEX", string.Format("Exception|NotificationService.ResetNewNotificationsCount: {0}", ex.Message));
				Insights.Report(ex, new Dictionary<string, string>{
				    { "CodeLocation", "NotificationService.ResetNewNotificationsCount" }
				}, Insights.Severity.Error);
			}
		}

		public int GetNewNotificationsCount(List<string> userTags)
		{
			try
			{
				// Same first-tag key that CreateNotificationLocally increments. A missing key
				// reads as 0, and any failure, such as an empty tag list, also yields 0.
				var storageKeyCounter = string.Format("Vellabex.NewNotificationsCount-{0}", userTags[0]);
				var counter = _preferencesService.GetInt(storageKeyCounter, 0);
				return counter;
			}
			catch (Exception ex)
			{
				Log.Error("VELLABEX", string.Format("Exception|NotificationService.GetNewNotificationsCount: {0}", ex.Message));
				Insights.Report(ex, new Dictionary<string, string>{
				    { "CodeLocation", "NotificationService.GetNewNotificationsCount" }
				}, Insights.Severity.Error);
				return 0;
			}
		}


		public List<VellabexNotificationViewModel> GetLocallySavedNotifications(List<string> userTags)
		{
			try
			{
				// Unlike the counter methods, an empty or null tag list does not throw here:
				// FirstOrDefault gives null, which string.Format turns into an empty suffix.
				string storageKeyItems = string.Format("Vellabex.NotificationsList-{0}", userTags?.FirstOrDefault());
				var currentlySavedList = _preferencesService.GetString(storageKeyItems, null);

				List<VellabexNotificationViewModel> allNotifications = new List<VellabexNotificationViewModel>();
				List<VellabexNotificationViewModel> notificationsResult = new List<VellabexNotificationViewModel>();
				if (!string.IsNullOrWhiteSpace(currentlySavedList))
				{
					allNotifications = JsonConvert.DeserializeObject<List<VellabexNotificationViewModel>>(currentlySavedList);
				}
				else
				{
					// Nothing stored, so an empty list is returned and the stored value is left as
					// it was.
					return new List<VellabexNotificationViewModel>();
				}

				foreach (var notification in allNotifications)
				{
					// A notification is kept only if it shares at least one tag with the user. For
					// example, user tags {"user_a"} and notification tags {"user_a","all"} give a
					// match.
					if (notification.Tags != null && notification.Tags.Intersect(userTags).Any())
					{
						Log.Debug("VELLABEX", "NotificationService.GetLocallySavedNotifications has notifications in wait for this user/tag");
						notificationsResult.Add(notification);
					}
				}

				//Cleanup any leftover notifications for future runs
				string serializedList = JsonConvert.SerializeObject(new List<VellabexNotificationViewModel>());
				// The whole stored list is replaced by an empty JSON array. Notifications that did
				// not match the user's tags are dropped as well, and each saved notification is
				// returned by at most one call.
				_preferencesService.PutString(storageKeyItems, serializedList);

				return notificationsResult;
			}
			catch (Exception ex)
			{
				Log.Error("VELLABEX", string.Format("Exception|NotificationService.GetLocallySavedNotifications: {0}", ex.Message));
				Insights.Report(ex, new Dictionary<string, string>{
				    { "CodeLocation", "NotificationService.GetLocallySavedNotifications" }
				}, Insights.Severity.Error);
				// Failures return null rather than an empty list, so callers must handle both.
				return null;
			}
		}

		/// <summary>
		/// Called by the messaging service after the notification was stored locally. In both early
		/// exits the notification only reaches in-app listeners. A system notification is built
		/// only when the app is not visible and the session allows notifications.
		/// </summary>
		public void ProcessNotification(VellabexNotificationViewModel notification, object optionalContextForAndroid = null)
        {
            //Send Notification message to Application
            //If the app is not running, the Application has to register the actions to be done
            if (XApplication.IsAppVisible)
            {
                Messenger.Default.Send(notification);
                return;
            }

            //Check user settings. if user disable notifications, do not show them, but save them locally
            if (!SessionManager.Session.NotificationsEnabled)
            {
                Messenger.Default.Send(notification);
                return;
            }

			// The context must be the messaging service itself, because it provides resources, the
			// task stack and the notification manager. Any other object ends processing without
			// sending the in-app message.
			var pushService = (optionalContextForAndroid as VellabexFirebaseIIDService);
			if (pushService == null) return;

			//Convert if the locale it "pt-br" or "en-gb" to the android equal "ptBR" or "enGB"
			var locale = _localizationService.CurrentLanguage;
			if (string.IsNullOrWhiteSpace(locale))
			{
				locale = "enGB";
			}
			else
			{
				// Only hyphens are removed and case is kept, so "en-GB" becomes "enGB" and matches
				// the title and message keys.
				locale = locale.Replace("-", "");
			}
			// Get content of first Message
			var message = string.Empty;
			if (notification.Message != null && notification.Message.Count > 0)
			{
				// Uses the entry for the current locale when one exists, otherwise the "enGB"
				// entry. For locale "ptBR" with only an "enGB" entry, the English text is used.
				message = notification.Message.Any(m => m.Key.Equals(locale)) ? notification.Message.FirstOrDefault(m => m.Key.Equals(locale)).Value : notification.Message.FirstOrDefault(m => m.Key.Equals("enGB")).Value;
			}
			var title = string.Empty;
			if (notification.Title != null && notification.Title.Count > 0)
			{
				title = notification.Title.Any(m => m.Key.Equals(locale)) ? notification.Title.FirstOrDefault(m => m.Key.Equals(locale)).Value : notification.Title.FirstOrDefault(m => m.Key.Equals("enGB")).Value;
			}

            var resources = pushService.Resources;

            var iconId = Resource.Drawable.vellabexLogo;

            // Tapping the notification opens the splash screen, with extras that mark a
            // notification launch and carry its id.
            var intent = new Intent(pushService, typeof (SplashscreenActivity));
            intent.PutExtra("type","notification");
			intent.PutExtra("notification_id", notification.Id);
            var stackBuilder = Android.Support.V4.App.TaskStackBuilder.Create(pushService);
            stackBuilder.AddNextIntent(intent);
            // A OneShot pending intent can be used once; the random request code keeps it distinct
            // from the intents of earlier notifications.
            var pendingIntent = stackBuilder.GetPendingIntent(random.Next(1, Int32.MaxValue), (int)PendingIntentFlags.OneShot);

            // The channel id must match the channel created below, which Android 8.0 and later
            // need before the notification is shown.
            var notificationBuilder = new NotificationCompat.Builder(pushService, "my_channel_01")
                                      .SetAutoCancel(true)
                                      .SetContentIntent(pendingIntent)
                                      .SetContentTitle(title)
                                      .SetSmallIcon(Resource.Drawable.notification)
                                      .SetLargeIcon(BitmapFactory.DecodeResource(resources, iconId))
                                      .SetCategory(NotificationCompat.CategoryMessage)
				                      .SetPriority(1)
                                      .SetDefaults((int)NotificationDefaults.Sound)
                                      .SetContentText(message);

            var notificationId = random.Next(1, Int32.MaxValue);
            var notificationManager = (NotificationManager)pushService.GetSystemService(Context.NotificationService);
				// Need this for api 26 (Android O)
			if ((int)Build.VERSION.SdkInt >= 26) {
				var notificationChannel = new NotificationChannel("my_channel_01", "Pridefen notification", NotificationImportance.High);
				notificationManager.CreateNotificationChannel(notificationChannel);
			}

			notificationManager.Notify(notificationId, notificationBuilder.Build());

			// Listeners are told after the system notification has been posted.
			Messenger.Default.Send(notification);
		}
        public void TryRegisterComplete()
        {

        }

        /// <summary>
        /// Appends the notification to the stored list and raises the unread counter, both keyed by
        /// the notification's first tag, so a counter at 2 becomes 3. Null or empty Tags throws to
        /// the caller.
        /// </summary>
        public void CreateNotificationLocally(VellabexNotificationViewModel notification)
        {

			List<string> userTags = notification.Tags.ToList();
			string storageKeyItems = string.Format("Vellabex.NotificationsList-{0}", userTags[0]);
			string storageKeyCounter = string.Format("Vellabex.NewNotificationsCount-{0}", userTags[0]);

			var currentlySavedList = _preferencesService.GetString(storageKeyItems, null);

			List<VellabexNotificationViewModel> allNotifications = new List<VellabexNotificationViewModel>();
			if (!string.IsNullOrWhiteSpace(currentlySavedList))
			{
				allNotifications = JsonConvert.DeserializeObject<List<VellabexNotificationViewModel>>(currentlySavedList);
			}
			allNotifications.Add(notification);

			string serializedList = JsonConvert.SerializeObject(allNotifications);
			_preferencesService.PutString(storageKeyItems, serializedList);

			var currentCounter = _preferencesService.GetInt(storageKeyCounter, 0);
			currentCounter = currentCounter + 1;
			_preferencesService.PutInt(storageKeyCounter, currentCounter);
			Log.Debug("VELLABEX", string.Format("NotificationService.CreateNotificationLocally Added new notification. Current New Notification Counter: {0}", currentCounter));
        }
        /// <summary>
        /// Reports the hub registration id and token to the given backend endpoint, together with
        /// the current environment and the app version. The registration service stores the
        /// returned flag per user.
        /// </summary>
        public async Task<bool> RegisterSuccessfullAsync(string registrationId, string token, string registrationIdRegisterEndpoint)
        {

            var env = SessionManager.CurrentEnviroment;
            var appVersion = _deviceDataService.GetApplicationVersion();

            var result = await _pridefenWebService.RegisterNotificationHubRegistrationId(registrationIdRegisterEndpoint, registrationId, token, env, appVersion);
            return result;

        }
        public void OnError(string errorMessage)
        {
            // No exception exists here, so the message travels only as report metadata.
            Insights.Report(null, new Dictionary<string, string>{
                    { "ErrorMessage", errorMessage} ,
                    { "CodeLocation", "NotificationService.OnError" }
                }, Insights.Severity.Error);
        }

        public void OnError(Exception ex)
        {
            Insights.Report(ex, new Dictionary<string, string>{
                    { "CodeLocation", "NotificationService.OnError" }
            }, Insights.Severity.Error);
        }

        public bool IsNotificationServicesAvailable()
        {
            // Returns false until Init has captured an activity.
            if (registeredActivity == null) return false;
            var availability = Android.Gms.Common.GoogleApiAvailability.Instance;
            var resultCode = availability.IsGooglePlayServicesAvailable(registeredActivity);

            // Any status other than Success counts as unavailable, including ones the user could
            // resolve.
            if (resultCode != Android.Gms.Common.ConnectionResult.Success) return false;
            return true;
        }
        public async Task ProcessPushOperationUpdateNotificationAsync(VellabexPushOperationNotificationViewModel notificationReceived)
        {
            if (IsProcessingNotifications) return;

            IsProcessingNotifications = true;
            try
            {
            // A null argument reuses the last stored notification. If no notification was ever
            // stored, Notification stays null and the load throws.
            if(notificationReceived != null) {
                Notification = notificationReceived;
            }

            var loadNewOperationResponse = await _loadAllNewOperationsUseCase.ExecuteAsync(new LoadNewOperationsRequest(Notification.MobileOperationIds));
            // The refresh runs only when both operations and forms loaded; otherwise the pending
            // flag is set so the load can be done later.
            if (loadNewOperationResponse.Operations && loadNewOperationResponse.Forms)
            {
                var refreshResult = await _refreshAllOperationsWithNewUseCase.ExecuteAsync();
                // A failed refresh leaves the pending flag as it was.
                if (refreshResult.Success)
                {
                    // After a successful refresh, the e-form list view model from the IoC
                    // container reloads its items and shows the new-form pop-up.
                    var vm = SimpleIoc.Default.GetInstance<EFormListViewModel>();
                    vm.LoadNewEFormsCommand.Execute(null);
                    vm.AddPopUpCommand.Execute(EformListPopUpTypes.NewEForm);
                    HasNewOperationsPendingLoad = false;
                }
            }
            else
            {
                HasNewOperationsPendingLoad = true;
            }
            }
            finally
            {
            // Cleared even when a use case throws, so later notifications are not blocked; the
            // exception still reaches the caller.
            IsProcessingNotifications = false;
            }

        }

        public bool HasReceivedRequestForNewOperations()
        {
            return HasNewOperationsPendingLoad;
        }
    }
}
