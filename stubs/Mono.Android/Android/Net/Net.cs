// Stand-in for Android's Android.Net (Mono.Android): Uri (parsed like android.net.Uri), ConnectivityManager/NetworkInfo
// and, in Android.Net.Wifi, WifiManager/WifiInfo. The network facts are the device's (settable by the device).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Runtime;

namespace Android.Net
{
    [Register("android/net/Uri", DoNotGenerateAcw = true)]
    public class Uri : Java.Lang.Object, IParcelable, Java.Lang.IComparable
    {
        readonly string mUri;
        string mScheme, mAuthority, mPath, mQuery, mFragment, mSsp;
        bool mParsed;

        public static readonly Uri Empty = new Uri("");

        protected Uri(string uriString) { mUri = uriString ?? throw new Java.Lang.NullPointerException("uriString"); }
        protected Uri(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { mUri = ""; }

        public static Uri Parse(string uriString) => new Uri(uriString);
        public static Uri FromFile(Java.IO.File file)
        {
            if (file == null) throw new Java.Lang.NullPointerException("file");
            return new Uri("file://" + Encode(file.AbsolutePath, "/"));
        }
        public static Uri FromParts(string scheme, string ssp, string fragment)
            => new Uri(scheme + ":" + Encode(ssp, "/:@") + (fragment == null ? "" : "#" + Encode(fragment)));
        public static Uri WithAppendedPath(Uri baseUri, string pathSegment)
            => baseUri.BuildUpon().AppendEncodedPath(pathSegment).Build();

        void EnsureParsed()
        {
            if (mParsed) return;
            mParsed = true;
            var s = mUri;
            int hash = s.IndexOf('#');
            if (hash >= 0) { mFragment = s.Substring(hash + 1); s = s.Substring(0, hash); }
            int colon = s.IndexOf(':');
            int slash = s.IndexOf('/');
            if (colon > 0 && (slash < 0 || colon < slash)) { mScheme = s.Substring(0, colon); s = s.Substring(colon + 1); }
            mSsp = s;
            if (mScheme != null && !s.StartsWith("/") && !s.StartsWith("?"))
                return; // opaque ("mailto:x", "tel:123")
            if (s.StartsWith("//"))
            {
                s = s.Substring(2);
                int end = s.IndexOfAny(new[] { '/', '?' });
                mAuthority = end < 0 ? s : s.Substring(0, end);
                s = end < 0 ? "" : s.Substring(end);
            }
            int q = s.IndexOf('?');
            if (q >= 0) { mQuery = s.Substring(q + 1); s = s.Substring(0, q); }
            mPath = s;
        }

        public string Scheme { get { EnsureParsed(); return mScheme; } }
        public bool IsHierarchical { get { EnsureParsed(); return mPath != null; } }
        public bool IsOpaque => !IsHierarchical;
        public bool IsAbsolute => Scheme != null;
        public bool IsRelative => Scheme == null;
        public string SchemeSpecificPart { get { EnsureParsed(); return Decode(mSsp); } }
        public string EncodedSchemeSpecificPart { get { EnsureParsed(); return mSsp; } }
        public string Authority { get { EnsureParsed(); return Decode(mAuthority); } }
        public string EncodedAuthority { get { EnsureParsed(); return mAuthority; } }
        public string Host
        {
            get
            {
                var a = Authority;
                if (a == null) return null;
                var at = a.LastIndexOf('@');
                if (at >= 0) a = a.Substring(at + 1);
                var c = a.LastIndexOf(':');
                return c >= 0 ? a.Substring(0, c) : a;
            }
        }
        public int Port
        {
            get
            {
                var a = Authority;
                var c = a?.LastIndexOf(':') ?? -1;
                return c >= 0 && int.TryParse(a.Substring(c + 1), out var p) ? p : -1;
            }
        }
        public string Path { get { EnsureParsed(); return Decode(mPath); } }
        public string EncodedPath { get { EnsureParsed(); return mPath; } }
        public string Query { get { EnsureParsed(); return Decode(mQuery); } }
        public string EncodedQuery { get { EnsureParsed(); return mQuery; } }
        public string Fragment { get { EnsureParsed(); return Decode(mFragment); } }
        public string EncodedFragment { get { EnsureParsed(); return mFragment; } }
        public IList<string> PathSegments
        {
            get
            {
                EnsureParsed();
                return (mPath ?? "").Split('/').Where(p => p.Length > 0).Select(Decode).ToList();
            }
        }
        public string LastPathSegment => PathSegments.LastOrDefault();

        /// <summary>
        /// On an opaque URI such as "mailto:x" this returns null, and a null key also gives null,
        /// unlike Android, which throws UnsupportedOperationException and NullPointerException.
        /// </summary>
        public string GetQueryParameter(string key)
        {
            EnsureParsed();
            if (mQuery == null) return null;
            foreach (var part in mQuery.Split('&'))
            {
                var eq = part.IndexOf('=');
                var k = Decode(eq < 0 ? part : part.Substring(0, eq));
                if (k == key) return eq < 0 ? "" : Decode(part.Substring(eq + 1).Replace('+', ' '));
            }
            return null;
        }

        /// <summary>
        /// An opaque URI gives an empty list here, where Android throws
        /// UnsupportedOperationException.
        /// </summary>
        public ICollection<string> QueryParameterNames
        {
            get
            {
                EnsureParsed();
                if (mQuery == null) return new List<string>();
                return mQuery.Split('&').Select(p => Decode(p.Split('=')[0])).Distinct().ToList();
            }
        }

        public Builder BuildUpon()
        {
            EnsureParsed();
            return new Builder().Scheme(mScheme).EncodedAuthority(mAuthority).EncodedPath(mPath).EncodedQuery(mQuery).EncodedFragment(mFragment);
        }

        public Uri NormalizeScheme() => mUri.Length > 0 && Scheme != null && Scheme != Scheme.ToLowerInvariant() ? new Uri(Scheme.ToLowerInvariant() + mUri.Substring(Scheme.Length)) : this;

        public static string Encode(string s) => Encode(s, null);
        public static string Encode(string s, string allow)
        {
            if (s == null) return null;
            var sb = new System.Text.StringBuilder();
            foreach (var b in System.Text.Encoding.UTF8.GetBytes(s))
            {
                var c = (char)b;
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || "_-!.~'()*".IndexOf(c) >= 0 || (allow != null && allow.IndexOf(c) >= 0))
                    sb.Append(c);
                else
                    sb.Append('%').Append(b.ToString("X2"));
            }
            return sb.ToString();
        }

        public static string Decode(string s) => s == null ? null : System.Uri.UnescapeDataString(s);

        public int CompareTo(Java.Lang.Object another) => string.CompareOrdinal(ToString(), another?.ToString());
        public override string ToString() => mUri;
        public override bool Equals(object obj) => obj is Uri u && u.mUri == mUri;
        public override int GetHashCode() => mUri.GetHashCode();

        [Register("android/net/Uri$Builder", DoNotGenerateAcw = true)]
        public sealed class Builder : Java.Lang.Object
        {
            string mScheme, mAuthority, mPath, mQuery, mFragment;
            public Builder() { }
            public Builder Scheme(string scheme) { mScheme = scheme; return this; }
            public Builder Authority(string authority) { mAuthority = Encode(authority, "@:"); return this; }
            public Builder EncodedAuthority(string authority) { mAuthority = authority; return this; }
            public Builder Path(string path) { mPath = Encode(path, "/"); return this; }
            public Builder EncodedPath(string path) { mPath = path; return this; }
            public Builder AppendPath(string segment) => AppendEncodedPath(Encode(segment));
            public Builder AppendEncodedPath(string segment)
            {
                if (string.IsNullOrEmpty(segment)) return this;
                mPath = string.IsNullOrEmpty(mPath) ? (mAuthority != null ? "/" : "") + segment.TrimStart('/') : mPath.TrimEnd('/') + "/" + segment.TrimStart('/');
                return this;
            }
            public Builder Query(string query) { mQuery = Encode(query, "=&"); return this; }
            public Builder EncodedQuery(string query) { mQuery = query; return this; }
            public Builder AppendQueryParameter(string key, string value)
            {
                var p = Encode(key) + "=" + Encode(value);
                mQuery = string.IsNullOrEmpty(mQuery) ? p : mQuery + "&" + p;
                return this;
            }
            public Builder ClearQuery() { mQuery = null; return this; }
            public Builder Fragment(string fragment) { mFragment = Encode(fragment); return this; }
            public Builder EncodedFragment(string fragment) { mFragment = fragment; return this; }
            public Uri Build()
            {
                var sb = new System.Text.StringBuilder();
                if (mScheme != null) sb.Append(mScheme).Append(':');
                if (mAuthority != null) sb.Append("//").Append(mAuthority);
                if (mPath != null) sb.Append(mPath);
                if (mQuery != null) sb.Append('?').Append(mQuery);
                if (mFragment != null) sb.Append('#').Append(mFragment);
                return new Uri(sb.ToString());
            }
            public override string ToString() => Build().ToString();
        }
    }

    public enum ConnectivityType { Mobile = 0, Wifi = 1, Wimax = 6, Ethernet = 9, Bluetooth = 7, None = -1 }

    [Register("android/net/NetworkInfo", DoNotGenerateAcw = true)]
    public class NetworkInfo : Java.Lang.Object, IParcelable
    {
        internal NetworkInfo(ConnectivityType type, bool connected) { Type = type; IsConnected = connected; }
        public ConnectivityType Type { get; }
        public string TypeName => Type == ConnectivityType.Wifi ? "WIFI" : Type == ConnectivityType.Mobile ? "MOBILE" : Type.ToString().ToUpperInvariant();
        /// <summary>
        /// Subtype stays 13 for every type, Wi-Fi included, where Android reports 0 for Wi-Fi.
        /// </summary>
        public int Subtype { get; internal set; } = 13; // LTE
        public string SubtypeName => Type == ConnectivityType.Mobile ? "LTE" : "";
        public bool IsConnected { get; }
        /// <summary>
        /// Neither a connecting state nor roaming exists here: these follow IsConnected or a fixed
        /// false.
        /// </summary>
        public bool IsConnectedOrConnecting => IsConnected;
        public bool IsAvailable => IsConnected;
        public bool IsRoaming => false;
    }

    [Register("android/net/ConnectivityManager", DoNotGenerateAcw = true)]
    public class ConnectivityManager : Java.Lang.Object
    {
        public const string ConnectivityAction = "android.net.conn.CONNECTIVITY_CHANGE";

        /// <summary>The device's network: None when offline (the device's `network on|off`).</summary>
        public static ConnectivityType CurrentNetwork { get; set; } = ConnectivityType.Wifi;

        internal ConnectivityManager() { }

        public NetworkInfo ActiveNetworkInfo => CurrentNetwork == ConnectivityType.None ? null : new NetworkInfo(CurrentNetwork, true);
        public NetworkInfo GetNetworkInfo(ConnectivityType networkType) => new NetworkInfo(networkType, networkType == CurrentNetwork);
        /// <summary>
        /// Only the Wi-Fi and mobile entries are listed, whatever type CurrentNetwork holds.
        /// </summary>
        public NetworkInfo[] GetAllNetworkInfo() => new[] { GetNetworkInfo(ConnectivityType.Wifi), GetNetworkInfo(ConnectivityType.Mobile) };
        public bool IsActiveNetworkMetered => CurrentNetwork == ConnectivityType.Mobile;
    }
}

namespace Android.Net.Wifi
{
    [Register("android/net/wifi/WifiInfo", DoNotGenerateAcw = true)]
    public class WifiInfo : Java.Lang.Object, IParcelable
    {
        internal WifiInfo() { }
        /// <summary>IPv4 address as Android gives it (little-endian int), 0 when not on Wi-Fi.</summary>
        public int IpAddress => Android.Net.ConnectivityManager.CurrentNetwork == Android.Net.ConnectivityType.Wifi ? WifiManager.DeviceIpAddress : 0;
        /// <summary>Android 6+ hides the MAC from apps and answers this constant.</summary>
        public string MacAddress => "02:00:00:00:00:00";
        public string SSID => Android.Net.ConnectivityManager.CurrentNetwork == Android.Net.ConnectivityType.Wifi ? "\"" + WifiManager.DeviceSsid + "\"" : "<unknown ssid>";
        /// <summary>
        /// BSSID, link speed, RSSI and network id are fixed here, where Android reports the current
        /// connection's values.
        /// </summary>
        public string BSSID => "02:00:00:00:00:00";
        public int LinkSpeed => 72;
        public int Rssi => -55;
        public int NetworkId => 1;
    }

    [Register("android/net/wifi/WifiManager", DoNotGenerateAcw = true)]
    public class WifiManager : Java.Lang.Object
    {
        /// <summary>The device's Wi-Fi address (192.168.1.100 as Android's little-endian int).</summary>
        public static int DeviceIpAddress { get; set; } = BitConverter.ToInt32(new byte[] { 192, 168, 1, 100 }, 0);
        public static string DeviceSsid { get; set; } = "PrideFenWiFi";

        internal WifiManager() { }
        public WifiInfo ConnectionInfo => new WifiInfo();
        /// <summary>
        /// Wi-Fi reads as enabled even when CurrentNetwork is None or Mobile, unlike Android, where
        /// this follows the Wi-Fi radio's state.
        /// </summary>
        public bool IsWifiEnabled => true;
        /// <summary>
        /// Scales 45 dB above -100 into numLevels steps rather than Android's numLevels - 1, so
        /// levels can differ: rssi -70 with 5 levels gives 30*5/45 = 3 here, while Android's
        /// 30*4/45 gives 2; -55 and above clamp to numLevels - 1 in both.
        /// </summary>
        public static int CalculateSignalLevel(int rssi, int numLevels) => Math.Max(0, Math.Min(numLevels - 1, (rssi + 100) * numLevels / 45));
    }
}
