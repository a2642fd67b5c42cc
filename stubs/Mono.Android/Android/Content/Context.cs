// Stand-in for Android's Android.Content.Context and ContextWrapper (Mono.Android). Context carries the real work
// (folders under ActivityThread.DataDir, preferences, resources, services, broadcasts, activities) so every
// component behaves the same; ContextWrapper forwards to its base context where one was attached.
using System;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
    [Flags]
    public enum FileCreationMode
    {
        Private = 0,
        WorldReadable = 1,
        WorldWriteable = 2,
        MultiProcess = 4,
        EnableWriteAheadLogging = 8,
        Append = 0x8000,
    }

    [Flags]
    public enum Bind
    {
        AutoCreate = 1,
        DebugUnbind = 2,
        NotForeground = 4,
    }

    [Register("android/content/Context", DoNotGenerateAcw = true)]
    public abstract class Context : Java.Lang.Object
    {
        public const string AccessibilityService = "accessibility";
        public const string AccountService = "account";
        public const string ActivityService = "activity";
        public const string AlarmService = "alarm";
        public const string AudioService = "audio";
        public const string BluetoothService = "bluetooth";
        public const string CameraService = "camera";
        public const string ClipboardService = "clipboard";
        public const string ConnectivityService = "connectivity";
        public const string DownloadService = "download";
        public const string FingerprintService = "fingerprint";
        public const string InputMethodService = "input_method";
        public const string KeyguardService = "keyguard";
        public const string LayoutInflaterService = "layout_inflater";
        public const string LocationService = "location";
        public const string NotificationService = "notification";
        public const string PowerService = "power";
        public const string SearchService = "search";
        public const string SensorService = "sensor";
        public const string StorageService = "storage";
        public const string TelephonyService = "phone";
        public const string UsbService = "usb";
        public const string VibratorService = "vibrator";
        public const string WifiService = "wifi";
        public const string WindowService = "window";

        protected Context() { }
        protected Context(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        // ---- identity ----
        public virtual Context ApplicationContext => (Context)ActivityThread.Application ?? this;
        public virtual ApplicationInfo ApplicationInfo => ActivityThread.ApplicationInfo;
        public virtual string PackageName => ActivityThread.PackageName;
        public virtual string PackageCodePath => ActivityThread.ManifestPath;
        public virtual PackageManager PackageManager => PackageManager.Instance;
        public virtual ContentResolver ContentResolver => ContentResolver.Instance;
        public virtual Looper MainLooper => Looper.MainLooper;
        public virtual Resources Resources => Resources.Instance;
        public virtual AssetManager Assets => Resources.Assets;
        public virtual Resources.Theme Theme => Resources.AppTheme;
        /// <summary>
        /// Only the id is stored; Theme still returns Resources.AppTheme, whereas Android applies
        /// the new theme to this context.
        /// </summary>
        public virtual void SetTheme(int resid) { ThemeResId = resid; }
        public int ThemeResId { get; protected set; }

        // ---- folders (all under the device's data folder) ----
        static Java.IO.File Dir(params string[] parts)
        {
            var path = Path.Combine(ActivityThread.DataDir ?? Path.GetTempPath(), Path.Combine(parts));
            Directory.CreateDirectory(path);
            return new Java.IO.File(path);
        }
        public virtual Java.IO.File DataDir => Dir();
        public virtual Java.IO.File FilesDir => Dir("files");
        public virtual Java.IO.File CacheDir => Dir("cache");
        public virtual Java.IO.File CodeCacheDir => Dir("code_cache");
        public virtual Java.IO.File NoBackupFilesDir => Dir("no_backup");
        public virtual Java.IO.File ExternalCacheDir => Dir("external", "cache");
        public virtual Java.IO.File ObbDir => Dir("external", "obb");
        public virtual Java.IO.File GetExternalFilesDir(string type) => type == null ? Dir("external", "files") : Dir("external", "files", type);
        public virtual Java.IO.File GetDir(string name, FileCreationMode mode) => Dir("app_" + name);
        public virtual Java.IO.File GetDatabasePath(string name) => new Java.IO.File(Path.Combine(Dir("databases").AbsolutePath, name));
        public virtual Java.IO.File GetFileStreamPath(string name) => new Java.IO.File(Path.Combine(FilesDir.AbsolutePath, name));

        public virtual Stream OpenFileInput(string name)
        {
            var p = Path.Combine(FilesDir.AbsolutePath, CheckName(name));
            if (!File.Exists(p))
                throw new Java.IO.FileNotFoundException(p + ": open failed: ENOENT (No such file or directory)");
            return new FileStream(p, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
        }

        public virtual Stream OpenFileOutput(string name, FileCreationMode mode)
        {
            var p = Path.Combine(FilesDir.AbsolutePath, CheckName(name));
            return new FileStream(p, (mode & FileCreationMode.Append) != 0 ? FileMode.Append : FileMode.Create, FileAccess.Write, FileShare.Read);
        }

        public virtual bool DeleteFile(string name)
        {
            var p = Path.Combine(FilesDir.AbsolutePath, CheckName(name));
            if (!File.Exists(p)) return false;
            File.Delete(p);
            return true;
        }

        public virtual string[] FileList()
        {
            var d = FilesDir.AbsolutePath;
            return Directory.GetFileSystemEntries(d).Select(Path.GetFileName).ToArray();
        }

        static string CheckName(string name)
        {
            if (name == null || name.Contains('/'))
                throw new Java.Lang.IllegalArgumentException("File " + name + " contains a path separator");
            return name;
        }

        // ---- preferences ----
        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => SharedPreferences.Get(name);

        // ---- resources ----
        public string GetString(int resId) => Resources.GetString(resId);
        public string GetString(int resId, params Java.Lang.Object[] formatArgs) => Resources.GetString(resId, formatArgs);
        public string GetText(int resId) => Resources.GetText(resId);
        public Java.Lang.ICharSequence GetTextFormatted(int resId) => Resources.GetTextFormatted(resId);
        public Android.Graphics.Color GetColor(int id) => Resources.GetColor(id);
        public Android.Graphics.Drawables.Drawable GetDrawable(int id) => Resources.GetDrawable(id);
        /// <summary>
        /// Every overload here ignores the theme, defStyleAttr, defStyleRes and resid, and reads
        /// only the given attribute set; Android resolves unset attributes through the theme and
        /// the default styles.
        /// </summary>
        public virtual TypedArray ObtainStyledAttributes(int[] attrs) => new TypedArray(null, attrs);
        public TypedArray ObtainStyledAttributes(Android.Util.IAttributeSet set, int[] attrs) => new TypedArray(set, attrs);
        public virtual TypedArray ObtainStyledAttributes(Android.Util.IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes) => new TypedArray(set, attrs);
        public virtual TypedArray ObtainStyledAttributes(int resid, int[] attrs) => new TypedArray(null, attrs);

        // ---- system services ----
        public virtual Java.Lang.Object GetSystemService(string name) => ActivityThread.GetSystemService(this, name);
        public Java.Lang.Object GetSystemService(Java.Lang.Class serviceClass)
        {
            var n = GetSystemServiceName(serviceClass);
            return n == null ? null : GetSystemService(n);
        }
        public virtual string GetSystemServiceName(Java.Lang.Class serviceClass) => ActivityThread.GetSystemServiceName(serviceClass?.Type);

        // ---- components ----
        public virtual void StartActivity(Intent intent) => ActivityThread.StartActivity(this, intent, -1, null);
        public virtual void StartActivity(Intent intent, Bundle options) => ActivityThread.StartActivity(this, intent, -1, options);
        public void StartActivity(Type type) => StartActivity(new Intent(this, type));
        public virtual void StartActivities(Intent[] intents) { foreach (var i in intents) StartActivity(i); }

        public virtual ComponentName StartService(Intent service) => ActivityThread.StartService(this, service);
        /// <summary>
        /// Runs exactly like StartService; Android also expects the service to call StartForeground
        /// within a short time, or it stops the app.
        /// </summary>
        public virtual ComponentName StartForegroundService(Intent service) => ActivityThread.StartService(this, service);
        public virtual bool StopService(Intent name) => ActivityThread.StopService(name);
        /// <summary>
        /// The Bind flags, such as AutoCreate, are ignored here; Android honours them.
        /// </summary>
        public virtual bool BindService(Intent service, IServiceConnection conn, Bind flags) => ActivityThread.BindService(this, service, conn);
        public virtual void UnbindService(IServiceConnection conn) => ActivityThread.UnbindService(conn);

        public virtual void SendBroadcast(Intent intent) => ActivityThread.SendBroadcast(this, intent);
        /// <summary>
        /// receiverPermission is ignored, so every matching receiver gets the broadcast; Android
        /// delivers only to receivers that hold the permission.
        /// </summary>
        public virtual void SendBroadcast(Intent intent, string receiverPermission) => ActivityThread.SendBroadcast(this, intent);
        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter) => ActivityThread.RegisterReceiver(this, receiver, filter);
        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter, ActivityFlags flags) => ActivityThread.RegisterReceiver(this, receiver, filter);
        public virtual void UnregisterReceiver(BroadcastReceiver receiver) => ActivityThread.UnregisterReceiver(receiver);

        // ---- permissions ----
        public virtual Permission CheckSelfPermission(string permission) => ActivityThread.CheckPermission(permission);
        public virtual Permission CheckCallingOrSelfPermission(string permission) => ActivityThread.CheckPermission(permission);
        /// <summary>
        /// pid and uid are ignored; the answer is the app's own permission state, whereas Android
        /// checks the given process.
        /// </summary>
        public virtual Permission CheckPermission(string permission, int pid, int uid) => ActivityThread.CheckPermission(permission);
        /// <summary>
        /// Grant and revoke do nothing in this stub; Android records the Uri grant for the other
        /// package.
        /// </summary>
        public virtual void GrantUriPermission(string toPackage, Android.Net.Uri uri, ActivityFlags modeFlags) { }
        public virtual void RevokeUriPermission(Android.Net.Uri uri, ActivityFlags modeFlags) { }
    }

    [Register("android/content/ContextWrapper", DoNotGenerateAcw = true)]
    public class ContextWrapper : Context
    {
        Context mBase;

        public ContextWrapper(Context @base) { mBase = @base; }
        protected ContextWrapper() { }
        protected ContextWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual Context BaseContext => mBase;

        protected virtual void AttachBaseContext(Context @base)
        {
            // Setting the same base context again is allowed here; Android's ContextWrapper throws
            // IllegalStateException whenever a base is already set.
            if (mBase != null && @base != mBase)
                throw new Java.Lang.IllegalStateException("Base context already set");
            mBase = @base;
        }

        /// <summary>Used by the host to attach the base context without the app's override.</summary>
        internal void AttachBaseContextInternal(Context @base) => AttachBaseContext(@base);

        /// <summary>
        /// Only GetSystemService is forwarded to the base context; all other members run Context's
        /// shared code, whereas Android's ContextWrapper forwards every call to its base.
        /// </summary>
        public override Java.Lang.Object GetSystemService(string name)
            => mBase != null && !(mBase is ContextWrapper) ? mBase.GetSystemService(name) : base.GetSystemService(name);
    }

    /// <summary>The context the host hands to components as their base (the one ContextImpl would be).</summary>
    public sealed class ContextImpl : Context
    {
        internal ContextImpl() { }
    }

    public interface IServiceConnection : IJavaObject
    {
        void OnServiceConnected(ComponentName name, IBinder service);
        void OnServiceDisconnected(ComponentName name);
    }

    public interface IComponentCallbacks : IJavaObject
    {
        void OnConfigurationChanged(Configuration newConfig);
        void OnLowMemory();
    }

    public interface IComponentCallbacks2 : IComponentCallbacks
    {
        void OnTrimMemory(TrimMemory level);
    }

    public enum TrimMemory
    {
        Complete = 80, Moderate = 60, Background = 40, UiHidden = 20, RunningCritical = 15, RunningLow = 10, RunningModerate = 5,
    }
}
