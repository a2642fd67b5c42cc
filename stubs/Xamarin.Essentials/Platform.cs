// Stand-in for Xamarin.Essentials' Platform (Android): Init remembers the activity and the application; the
// permission callback is accepted and ignored (the device grants every permission).
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;

namespace Xamarin.Essentials
{
    public static partial class Platform
    {
        private static WeakReference<Activity> currentActivity;

        public static Application Application { get; private set; }

        /// <summary>The activity given to the last Init(Activity, Bundle); null before any.</summary>
        public static Activity CurrentActivity
        {
            get
            {
                Activity a = null;
                return currentActivity != null && currentActivity.TryGetTarget(out a) ? a : null;
            }
        }

        public static void Init(Application application)
        {
            Application = application;
        }

        public static void Init(Activity activity, Bundle bundle)
        {
            if (activity == null)
                throw new ArgumentNullException(nameof(activity));
            currentActivity = new WeakReference<Activity>(activity);
            Application = activity.Application;
        }

        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }
    }
}
