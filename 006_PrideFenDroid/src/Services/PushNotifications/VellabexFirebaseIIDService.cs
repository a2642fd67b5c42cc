/*
 * Handles Firebase messaging. A new token is saved to shared preferences, the user's hub
 * registration id is cleared, and the registration service is started. Each incoming data message
 * is read from its "message" field, deserialized with restricted polymorphic typing, and handed to
 * the notification service. Operation updates trigger a load of new operations. Other
 * notifications, when enabled, are stored locally; for the current user, while an activity exists,
 * they are also shown as a system notification.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Media;
using Android.Preferences;

using Firebase.Messaging;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._110.DomainEntities.NotificationList;
using PrideFen.Core.Managers;
using PrideFen.Core.Services;
using PrideFen.Core.UseCases;
using PrideFen.Core.UseCases.Notifications.Models;
using PrideFen.Droid.Activities;
using GalaSoft.MvvmLight.Ioc;
using Plugin.Connectivity;
using Pridefen.Mobile.Business.ViewModels.Versions._140.DomainEntities.Notifications;

namespace PrideFen.Droid.Services.PushNotifications
{
	[Service]
	[IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
	public class VellabexFirebaseIIDService : FirebaseMessagingService
	{
		const string TAG = "MyFirebaseMsgService";
		public override void OnNewToken(string refreshedToken)
		{
			//Necessary to handle TokenRefresh in my callback and reset my tags.
			//DONT EVER DELETE THIS

			// Resend token to NotificationHub on next registration
			SendRegistrationToServer(refreshedToken);

		}

		void SendRegistrationToServer(string token)
		{
			var prefs = PreferenceManager.GetDefaultSharedPreferences(this);
			// The registration service reads this token. Clearing the user's registration id next
			// makes it register again with the new token; with no signed-in user, the cleared key
			// is "|RegistrationID".
			prefs.Edit().PutString("TOKEN_PREF", token).Apply();
			string user = null;
			if (SessionManager.Session?.User != null)
			{
				if (!string.IsNullOrWhiteSpace(SessionManager.Session.User.UserName))
				{
					user = SessionManager.Session.User.UserName;
				}
			}
			prefs.Edit().PutString(string.Format("{0}|RegistrationID", user), null).Apply();

			// Without a connection or Play Services, the token stays saved and registration waits
			// for the next start of the registration service.
			if (!CrossConnectivity.Current.IsConnected) return;

			//Check if we host Google Play services
			if (!ServiceManager.NotificationService.IsNotificationServicesAvailable()) return;

			Intent intent = new Intent(this, typeof(RegistrationIntentService));
			StartService(intent);
		}

		// Being async void, exceptions cannot reach Firebase, so all are caught here. Messages are
		// ignored while the session is invalid.
		public override async void OnMessageReceived(RemoteMessage message)
		{
			try
			{
				if (SessionManager.IsSessionInvalid)
				{
					return;
				}

				// A missing field leaves messageStr null, which SendNotificationAsync drops.
				message.Data.TryGetValue("message", out string messageStr);

				await SendNotificationAsync(messageStr);
			}
			catch (Exception e)
			{
				var error = e.Message;
			}
		}

		async Task SendNotificationAsync(string message)
		{
			if (string.IsNullOrWhiteSpace(message)) return;

			try
			{
				// With TypeNameHandling.Auto, a $type property can select a subclass such as the
				// operation-update notification. The binder limits which types may be chosen, and
				// a rejected or malformed message is dropped silently.
				JsonSerializerSettings serializationSettings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto, SerializationBinder = new NotificationSerializationBinder() };
				VellabexNotificationViewModel notification = JsonConvert.DeserializeObject<VellabexNotificationViewModel>(message, serializationSettings);
				if (notification != null)
				{
					await CreateNotificationAsync(notification);
				}
			}
			catch (Exception)
			{
			}
		}

		private class NotificationSerializationBinder : DefaultSerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				var type = base.BindToType(assemblyName, typeName);
				// A type passes only if it derives from the notification base view model or lives
				// in that model's assembly; anything else throws.
				if (!typeof(VellabexNotificationViewModel).IsAssignableFrom(type)
					&& type.Assembly != typeof(VellabexNotificationViewModel).Assembly)
				{
					throw new JsonSerializationException("Type not allowed: " + typeName);
				}
				return type;
			}
		}

		public async Task CreateNotificationAsync(VellabexNotificationViewModel notification)
		{
			try
			{
				if (notification == null) return;

				string currUser = null;
				if (SessionManager.Session?.User != null)
				{
					if (!string.IsNullOrWhiteSpace(SessionManager.Session.User.UserName))
					{
						currUser = SessionManager.Session.User.UserName;
					}
				}

				var notificationService = ServiceManager.NotificationService;
    			// Operation updates skip the enabled check and local storage.
    			if (notification is VellabexPushOperationNotificationViewModel)
    			{
					var notificationVm = notification as VellabexPushOperationNotificationViewModel;
					await notificationService.ProcessPushOperationUpdateNotificationAsync(notificationVm);
					return;
				}

				var notificationsEnabled = await SimpleIoc.Default.GetInstance<IUseCase<IsNotificationsOperationEnabledResponse>>().ExecuteAsync();

				if (!notificationsEnabled.IsEnabled)
				{
					return;
				}

				// With no user name the tag is just "user_", so only a notification carrying that
				// exact tag is shown.
				var currUserTag = new System.Collections.Generic.List<string> { "user_" + currUser };

				// Stored before the tag check, so notifications addressed to other users are saved
				// and counted too.
				notificationService?.CreateNotificationLocally(notification);

				if (App.CurrentActivity != null)
				{
					if (notification.Tags.Intersect(currUserTag).Any())
					{
						// Passes this service as the context that ProcessNotification needs to
						// build the system notification.
						notificationService?.ProcessNotification(notification, this);

					}

				}

			}
			catch (Exception ex)
			{

			}
		}
	}
}
