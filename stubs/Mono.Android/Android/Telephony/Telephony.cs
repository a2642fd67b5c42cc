// Stand-in for Android's Android.Telephony.TelephonyManager (Mono.Android): the device's phone facts. The identifiers
// need READ_PHONE_STATE like on Android (a SecurityException otherwise); the device may set the values.
using System;
using Android.App;
using Android.Content.PM;
using Android.Runtime;

namespace Android.Telephony
{
    public enum PhoneType { None = 0, Gsm = 1, Cdma = 2, Sip = 3 }
    public enum SimState { Unknown = 0, Absent = 1, PinRequired = 2, PukRequired = 3, NetworkLocked = 4, Ready = 5 }
    public enum NetworkType { Unknown = 0, Gprs = 1, Edge = 2, Umts = 3, Hsdpa = 8, Hspa = 10, Lte = 13, Hspap = 15 }

    [Register("android/telephony/TelephonyManager", DoNotGenerateAcw = true)]
    public class TelephonyManager : Java.Lang.Object
    {
        public static string DeviceImei { get; set; } = "356938035643809";
        public static string DevicePhoneNumber { get; set; } = "+351910000000";
        public static string DeviceSimSerial { get; set; } = "8935101234567890123";
        public static string DeviceSubscriberId { get; set; } = "268010123456789";
        public static string DeviceOperatorName { get; set; } = "PrideFen Mobile";
        public static string DeviceCountryIso { get; set; } = "pt";
        public static NetworkType DeviceNetworkType { get; set; } = NetworkType.Lte;

        internal TelephonyManager() { }

        static string Protected(string value)
        {
            if (ActivityThread.CheckPermission(Android.Manifest.Permission.ReadPhoneState) != Permission.Granted)
                throw new Java.Lang.SecurityException("getDeviceId: The user " + 10000 + " does not meet the requirements to access device identifiers.");
            return value;
        }

        [Obsolete("deprecated")]
        public string DeviceId => Protected(DeviceImei);
        public string Imei => Protected(DeviceImei);
        public string Line1Number => Protected(DevicePhoneNumber);
        public string SimSerialNumber => Protected(DeviceSimSerial);
        public string SubscriberId => Protected(DeviceSubscriberId);
        public string NetworkOperatorName => DeviceOperatorName;
        /// <summary>
        /// Fixed whatever DeviceOperatorName or DeviceCountryIso are set to. Below, the phone type
        /// is always Gsm, the SIM always Ready and roaming always off, where Android reads these
        /// from the SIM and the network.
        /// </summary>
        public string NetworkOperator => "26801";
        public string SimOperatorName => DeviceOperatorName;
        public string NetworkCountryIso => DeviceCountryIso;
        public string SimCountryIso => DeviceCountryIso;
        public NetworkType NetworkType => DeviceNetworkType;
        public PhoneType PhoneType => PhoneType.Gsm;
        public SimState SimState => SimState.Ready;
        public bool IsNetworkRoaming => false;
    }
}
