// Stand-in for Android's support-library helpers in android.support.v4.app (Mono.Android / Xamarin.Android.Support.Compat):
// ActivityCompat (runtime permissions go to the activity, whose host asks and answers on the main looper),
// NotificationCompat.Builder (builds an Android.App.Notification, which NotificationManager.Notify records in
// ActivityThread.Notifications) and TaskStackBuilder (a PendingIntent that starts its intents as a new task).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Runtime;

namespace Android.Support.V4.App
{
    [Register("android/support/v4/app/ActivityCompat", DoNotGenerateAcw = true)]
    public class ActivityCompat : Android.Support.V4.Content.ContextCompat
    {
        protected ActivityCompat() { }

        /// <summary>Asks for the permissions; the activity gets OnRequestPermissionsResult on the main looper.</summary>
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode)
        {
            if (activity == null)
                throw new Java.Lang.NullPointerException("activity");
            if (permissions == null)
                throw new Java.Lang.NullPointerException("permissions");
            if (activity is FragmentActivity fa)
                fa.ValidateRequestPermissionsRequestCode(requestCode);
            activity.RequestPermissions(permissions, requestCode);
        }
    }

    [Register("android/support/v4/app/NotificationCompat", DoNotGenerateAcw = true)]
    public class NotificationCompat : Java.Lang.Object
    {
        public const string CategoryMessage = "msg";

        public NotificationCompat() { }

        /// <summary>Builds an Android.App.Notification (the framework builder does the work).</summary>
        [Register("android/support/v4/app/NotificationCompat$Builder", DoNotGenerateAcw = true)]
        public class Builder : Java.Lang.Object
        {
            readonly Notification.Builder mBuilder;

            public Builder(Context context, string channelId) { mBuilder = new Notification.Builder(context, channelId); }

            public Builder SetContentTitle(string title) { mBuilder.SetContentTitle(title); return this; }
            public Builder SetContentText(string text) { mBuilder.SetContentText(text); return this; }
            public Builder SetSmallIcon(int icon) { mBuilder.SetSmallIcon(icon); return this; }
            public Builder SetLargeIcon(Bitmap icon) { mBuilder.SetLargeIcon(icon); return this; }
            public Builder SetContentIntent(PendingIntent intent) { mBuilder.SetContentIntent(intent); return this; }
            public Builder SetAutoCancel(bool autoCancel) { mBuilder.SetAutoCancel(autoCancel); return this; }
            public Builder SetDefaults(int defaults) { mBuilder.SetDefaults(defaults); return this; }
            public Builder SetPriority(int priority) { mBuilder.SetPriority(priority); return this; }
            public Builder SetCategory(string category) { mBuilder.SetCategory(category); return this; }

            public Notification Build() => mBuilder.Build();
        }
    }

    /// <summary>A stack of intents started together as a new task (the last one on top).</summary>
    [Register("android/support/v4/app/TaskStackBuilder", DoNotGenerateAcw = true)]
    public sealed class TaskStackBuilder : Java.Lang.Object
    {
        readonly List<Intent> mIntents = new List<Intent>();
        readonly Context mSourceContext;

        TaskStackBuilder(Context context) { mSourceContext = context; }

        public static TaskStackBuilder Create(Context context) => new TaskStackBuilder(context);

        public TaskStackBuilder AddNextIntent(Intent nextIntent)
        {
            mIntents.Add(nextIntent);
            return this;
        }

        /// <summary>Android marks the first intent NEW_TASK | CLEAR_TASK | TASK_ON_HOME: the stack replaces the task.</summary>
        public PendingIntent GetPendingIntent(int requestCode, int flags)
        {
            if (mIntents.Count == 0)
                throw new Java.Lang.IllegalStateException("No intents added to TaskStackBuilder; cannot getPendingIntent");
            var intents = mIntents.Select(i => new Intent(i)).ToArray();
            intents[0].AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask | ActivityFlags.TaskOnHome);
            return PendingIntent.GetActivities(mSourceContext, requestCode, intents, (PendingIntentFlags)flags);
        }
    }
}
