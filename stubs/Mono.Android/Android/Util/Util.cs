// Stand-in for Android's Android.Util (Mono.Android): Log (to stderr and ActivityThread's log), Base64, DisplayMetrics,
// TypedValue, IAttributeSet (the attributes of a layout element), AndroidException.
using System;
using System.Collections.Generic;
using System.Globalization;
using Android.Runtime;

namespace Android.Util
{
    public enum LogPriority { Verbose = 2, Debug = 3, Info = 4, Warn = 5, Error = 6, Assert = 7 }

    public static class Log
    {
        /// <summary>Lowest priority written to stderr (all are kept in ActivityThread.LogLines).</summary>
        public static LogPriority MinimumPriority { get; set; } = LogPriority.Warn;

        static int Write(LogPriority p, string tag, string msg)
        {
            var line = p.ToString()[0] + "/" + tag + ": " + msg;
            Android.App.ActivityThread.AddLogLine(line);
            if (p >= MinimumPriority)
                Console.Error.WriteLine(line);
            return line.Length;
        }

        static string Fmt(string format, object[] args) => args == null || args.Length == 0 ? format : string.Format(CultureInfo.InvariantCulture, format, args);

        public static int Verbose(string tag, string msg) => Write(LogPriority.Verbose, tag, msg);
        public static int Verbose(string tag, string format, params object[] args) => Write(LogPriority.Verbose, tag, Fmt(format, args));
        public static int Debug(string tag, string msg) => Write(LogPriority.Debug, tag, msg);
        public static int Debug(string tag, string format, params object[] args) => Write(LogPriority.Debug, tag, Fmt(format, args));
        public static int Info(string tag, string msg) => Write(LogPriority.Info, tag, msg);
        public static int Info(string tag, string format, params object[] args) => Write(LogPriority.Info, tag, Fmt(format, args));
        public static int Warn(string tag, string msg) => Write(LogPriority.Warn, tag, msg);
        public static int Warn(string tag, string format, params object[] args) => Write(LogPriority.Warn, tag, Fmt(format, args));
        public static int Warn(string tag, Java.Lang.Throwable tr, string msg) => Write(LogPriority.Warn, tag, msg + "\n" + tr);
        public static int Error(string tag, string msg) => Write(LogPriority.Error, tag, msg);
        public static int Error(string tag, string format, params object[] args) => Write(LogPriority.Error, tag, Fmt(format, args));
        public static int Error(string tag, Java.Lang.Throwable tr, string msg) => Write(LogPriority.Error, tag, msg + "\n" + tr);
        public static int Wtf(string tag, string msg) => Write(LogPriority.Assert, tag, msg);
        /// <summary>
        /// Always true here; under Android's default every tag logs only Info and above, so Verbose
        /// and Debug give false there.
        /// </summary>
        public static bool IsLoggable(string tag, LogPriority level) => true;
        public static string GetStackTraceString(Java.Lang.Throwable tr) => tr?.ToString() ?? "";
    }

    [Flags]
    public enum Base64Flags { Default = 0, NoPadding = 1, NoWrap = 2, Crlf = 4, UrlSafe = 8, NoClose = 16 }

    public static class Base64
    {
        public static string EncodeToString(byte[] input, Base64Flags flags) => EncodeToString(input, 0, input.Length, flags);

        public static string EncodeToString(byte[] input, int offset, int len, Base64Flags flags)
        {
            var s = Convert.ToBase64String(input, offset, len);
            if ((flags & Base64Flags.UrlSafe) != 0) s = s.Replace('+', '-').Replace('/', '_');
            if ((flags & Base64Flags.NoPadding) != 0) s = s.TrimEnd('=');
            if ((flags & Base64Flags.NoWrap) == 0)
            {
                // Android wraps at 76 characters and ends with a newline
                var sb = new System.Text.StringBuilder();
                var nl = (flags & Base64Flags.Crlf) != 0 ? "\r\n" : "\n";
                for (int i = 0; i < s.Length; i += 76)
                    sb.Append(s, i, Math.Min(76, s.Length - i)).Append(nl);
                s = sb.ToString();
            }
            return s;
        }

        public static byte[] Encode(byte[] input, Base64Flags flags) => System.Text.Encoding.ASCII.GetBytes(EncodeToString(input, flags));

        public static byte[] Decode(string str, Base64Flags flags)
        {
            // Line breaks and spaces are dropped, and both '-'/'_' and '+'/'/' are accepted
            // whatever the flags; Android's decoder reads the URL-safe alphabet only with UrlSafe
            // and the standard one only without it.
            var s = (str ?? "").Replace("\n", "").Replace("\r", "").Replace(" ", "");
            s = s.Replace('-', '+').Replace('_', '/');
            while (s.Length % 4 != 0) s += "=";
            try { return Convert.FromBase64String(s); }
            catch (FormatException e) { throw new Java.Lang.IllegalArgumentException("bad base-64: " + e.Message); }
        }

        public static byte[] Decode(byte[] input, Base64Flags flags) => Decode(System.Text.Encoding.ASCII.GetString(input), flags);
    }

    public enum DisplayMetricsDensity { Low = 120, Medium = 160, Default = 160, Tv = 213, High = 240, Xhigh = 320, Xxhigh = 480, Xxxhigh = 640 }

    [Register("android/util/DisplayMetrics", DoNotGenerateAcw = true)]
    public class DisplayMetrics : Java.Lang.Object
    {
        public DisplayMetrics() { }
        public float Density { get; set; }
        public DisplayMetricsDensity DensityDpi { get; set; }
        public int HeightPixels { get; set; }
        public int WidthPixels { get; set; }
        public float ScaledDensity { get; set; }
        public float Xdpi { get; set; }
        public float Ydpi { get; set; }
        public void SetTo(DisplayMetrics o)
        {
            Density = o.Density; DensityDpi = o.DensityDpi; HeightPixels = o.HeightPixels; WidthPixels = o.WidthPixels;
            ScaledDensity = o.ScaledDensity; Xdpi = o.Xdpi; Ydpi = o.Ydpi;
        }
        public void SetToDefaults()
        {
            // Fixed values here; Android's setToDefaults takes the device's density and sets width
            // and height to zero.
            Density = 2f; DensityDpi = DisplayMetricsDensity.Xhigh; WidthPixels = 720; HeightPixels = 1280; ScaledDensity = 2f; Xdpi = 320; Ydpi = 320;
        }
        public override string ToString() => "DisplayMetrics{density=" + Density + ", width=" + WidthPixels + ", height=" + HeightPixels + "}";
    }

    public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2, Pt = 3, In = 4, Mm = 5 }

    [Register("android/util/TypedValue", DoNotGenerateAcw = true)]
    public class TypedValue : Java.Lang.Object
    {
        public const int TypeNull = 0, TypeReference = 1, TypeAttribute = 2, TypeString = 3, TypeFloat = 4, TypeDimension = 5, TypeFraction = 6,
            TypeFirstInt = 16, TypeIntDec = 16, TypeIntHex = 17, TypeIntBoolean = 18, TypeFirstColorInt = 28, TypeIntColorArgb8 = 28,
            TypeIntColorRgb8 = 29, TypeIntColorArgb4 = 30, TypeIntColorRgb4 = 31, TypeLastColorInt = 31, TypeLastInt = 31;

        public int Type;
        public int Data;
        public int ResourceId;
        public string String;

        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics)
        {
            switch (unit)
            {
                case ComplexUnitType.Px: return value;
                case ComplexUnitType.Dip: return value * metrics.Density;
                case ComplexUnitType.Sp: return value * metrics.ScaledDensity;
                case ComplexUnitType.Pt: return value * metrics.Xdpi * (1.0f / 72);
                case ComplexUnitType.In: return value * metrics.Xdpi;
                case ComplexUnitType.Mm: return value * metrics.Xdpi * (1.0f / 25.4f);
            }
            return 0;
        }
    }

    /// <summary>The attributes of one layout element (Android names: "android:text" is namespace android, name text).</summary>
    public interface IAttributeSet : IJavaObject
    {
        int AttributeCount { get; }
        string ClassAttribute { get; }
        string IdAttribute { get; }
        string PositionDescription { get; }
        int StyleAttribute { get; }
        string GetAttributeName(int index);
        string GetAttributeValue(int index);
        string GetAttributeValue(string namespaceURI, string name);
        bool GetAttributeBooleanValue(string namespaceURI, string attribute, bool defaultValue);
        int GetAttributeIntValue(string namespaceURI, string attribute, int defaultValue);
        float GetAttributeFloatValue(string namespaceURI, string attribute, float defaultValue);
        int GetAttributeResourceValue(string namespaceURI, string attribute, int defaultValue);
        int GetAttributeResourceValue(int index, int defaultValue);
        int GetAttributeNameResource(int index);
    }

    public class AndroidException : Java.Lang.Exception
    {
        public AndroidException() { }
        public AndroidException(string message) : base(message) { }
        protected AndroidException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
