// Stand-in for Android's Android.App.Application, Service, IntentService (Mono.Android) and
// Android.Content.BroadcastReceiver: the app-wide components the host creates from the manifest and intents.
using System;
using System.Collections.Generic;
using System.Threading;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
    /// <summary>
    /// Imitates Android's Application, Service, IntentService and BroadcastReceiver. Activity
    /// lifecycle callbacks registered on Application are copied under a lock and dispatched by
    /// activity state. Services stop through ActivityThread. IntentService drains queued intents on
    /// one background worker, which posts StopSelf for each start id.
    /// </summary>
    [Register("android/app/Application", DoNotGenerateAcw = true)]
    public class Application : ContextWrapper, IComponentCallbacks2
    {
        readonly List<IActivityLifecycleCallbacks> mCallbacks = new List<IActivityLifecycleCallbacks>();

        public Application() { }
        protected Application(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>The application context (Xamarin's Application.Context).</summary>
        public static Context Context => ActivityThread.Application;

        /// <summary>The main thread's SynchronizationContext (Xamarin's Application.SynchronizationContext).</summary>
        public static SynchronizationContext SynchronizationContext => Looper.MainLooper?.SynchronizationContext;

        public virtual void OnCreate() { }
        public virtual void OnTerminate() { }
        public virtual void OnConfigurationChanged(Configuration newConfig) { }
        public virtual void OnLowMemory() { }
        public virtual void OnTrimMemory([GeneratedEnum] TrimMemory level) { }

        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) { lock (mCallbacks) mCallbacks.Add(callback); }
        public void UnregisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) { lock (mCallbacks) mCallbacks.Remove(callback); }
        /// <summary>
        /// Component callbacks are dropped here, so they never receive configuration or memory
        /// events, whereas Android registers and calls them.
        /// </summary>
        public void RegisterComponentCallbacks(IComponentCallbacks callback) { }
        public void UnregisterComponentCallbacks(IComponentCallbacks callback) { }

        internal void DispatchActivity(Activity a, ActivityState state, Bundle b)
        {
            IActivityLifecycleCallbacks[] cbs;
            lock (mCallbacks) cbs = mCallbacks.ToArray();
            foreach (var c in cbs)
            {
                switch (state)
                {
                    case ActivityState.Created: c.OnActivityCreated(a, b); break;
                    case ActivityState.Started: c.OnActivityStarted(a); break;
                    case ActivityState.Resumed: c.OnActivityResumed(a); break;
                    case ActivityState.Paused: c.OnActivityPaused(a); break;
                    case ActivityState.Stopped: c.OnActivityStopped(a); break;
                    case ActivityState.Destroyed: c.OnActivityDestroyed(a); break;
                }
            }
        }

        public interface IActivityLifecycleCallbacks : IJavaObject
        {
            void OnActivityCreated(Activity activity, Bundle savedInstanceState);
            void OnActivityDestroyed(Activity activity);
            void OnActivityPaused(Activity activity);
            void OnActivityResumed(Activity activity);
            void OnActivitySaveInstanceState(Activity activity, Bundle outState);
            void OnActivityStarted(Activity activity);
            void OnActivityStopped(Activity activity);
        }
    }

    public enum StartCommandResult { StickyCompatibility = 0, Sticky = 1, NotSticky = 2, RedeliverIntent = 3 }

    [Flags]
    public enum StartCommandFlags { Redelivery = 1, Retry = 2 }

    [Register("android/app/Service", DoNotGenerateAcw = true)]
    public abstract class Service : ContextWrapper, IComponentCallbacks2
    {
        protected Service() { }
        protected Service(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Application Application => ActivityThread.Application;

        /// <summary>Whether the host has the service created and not destroyed.</summary>
        public bool IsRunning { get; internal set; }

        public virtual void OnCreate() { }

        [Obsolete("deprecated")]
        public virtual void OnStart(Intent intent, int startId) { }

        public virtual StartCommandResult OnStartCommand(Intent intent, [GeneratedEnum] StartCommandFlags flags, int startId)
        {
#pragma warning disable 618
            OnStart(intent, startId);
#pragma warning restore 618
            return StartCommandResult.Sticky;
        }

        public abstract IBinder OnBind(Intent intent);
        public virtual bool OnUnbind(Intent intent) => false;
        public virtual void OnRebind(Intent intent) { }
        public virtual void OnDestroy() { }
        public virtual void OnConfigurationChanged(Configuration newConfig) { }
        public virtual void OnLowMemory() { }
        public virtual void OnTrimMemory([GeneratedEnum] TrimMemory level) { }
        public virtual void OnTaskRemoved(Intent rootIntent) { }

        public void StopSelf() => ActivityThread.StopServiceInstance(this, -1);
        public void StopSelf(int startId) => ActivityThread.StopServiceInstance(this, startId);
        public bool StopSelfResult(int startId) => ActivityThread.StopServiceInstance(this, startId);
        /// <summary>
        /// Only records the service name, whereas Android moves the service to the foreground and
        /// shows the notification.
        /// </summary>
        public void StartForeground(int id, Notification notification) => ActivityThread.Record("foreground service " + GetType().Name);
        public void StopForeground(bool removeNotification) { }

        internal int LastStartId;
    }

    /// <summary>Runs OnHandleIntent for each start on one worker thread, in order, then stops itself.</summary>
    [Register("android/app/IntentService", DoNotGenerateAcw = true)]
    public abstract class IntentService : Service
    {
        readonly string mName;
        readonly Queue<(Intent intent, int startId)> mQueue = new Queue<(Intent, int)>();
        Thread mWorker;
        bool mRedelivery;

        protected IntentService() : this("IntentService") { }
        protected IntentService(string name) { mName = name; }
        protected IntentService(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { mName = "IntentService"; }

        public void SetIntentRedelivery(bool enabled) => mRedelivery = enabled;

        protected abstract void OnHandleIntent(Intent intent);

        public override IBinder OnBind(Intent intent) => null;

        [Obsolete("deprecated")]
        public override void OnStart(Intent intent, int startId)
        {
            lock (mQueue)
            {
                mQueue.Enqueue((intent, startId));
                if (mWorker != null)
                    return;
                mWorker = new Thread(Work) { IsBackground = true, Name = "IntentService[" + mName + "]" };
            }
            ActivityThread.BackgroundWorkStarted();
            mWorker.Start();
        }

        public override StartCommandResult OnStartCommand(Intent intent, [GeneratedEnum] StartCommandFlags flags, int startId)
        {
#pragma warning disable 618
            OnStart(intent, startId);
#pragma warning restore 618
            return mRedelivery ? StartCommandResult.RedeliverIntent : StartCommandResult.NotSticky;
        }

        void Work()
        {
            try
            {
                while (true)
                {
                    (Intent intent, int startId) item;
                    lock (mQueue)
                    {
                        if (mQueue.Count == 0)
                        {
                            mWorker = null;
                            return;
                        }
                        item = mQueue.Dequeue();
                    }
                    try { OnHandleIntent(item.intent); }
                    catch (Exception e) { ActivityThread.ReportUncaught(e); }
                    var id = item.startId;
                    ActivityThread.Post(() => StopSelf(id));
                }
            }
            finally
            {
                ActivityThread.BackgroundWorkFinished();
            }
        }
    }
}

namespace Android.Content
{
    [Register("android/content/BroadcastReceiver", DoNotGenerateAcw = true)]
    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        protected BroadcastReceiver() { }
        protected BroadcastReceiver(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public abstract void OnReceive(Context context, Intent intent);

        public int ResultCode { get; set; }
        public string ResultData { get; set; }
        /// <summary>
        /// Fixed at false, whereas Android reports true for a broadcast delivered in order.
        /// </summary>
        public bool IsOrderedBroadcast => false;
        public bool IsInitialStickyBroadcast { get; internal set; }
        /// <summary>
        /// The body is empty, whereas Android keeps an ordered broadcast from reaching later
        /// receivers.
        /// </summary>
        public void AbortBroadcast() { }
        public PendingResult GoAsync() => new PendingResult();

        public sealed class PendingResult : Java.Lang.Object
        {
            /// <summary>
            /// Does nothing, whereas in Android Finish tells the system that the asynchronous
            /// broadcast is done.
            /// </summary>
            public void Finish() { }
        }
    }
}
