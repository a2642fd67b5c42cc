// Stand-in for Android's Android.Content.PM (Mono.Android): package facts from the manifest, activity resolution,
// permission results and the screen/config enums the attributes use.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Runtime;

namespace Android.Content.PM
{
    /// <summary>
    /// Imitates Android's package manager classes for one app: package, application and activity
    /// facts come from the manifest data held by ActivityThread, and device features come from the
    /// static Features set rather than from hardware.
    /// </summary>
    public enum Permission { Granted = 0, Denied = -1 }

    [Flags]
    public enum ConfigChanges
    {
        Mcc = 1, Mnc = 2, Locale = 4, Touchscreen = 8, Keyboard = 16, KeyboardHidden = 32, Navigation = 64,
        Orientation = 128, ScreenLayout = 256, UiMode = 512, ScreenSize = 1024, SmallestScreenSize = 2048,
        Density = 4096, LayoutDirection = 8192, ColorMode = 16384, FontScale = 1073741824,
    }

    public enum ScreenOrientation
    {
        Unspecified = -1, Landscape = 0, Portrait = 1, User = 2, Behind = 3, Sensor = 4, Nosensor = 5,
        SensorLandscape = 6, SensorPortrait = 7, ReverseLandscape = 8, ReversePortrait = 9, FullSensor = 10,
        UserLandscape = 11, UserPortrait = 12, FullUser = 13, Locked = 14,
    }

    public enum LaunchMode { Multiple = 0, SingleTop = 1, SingleTask = 2, SingleInstance = 3 }

    [Flags]
    public enum PackageInfoFlags
    {
        Activities = 1, Receivers = 2, Services = 4, Providers = 8, Instrumentation = 16, IntentFilters = 32,
        Signatures = 64, ResolvedFilter = 64, MetaData = 128, Gids = 256, DisabledComponents = 512,
        SharedLibraryFiles = 1024, UriPermissionPatterns = 2048, Permissions = 4096, Configurations = 16384,
        MatchDefaultOnly = 65536,
    }

    public class PackageItemInfo : Java.Lang.Object
    {
        public string Name { get; set; }
        public string PackageName { get; set; }
        public int Icon { get; set; }
        public int LabelRes { get; set; }
        public string NonLocalizedLabel { get; set; }
        public Android.OS.Bundle MetaData { get; set; }
        public Java.Lang.ICharSequence LoadLabelFormatted(PackageManager pm) => new Java.Lang.String(NonLocalizedLabel ?? Name);
        /// <summary>
        /// Ignores the package manager and LabelRes, and returns NonLocalizedLabel or else Name;
        /// Android also loads the label resource.
        /// </summary>
        public string LoadLabel(PackageManager pm) => NonLocalizedLabel ?? Name;
    }

    public class ComponentInfo : PackageItemInfo
    {
        public ApplicationInfo ApplicationInfo { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Exported { get; set; }
        public string ProcessName { get; set; }
    }

    public class ApplicationInfo : PackageItemInfo
    {
        public string ClassName { get; set; }
        public string DataDir { get; set; }
        public string SourceDir { get; set; }
        public string ProcessName { get; set; }
        public int TargetSdkVersion { get; set; } = 28;
        public int Theme { get; set; }
        public int Uid { get; set; } = 10000;
        public bool Enabled { get; set; } = true;
    }

    public class ActivityInfo : ComponentInfo
    {
        public ConfigChanges ConfigChanges { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; } = ScreenOrientation.Unspecified;
        public string TargetActivity { get; set; }
        public string TaskAffinity { get; set; }
        public int Theme { get; set; }
        public string ThemeName { get; set; }
        public bool NoHistory { get; set; }
        public bool ExcludeFromRecents { get; set; }
        public Android.Views.SoftInput SoftInputMode { get; set; }
        /// <summary>The C# class this entry resolves to.</summary>
        public Type Type { get; set; }
    }

    public class ServiceInfo : ComponentInfo
    {
        public string Permission { get; set; }
        public Type Type { get; set; }
    }

    public class ResolveInfo : Java.Lang.Object
    {
        public ActivityInfo ActivityInfo { get; set; }
        public ServiceInfo ServiceInfo { get; set; }
        public ActivityInfo ReceiverInfo { get; set; }
        public IntentFilter Filter { get; set; }
        public bool IsDefault { get; set; }
        public int Priority { get; set; }
        public string LoadLabel(PackageManager pm) => ActivityInfo?.LoadLabel(pm) ?? ServiceInfo?.LoadLabel(pm);
    }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
        public string VersionName { get; set; }
        public int VersionCode { get; set; }
        /// <summary>
        /// Always equals VersionCode; Android also puts the major version code into the upper 32
        /// bits.
        /// </summary>
        public long LongVersionCode => VersionCode;
        public long FirstInstallTime { get; set; }
        public long LastUpdateTime { get; set; }
        public ApplicationInfo ApplicationInfo { get; set; }
        public ActivityInfo[] Activities { get; set; }
        public ServiceInfo[] Services { get; set; }
        public string[] RequestedPermissions { get; set; }
    }

    public class PackageManager : Java.Lang.Object
    {
        public const string FeatureCamera = "android.hardware.camera";
        public const string FeatureCameraAny = "android.hardware.camera.any";
        public const string FeatureCameraFront = "android.hardware.camera.front";
        public const string FeatureCameraAutofocus = "android.hardware.camera.autofocus";
        public const string FeatureCameraFlash = "android.hardware.camera.flash";
        public const string FeatureFingerprint = "android.hardware.fingerprint";
        public const string FeatureLocation = "android.hardware.location";
        public const string FeatureLocationGps = "android.hardware.location.gps";
        public const string FeatureTelephony = "android.hardware.telephony";
        public const string FeatureUsbHost = "android.hardware.usb.host";
        public const string FeatureWifi = "android.hardware.wifi";

        public static PackageManager Instance { get; } = new PackageManager();

        /// <summary>Features the device reports (the device may change the set).</summary>
        public static HashSet<string> Features { get; } = new HashSet<string>
        {
            FeatureCamera, FeatureCameraAny, FeatureCameraAutofocus, FeatureCameraFront, FeatureLocation, FeatureLocationGps,
            FeatureTelephony, FeatureUsbHost, FeatureWifi,
        };

        protected PackageManager() { }

        /// <summary>
        /// Only the app's own package is known here: any other name throws NameNotFoundException,
        /// even where Android has that package installed. The flags are ignored, so Activities is
        /// always filled and Services never is.
        /// </summary>
        public virtual PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            if (packageName != ActivityThread.PackageName)
                throw new NameNotFoundException(packageName);
            return new PackageInfo
            {
                PackageName = packageName,
                VersionName = ActivityThread.VersionName,
                VersionCode = ActivityThread.VersionCode,
                ApplicationInfo = ActivityThread.ApplicationInfo,
                Activities = ActivityThread.ManifestActivities.ToArray(),
                RequestedPermissions = ActivityThread.RequestedPermissions.ToArray(),
                FirstInstallTime = ActivityThread.InstallTime,
                LastUpdateTime = ActivityThread.InstallTime,
            };
        }

        public virtual PackageInfo GetPackageInfo(string packageName, int flags) => GetPackageInfo(packageName, (PackageInfoFlags)flags);

        public virtual ApplicationInfo GetApplicationInfo(string packageName, PackageInfoFlags flags)
        {
            if (packageName != ActivityThread.PackageName)
                throw new NameNotFoundException(packageName);
            return ActivityThread.ApplicationInfo;
        }

        public virtual ActivityInfo GetActivityInfo(ComponentName component, PackageInfoFlags flags)
            => ActivityThread.FindActivityInfo(component) ?? throw new NameNotFoundException(component?.FlattenToString());

        public virtual IList<ResolveInfo> QueryIntentActivities(Intent intent, PackageInfoFlags flags)
            => ActivityThread.QueryIntentActivities(intent).Select(a => new ResolveInfo { ActivityInfo = a, IsDefault = true }).ToList();

        public virtual IList<ResolveInfo> QueryIntentActivities(Intent intent, int flags) => QueryIntentActivities(intent, (PackageInfoFlags)flags);

        public virtual IList<ResolveInfo> QueryIntentServices(Intent intent, PackageInfoFlags flags)
            => ActivityThread.QueryIntentServices(intent).Select(s => new ResolveInfo { ServiceInfo = s }).ToList();

        /// <summary>
        /// Returns the first match; Android can instead return a chooser entry when several
        /// activities match equally.
        /// </summary>
        public virtual ResolveInfo ResolveActivity(Intent intent, PackageInfoFlags flags)
            => QueryIntentActivities(intent, flags).FirstOrDefault();

        public virtual ResolveInfo ResolveActivity(Intent intent, int flags) => ResolveActivity(intent, (PackageInfoFlags)flags);

        public virtual Intent GetLaunchIntentForPackage(string packageName)
        {
            if (packageName != ActivityThread.PackageName || ActivityThread.LauncherActivity == null)
                return null;
            var i = new Intent(Intent.ActionMain);
            i.AddCategory(Intent.CategoryLauncher);
            i.SetClassName(packageName, ActivityThread.LauncherActivity.Name);
            return i;
        }

        public virtual bool HasSystemFeature(string name) => Features.Contains(name);

        /// <summary>
        /// The package name is ignored, and only the app's own permission state is consulted.
        /// </summary>
        public virtual Permission CheckPermission(string permName, string pkgName) => ActivityThread.CheckPermission(permName);

        /// <summary>
        /// Null for every package, including the app's own.
        /// </summary>
        public virtual string GetInstallerPackageName(string packageName) => null;

        public class NameNotFoundException : Android.Util.AndroidException
        {
            public NameNotFoundException() { }
            public NameNotFoundException(string name) : base(name) { }
            protected NameNotFoundException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        }
    }
}
