/*
 * Registers the device with an Azure Notification Hub on a background worker, taking one of three
 * paths. Without a Firebase token it starts token retrieval and stops. Without a saved
 * registration id for the current user it registers again with a fresh tag set. Otherwise it only
 * retries the backend report when the last one failed. Token and registration state live in the
 * default shared preferences. The Firebase messaging service also writes them: its token callback
 * clears the user's registration id and starts this service again.
 */
using Android.App;
using Android.Content;
using Android.Preferences;
using Firebase.Iid;
using Firebase.Messaging;
using Newtonsoft.Json;
using PrideFen.Core.Managers;
using PrideFen.Core.Models;
using PrideFen.Core.Services;
using PrideFen.Core.Services.Interfaces;
using System;
using System.Collections.Generic;
using WindowsAzure.Messaging;

namespace PrideFen.Droid.Services.PushNotifications
{
    [Service(Exported = false)]
    class RegistrationIntentService : IntentService
    {
        /// <summary>
        /// Static and taken from the service locator in the constructor, so every instance shares
        /// the same one.
        /// </summary>
        static INotificationService notificationService;
        NotificationHub hub;
        /// <summary>
        /// Set while a registration pass runs; an intent that finds it set returns without doing
        /// any work.
        /// </summary>
        bool handling = false;

        public RegistrationIntentService() : base("RegistrationIntentService")
        {
            notificationService = ServiceManager.NotificationService;
        }

        protected override void OnHandleIntent(Intent intent)
        {
            var sharedPreferences = PreferenceManager.GetDefaultSharedPreferences(this);

            try
            {
                if (SessionManager.Session == null) return;
                VellabexPushNotificationSettings pushNotSettings = SessionManager.Session.PushNotificationSettings;

                // All four hub settings must be non-blank. A missing one is reported and ends the
                // attempt.
                if (pushNotSettings == null
                    || string.IsNullOrWhiteSpace(pushNotSettings.NotificationHubEndpoint)
                    || string.IsNullOrWhiteSpace(pushNotSettings.NotificationHubName)
                    || string.IsNullOrWhiteSpace(pushNotSettings.GcmSenderId)
                    || string.IsNullOrWhiteSpace(pushNotSettings.RegistrationIdEndpoint))
                {
                    notificationService?.OnError("RegistrationIntentService: Registration failed, Push notification settings were null or invalid");
                    Android.Util.Log.Info("VELLABEX", "RegistrationIntentService: Registration failed, Push notification settings were null or invalid");
                    return;
                }

                Android.Util.Log.Info("VELLABEX", "RegistrationIntentService: Calling InstanceID.GetToken");

                if (handling) return;
                handling = true;

                string currUser = null;
                if (SessionManager.Session?.User != null)
                {
                    if (!string.IsNullOrWhiteSpace(SessionManager.Session.User.UserName))
                    {
                        currUser = SessionManager.Session.User.UserName;
                    }
                }
                if (string.IsNullOrWhiteSpace(currUser)) return;

                // Written by the Firebase messaging service whenever a new token arrives.
                var token = sharedPreferences.GetString("TOKEN_PREF", null);

                if (token == null)
                {
                    // With no token yet, auto-init is enabled and an instance id requested; the
                    // resulting token callback saves the token and starts this service again.
                    FirebaseMessaging.Instance.AutoInitEnabled = true;
                    FirebaseInstanceId.Instance.GetInstanceId();
                    return;
                }

                string regID = string.Empty;
                // Registration ids are stored per user name, so a different user on the same
                // device triggers a new registration.
                regID = sharedPreferences.GetString(string.Format("{0}|RegistrationID", currUser), null);

                if (string.IsNullOrWhiteSpace(regID))
                {
                    // Saved tags are keyed by hub name and endpoint, not by user. The user tag is
                    // then appended: saved ["news"] for user bob gives ["news","user_bob"].
                    var itemsString = sharedPreferences.GetString(string.Format("{0}|{1}|NotificationTags", pushNotSettings.NotificationHubName, pushNotSettings.NotificationHubEndpoint), null);
                    List<string> tags = new List<string>();
                    if (!string.IsNullOrWhiteSpace(itemsString))
                    {
                        tags = JsonConvert.DeserializeObject<List<string>>(itemsString);
                    }
                    tags.Add("user_" + currUser);
                    hub = new NotificationHub(pushNotSettings.NotificationHubName, pushNotSettings.NotificationHubEndpoint, this);
                    // Removes earlier hub registrations for the current token, and for the token
                    // stored on the user, before registering again.
                    hub.UnregisterAll(token);

                    var firebaseToken = SessionManager.Session.User.FirebaseToken;
                    if (!String.IsNullOrEmpty(firebaseToken))
                        hub.UnregisterAll(firebaseToken);

                    regID = hub.Register(token, tags.ToArray()).RegistrationId;

                    if (string.IsNullOrWhiteSpace(regID))
                    {
                        notificationService?.OnError("RegistrationIntentService: Registration failed, Notification Hub returned an null or empty RegistrationID");
                    }
                    else
                    {
                        sharedPreferences.Edit().PutString(string.Format("{0}|RegistrationID", currUser), regID).Apply();

                        string newTagsToSave = JsonConvert.SerializeObject(tags);
                        sharedPreferences.Edit().PutString(string.Format("{0}|{1}|NotificationTags", pushNotSettings.NotificationHubName, pushNotSettings.NotificationHubEndpoint), newTagsToSave).Apply();

                        // Blocks the worker thread until the backend answers. The stored result
                        // lets a failed report be retried on a later run.
                        var result = notificationService.RegisterSuccessfullAsync(regID, token, pushNotSettings.RegistrationIdEndpoint).GetAwaiter().GetResult();

                        sharedPreferences.Edit().PutBoolean(string.Format("{0}|RegistrationSuccess", currUser), result).Apply();
                    }
                }
                else
                {
                    // Turns Firebase auto-init back on, and requests the instance id, if it had
                    // been switched off.
                    if (!FirebaseMessaging.Instance.AutoInitEnabled)
                    {
                        FirebaseMessaging.Instance.AutoInitEnabled = true;
                        FirebaseInstanceId.Instance.GetInstanceId();
                    }

                    // A missing flag defaults to true, so only a report that explicitly failed is
                    // retried.
                    bool registrationSuccess = sharedPreferences.GetBoolean(string.Format("{0}|RegistrationSuccess", currUser), true);

                    if (!registrationSuccess)
                    {
                        registrationSuccess = notificationService.RegisterSuccessfullAsync(regID, token, pushNotSettings.RegistrationIdEndpoint).GetAwaiter().GetResult();
                        sharedPreferences.Edit().PutBoolean(string.Format("{0}|RegistrationSuccess", currUser), registrationSuccess).Apply();
                    }
                }
                notificationService.TryRegisterComplete();
                handling = false;
            }
            catch (Exception e)
            {
                // Any failure is reported and the guard released, so the next intent can try
                // again.
                notificationService?.OnError(e);
                handling = false;
            }
        }
    }
}
