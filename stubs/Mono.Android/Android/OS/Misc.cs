// Stand-in for Android's Android.OS.Build, Environment, IBinder/Binder
// (Mono.Android): fixed device facts and storage folders under the device's data folder.
using System;
using System.IO;
using Android.Runtime;

namespace Android.OS
{
    public enum BuildVersionCodes
    {
        Base = 1, Donut = 4, Eclair = 5, Froyo = 8, Gingerbread = 9, Honeycomb = 11, IceCreamSandwich = 14,
        JellyBean = 16, JellyBeanMr1 = 17, JellyBeanMr2 = 18, Kitkat = 19, KitkatWatch = 20, Lollipop = 21,
        LollipopMr1 = 22, M = 23, N = 24, NMr1 = 25, O = 26, OMr1 = 27, P = 28, Q = 29, R = 30, S = 31,
        CurDevelopment = 10000,
    }

    public static class Build
    {
        /// <summary>
        /// These are fixed values that anyone may set; on Android they are read-only facts reported
        /// by the device.
        /// </summary>
        public static string Manufacturer { get; set; } = "PrideFen";
        public static string Model { get; set; } = "Device Stand-in";
        public static string Brand { get; set; } = "pridefen";
        public static string Device { get; set; } = "standin";
        public static string Product { get; set; } = "standin";
        public static string Hardware { get; set; } = "standin";
        public static string Board { get; set; } = "standin";
        public static string Serial { get; set; } = "0123456789ABCDEF";
        public static string Id { get; set; } = "PF1A.000000.001";
        public static string Fingerprint => Brand + "/" + Product + "/" + Device + ":" + VERSION.Release + "/" + Id + "/1:user/release-keys";
        public static string GetSerial() => Serial;

        public static class VERSION
        {
            public static BuildVersionCodes SdkInt { get; set; } = BuildVersionCodes.P;
            public static string Release { get; set; } = "9";
            public static string Sdk => ((int)SdkInt).ToString();
            public static string Incremental { get; set; } = "1";
            public static string Codename { get; set; } = "REL";
        }

        public static class VERSION_CODES
        {
            public const int Lollipop = 21;
            public const int M = 23;
            public const int N = 24;
            public const int O = 26;
        }
    }

    /// <summary>External storage: DataDir/external, public folders below it.</summary>
    public static class Environment
    {
        public const string DirectoryAlarms = "Alarms";
        public const string DirectoryDcim = "DCIM";
        public const string DirectoryDocuments = "Documents";
        public const string DirectoryDownloads = "Download";
        public const string DirectoryMovies = "Movies";
        public const string DirectoryMusic = "Music";
        public const string DirectoryNotifications = "Notifications";
        public const string DirectoryPictures = "Pictures";
        public const string DirectoryPodcasts = "Podcasts";
        public const string DirectoryRingtones = "Ringtones";
        public const string MediaMounted = "mounted";
        public const string MediaUnmounted = "unmounted";

        static string Root
        {
            get
            {
                var p = Path.Combine(Android.App.ActivityThread.DataDir ?? Path.GetTempPath(), "external");
                Directory.CreateDirectory(p);
                return p;
            }
        }

        public static Java.IO.File ExternalStorageDirectory => new Java.IO.File(Root);
        public static Java.IO.File DataDirectory => new Java.IO.File(Android.App.ActivityThread.DataDir ?? Path.GetTempPath());
        public static Java.IO.File RootDirectory => new Java.IO.File("/system");
        public static Java.IO.File DownloadCacheDirectory => new Java.IO.File(Path.Combine(Root, "cache"));
        public static string ExternalStorageState => MediaMounted;
        public static bool IsExternalStorageEmulated => true;
        public static bool IsExternalStorageRemovable => false;

        public static Java.IO.File GetExternalStoragePublicDirectory(string type)
        {
            var p = type == null ? Root : Path.Combine(Root, type);
            // Creates the folder; Android's method only names it and leaves creating it to the
            // caller.
            Directory.CreateDirectory(p);
            return new Java.IO.File(p);
        }

        /// <summary>
        /// Always reports mounted, whatever the path; Android reports the real state of the volume.
        /// </summary>
        public static string GetExternalStorageState(Java.IO.File path) => MediaMounted;
    }

    public interface IBinder : IJavaObject
    {
        bool IsBinderAlive { get; }
        string InterfaceDescriptor { get; }
    }

    [Register("android/os/Binder", DoNotGenerateAcw = true)]
    public class Binder : Java.Lang.Object, IBinder
    {
        public Binder() { }
        protected Binder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public virtual bool IsBinderAlive => true;
        /// <summary>
        /// Gives the type name here; Android's Binder returns null unless a descriptor was
        /// attached.
        /// </summary>
        public virtual string InterfaceDescriptor => GetType().FullName;
    }
}
