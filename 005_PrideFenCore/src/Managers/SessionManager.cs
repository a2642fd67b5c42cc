using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Ioc;
using PrideFen.Core.Models;
using PrideFen.Core.Managers;
using PrideFen.Core.Services;

namespace PrideFen.Core.Managers
{
    /// <summary>
    /// Takes care of the user session.
    /// </summary>
    public static class SessionManager
    {
        /// <summary>
        /// KEY for the user session on the cache
        /// </summary>
        private const string SessionKey = "SessionKey";

        /// <summary>
        /// Reference to the user session
        /// </summary>
        private static Session _session;

        /// <summary>
        /// Set just before the setter runs from LoadSession, so that one assignment skips the write
        /// back to cache; any other setter call in between would consume the flag instead.
        /// </summary>
        private static bool _fromLoad;

        /// <summary>
        /// Gets or sets the user session.
        /// </summary>
        /// <value>The session.</value>
        public static Session Session
        {
            get
            {
                return _session;
            }
            set
            {
                _session = value;
                // Assigning null marks the session invalid, and assigning a non-null session
                // clears an earlier invalidation.
                IsSessionInvalid = _session == null;

                // The first time this is called will be from the load, and since there is no point in saving it to disk, we do not save it
                if (_fromLoad)
                {
                    _fromLoad = false;
                    return;
                }

                // Save session to cache. Fire and forget.
                Task.Run(async () => { await SaveSession(); });
            }
        }
        /// <summary>
        /// Contains the base URL and PORT.
        /// </summary>
        public static Models.Environment CurrentEnviroment { get; set; }

        /// <summary>
        /// List of operations loaded in a given session
        /// </summary>
        public static List<Operation> Operations
        {
            get
            {
                // Throws when no session is loaded; unlike EForms, this accessor has no null
                // check.
                return Session.Operations;
            }

            set
            {
                Session.Operations = value;
            }
        }

        /// <summary>
        /// List of training questions of different types
        /// </summary>
        public static List<Pridefen.Mobile.Business.ViewModels.Versions._130.DomainEntities.BestPractices.VellabexBestPracticesViewModel> TrainingData
        {
            get
            {
                return Session.TrainingData;
            }
            set
            {
                Session.TrainingData = value;
            }
        }

        /// <summary>
        /// Read-only view of the session's EForms operations; throws if Session is null.
        /// </summary>
        public static List<Operation> EFormsOperations
        {
            get
            {
                return Session.EFormsOps;
            }
        }

        /// <summary>
        /// Gets or sets the EForms.
        /// </summary>
        /// <value>The EForms</value>
        public static List<PrideFen.Core.Models.EForms.EForm> EForms
        {
            get
            {
                // Returns null rather than throwing when there is no session; the setter likewise
                // drops the value silently.
                return Session?.Eforms;
            }
            set
            {
                if (Session != null)
                {
                    Session.Eforms = value;
                }
            }
        }

        public static bool IsSessionInvalid { get; private set; }

        public static string GetPhoneNumberFromEnvironment()
        {
            string phoneNumber;
            // Returns null when the key is absent; still throws if CurrentEnviroment or its
            // Miscellaneous map is null.
            CurrentEnviroment.Miscellaneous.TryGetValue("PhoneNumber_1", out phoneNumber);
            return phoneNumber;
        }

        /// <summary>
        /// Loads the user session from cache.
        /// </summary>
        public static async Task LoadSession()
        {
            var cacheService = ServiceManager.CacheService;

            // Must be set before the assignment below so the freshly loaded session is not
            // immediately saved again.
            _fromLoad = true;
            Session = await cacheService.Load<Session>(SessionKey);
            // Runs after the session is assigned because the preference key is built from the
            // loaded user's name.
            LoadSavedNotificationsPreferenceIntoSession();
        }

        public static void LoadSavedNotificationsPreferenceIntoSession()
        {

            var preferencesService = SimpleIoc.Default.GetInstance<PrideFen.Core.Services.Interfaces.ISharedPreferencesService>();
            if (preferencesService != null)
            {
                // Without a user name there is no per-user key, so the session keeps whatever
                // NotificationsEnabled value it was cached with.
                if (!String.IsNullOrWhiteSpace(Session?.User?.UserName))
                {
                    string LocalPushNotificationsEnabledString =
                        (String.Format("{0}|LocalPushNotificationsEnabled", Session.User.UserName));

                    // Key has the form "name|LocalPushNotificationsEnabled", e.g.
                    // "ann|LocalPushNotificationsEnabled"; defaults to enabled when never stored.
                    var notificationsEnabled = preferencesService.GetBool(LocalPushNotificationsEnabledString, true);
                    Session.NotificationsEnabled = notificationsEnabled;    // sets app param for the user
                }
            }
        }

        /// <summary>
        /// Saves the user session from cache.
        /// </summary>
        public static async Task SaveSession()
        {
            await ServiceManager.CacheService.Save(SessionKey, Session);
        }

        /// <summary>
        /// Method to check if the session is still valid to use.
        /// </summary>
        public static bool IsSessionValid()
        {
            // All three conditions are needed: a non-null session can still be past its time to
            // live or explicitly invalidated.
            return Session != null && !IsSessionExpired() && !IsSessionInvalid;
        }

        public static bool IsSessionUpdated()
        {
            // Throws if Session is null; callers should check validity first.
            return SimpleIoc.Default.GetInstance<PrideFen.Core.Services.Interfaces.IDeviceDataService>().GetApplicationVersion().Equals(Session.LastAppVersionUsed);
        }

        /// <summary>
        /// Checks if the session has expired.
        /// </summary>
        /// <returns>true if the session is expired, false otherwise.</returns>
        public static bool IsSessionExpired()
        {
            var today = DateTime.Now;
            // Compared against local time; a null session counts as not expired here, so validity
            // is decided by the null check in IsSessionValid.
            return Session != null && Session.ApplicationTimeToLive.CompareTo(today) < 0;
        }

        /// <summary>
        /// Invalidates the current session.
        /// </summary>
        public static void InvalidateSession()
        {
            IsSessionInvalid = true;
        }

        /// <summary>
        /// Invalidates the current session and sets the property to null.
        /// </summary>
        public static void Logout()
        {
            InvalidateSession();
            // Setting null also triggers a background save, so the cached session is overwritten
            // with null.
            Session = null;
        }
    }
}
