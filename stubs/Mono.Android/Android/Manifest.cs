// Stand-in for Android's Android.Manifest (Mono.Android): the permission names, and which of them are "dangerous"
// (asked at run time) for the host's permission checks.
using System.Collections.Generic;

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
            public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
            public const string AccessNetworkState = "android.permission.ACCESS_NETWORK_STATE";
            public const string AccessWifiState = "android.permission.ACCESS_WIFI_STATE";
            public const string Bluetooth = "android.permission.BLUETOOTH";
            public const string CallPhone = "android.permission.CALL_PHONE";
            public const string Camera = "android.permission.CAMERA";
            public const string Internet = "android.permission.INTERNET";
            public const string ReadContacts = "android.permission.READ_CONTACTS";
            public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
            public const string ReadPhoneState = "android.permission.READ_PHONE_STATE";
            public const string RecordAudio = "android.permission.RECORD_AUDIO";
            public const string RequestInstallPackages = "android.permission.REQUEST_INSTALL_PACKAGES";
            public const string UseFingerprint = "android.permission.USE_FINGERPRINT";
            public const string Vibrate = "android.permission.VIBRATE";
            public const string WakeLock = "android.permission.WAKE_LOCK";
            public const string WriteContacts = "android.permission.WRITE_CONTACTS";
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";

            /// <summary>
            /// Dangerous permissions not listed here, such as ACCESS_BACKGROUND_LOCATION or
            /// POST_NOTIFICATIONS, give false from IsDangerous, though Android asks for them at run
            /// time.
            /// </summary>
            static readonly HashSet<string> sDangerous = new HashSet<string>
            {
                AccessCoarseLocation, AccessFineLocation, CallPhone, Camera, ReadContacts, WriteContacts,
                ReadExternalStorage, WriteExternalStorage, ReadPhoneState, RecordAudio,
                "android.permission.READ_CALENDAR", "android.permission.WRITE_CALENDAR", "android.permission.BODY_SENSORS",
                "android.permission.SEND_SMS", "android.permission.RECEIVE_SMS", "android.permission.READ_SMS",
                "android.permission.READ_CALL_LOG", "android.permission.WRITE_CALL_LOG", "android.permission.GET_ACCOUNTS",
            };

            /// <summary>True for the permissions Android asks the user for at run time.</summary>
            public static bool IsDangerous(string permission) => permission != null && sDangerous.Contains(permission);
        }
    }
}
