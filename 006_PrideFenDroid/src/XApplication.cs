using System;
using Android.App;
using Android.Runtime;

namespace PrideFen.Droid
{
    /// <summary>
    /// Base of the app's Application class. It keeps the process-wide state that outlives any one
    /// screen: whether an activity is in front, and a pending deep link from a push notification.
    /// </summary>
    public abstract class XApplication : Application
    {
        private static readonly object _visibilityLock = new object();
        private static bool _isAppVisible;

        /// <summary>
        /// Xamarin.Android creates the application through this constructor when it wraps the
        /// Java application object.
        /// </summary>
        protected XApplication(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Set by the splash screen when it was started from a notification, and cleared by the
        /// e-form list once it has opened that notification.
        /// </summary>
        public static bool HasDeepLink { get; set; }

        /// <summary>
        /// The notification the deep link points to; empty when there is none.
        /// </summary>
        public static string NotificationId { get; set; } = string.Empty;

        /// <summary>
        /// True while one of the app's activities is resumed. Read from background threads (push
        /// messages), so it is guarded by a lock.
        /// </summary>
        public static bool IsAppVisible
        {
            get
            {
                lock (_visibilityLock)
                {
                    return _isAppVisible;
                }
            }
        }

        /// <summary>
        /// Called by every activity in OnResume. When one activity opens another, the old one
        /// pauses before the new one resumes, so the flag ends up true.
        /// </summary>
        public static void SetActivityResumed()
        {
            lock (_visibilityLock)
            {
                _isAppVisible = true;
            }
        }

        /// <summary>
        /// Called by every activity in OnPause.
        /// </summary>
        public static void SetActivityPaused()
        {
            lock (_visibilityLock)
            {
                _isAppVisible = false;
            }
        }
    }
}
