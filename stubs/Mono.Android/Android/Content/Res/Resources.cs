// Stand-in for Android's Android.Content.Res (Mono.Android): Resources (values from the app's Resources/ folder through
// Android.Views.ResourceTable), Configuration (locale, orientation, screen layout), AssetManager (the app's Assets/
// folder beside Resources/), TypedArray and ColorStateList.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Android.App;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Content.Res
{
    /// <summary>
    /// Imitates Android's resource classes: Resources looks values up by id through ResourceTable,
    /// AssetManager reads files from an Assets folder beside ActivityThread.ResourceDir, and
    /// TypedArray reads raw attribute values from an IAttributeSet.
    /// </summary>
    public enum Orientation { Undefined = 0, Portrait = 1, Landscape = 2, Square = 3 }

    [Flags]
    public enum ScreenLayout
    {
        SizeUndefined = 0, SizeSmall = 1, SizeNormal = 2, SizeLarge = 3, SizeXlarge = 4, SizeMask = 15,
        LongNo = 16, LongYes = 32, LongMask = 48, LayoutdirLtr = 64, LayoutdirRtl = 128, LayoutdirMask = 192,
        RoundNo = 256, RoundYes = 512, RoundMask = 768,
    }

    [Flags]
    public enum UiMode { TypeNormal = 1, NightNo = 16, NightYes = 32, NightMask = 48, TypeMask = 15 }

    public enum KeyboardHidden { Undefined = 0, No = 1, Yes = 2 }

    [Register("android/content/res/Configuration", DoNotGenerateAcw = true)]
    public sealed class Configuration : Java.Lang.Object, Android.OS.IParcelable
    {
        public Configuration() { SetToDefaults(); }
        public Configuration(Configuration o) { SetTo(o); }

        public Java.Util.Locale Locale { get; set; }
        public Orientation Orientation { get; set; }
        public ScreenLayout ScreenLayout { get; set; }
        public UiMode UiMode { get; set; }
        public float FontScale { get; set; }
        public int ScreenWidthDp { get; set; }
        public int ScreenHeightDp { get; set; }
        public int SmallestScreenWidthDp { get; set; }
        public int DensityDpi { get; set; }
        public KeyboardHidden KeyboardHidden { get; set; }
        public int Mcc { get; set; }
        public int Mnc { get; set; }

        public void SetLocale(Java.Util.Locale loc) => Locale = loc;

        public void SetToDefaults()
        {
            Locale = Java.Util.Locale.Default;
            Orientation = Orientation.Portrait;
            ScreenLayout = ScreenLayout.SizeNormal | ScreenLayout.LongYes | ScreenLayout.LayoutdirLtr;
            UiMode = UiMode.TypeNormal | UiMode.NightNo;
            FontScale = 1f;
            ScreenWidthDp = 360; ScreenHeightDp = 592; SmallestScreenWidthDp = 360; DensityDpi = 320;
            KeyboardHidden = KeyboardHidden.Yes;
        }

        public void SetTo(Configuration o)
        {
            if (o == null) { SetToDefaults(); return; }
            Locale = o.Locale; Orientation = o.Orientation; ScreenLayout = o.ScreenLayout; UiMode = o.UiMode; FontScale = o.FontScale;
            ScreenWidthDp = o.ScreenWidthDp; ScreenHeightDp = o.ScreenHeightDp; SmallestScreenWidthDp = o.SmallestScreenWidthDp;
            DensityDpi = o.DensityDpi; KeyboardHidden = o.KeyboardHidden; Mcc = o.Mcc; Mnc = o.Mnc;
        }

        public override string ToString() => "{" + FontScale + " " + Locale + " " + (Orientation == Orientation.Landscape ? "land" : "port") + " w" + ScreenWidthDp + "dp h" + ScreenHeightDp + "dp}";
    }

    [Register("android/content/res/Resources", DoNotGenerateAcw = true)]
    public class Resources : Java.Lang.Object
    {
        static Resources sInstance = new Resources();

        /// <summary>The app's resources (one set, shared by every context).</summary>
        public static Resources Instance => sInstance;
        /// <summary>The framework's resources (same display and configuration).</summary>
        public static Resources System => sInstance;

        readonly Configuration mConfig = new Configuration();
        readonly DisplayMetrics mMetrics = new DisplayMetrics();
        AssetManager mAssets;

        protected Resources() { mMetrics.SetToDefaults(); }
        public Resources(AssetManager assets, DisplayMetrics metrics, Configuration config)
        {
            mAssets = assets;
            mMetrics.SetToDefaults();
            if (metrics != null) mMetrics.SetTo(metrics);
            if (config != null) mConfig.SetTo(config);
        }

        internal static void ResetForNewStart() { sInstance = new Resources(); }

        public Configuration Configuration => mConfig;
        public DisplayMetrics DisplayMetrics => mMetrics;
        public AssetManager Assets => mAssets ??= new AssetManager();
        internal Theme AppTheme => mTheme ??= new Theme(this);
        Theme mTheme;

        public Theme NewTheme() => new Theme(this);

        [Obsolete("deprecated")]
        public void UpdateConfiguration(Configuration config, DisplayMetrics metrics)
        {
            if (config != null) mConfig.SetTo(config);
            if (metrics != null) mMetrics.SetTo(metrics);
            // Unlike Android, a configuration that carries a locale also replaces the process-wide
            // default locale.
            if (config?.Locale != null)
                Java.Util.Locale.Default = config.Locale;
        }

        // ---- orientation (the host) ----
        internal void SetOrientation(Orientation o)
        {
            if (mConfig.Orientation == o) return;
            mConfig.Orientation = o;
            var w = mMetrics.WidthPixels; var h = mMetrics.HeightPixels;
            bool wantLandscape = o == Orientation.Landscape;
            if ((w > h) != wantLandscape) { mMetrics.WidthPixels = h; mMetrics.HeightPixels = w; }
            var wd = mConfig.ScreenWidthDp; var hd = mConfig.ScreenHeightDp;
            if ((wd > hd) != wantLandscape) { mConfig.ScreenWidthDp = hd; mConfig.ScreenHeightDp = wd; }
        }

        internal void ApplyOrientationRequest(Android.Content.PM.ScreenOrientation o)
        {
            switch (o)
            {
                case Android.Content.PM.ScreenOrientation.Portrait:
                case Android.Content.PM.ScreenOrientation.ReversePortrait:
                case Android.Content.PM.ScreenOrientation.SensorPortrait:
                case Android.Content.PM.ScreenOrientation.UserPortrait:
                    SetOrientation(Orientation.Portrait); break;
                case Android.Content.PM.ScreenOrientation.Landscape:
                case Android.Content.PM.ScreenOrientation.ReverseLandscape:
                case Android.Content.PM.ScreenOrientation.SensorLandscape:
                case Android.Content.PM.ScreenOrientation.UserLandscape:
                    SetOrientation(Orientation.Landscape); break;
            }
        }

        // ---- names ----
        public string GetResourceEntryName(int resid) => ResourceTable.NameOf(resid) ?? throw new NotFoundException("Unable to find resource ID #0x" + resid.ToString("x"));
        public string GetResourceTypeName(int resid)
        {
            if (ResourceTable.NameOf(resid, out var kind) == null) throw new NotFoundException("Unable to find resource ID #0x" + resid.ToString("x"));
            return kind switch { "Dimension" => "dimen", "Attribute" => "attr", "Animation" => "anim", "Boolean" => "bool", _ => kind.ToLowerInvariant() };
        }
        public string GetResourcePackageName(int resid) => ResourceTable.IsFramework(resid) ? "android" : ActivityThread.PackageName;
        public string GetResourceName(int resid) => GetResourcePackageName(resid) + ":" + GetResourceTypeName(resid) + "/" + GetResourceEntryName(resid);
        public int GetIdentifier(string name, string defType, string defPackage)
        {
            if (name == null) return 0;
            var type = defType;
            var n = name;
            var colon = n.IndexOf(':');
            bool fw = defPackage == "android";
            if (colon >= 0) { fw = n.Substring(0, colon) == "android"; n = n.Substring(colon + 1); }
            var slash = n.IndexOf('/');
            if (slash >= 0) { type = n.Substring(0, slash); n = n.Substring(slash + 1); }
            return type == null ? 0 : ResourceTable.IdOf(ResourceTable.KindOf(type), n, fw);
        }

        string Value(int id, string type)
        {
            var name = ResourceTable.NameOf(id) ?? throw new NotFoundException("Resource ID #0x" + id.ToString("x"));
            return ResourceTable.GetValue(type, name) ?? throw new NotFoundException("Resource ID #0x" + id.ToString("x") + " type " + type + " name " + name);
        }

        /// <summary>A "@type/name" reference (or literal) as a string.</summary>
        internal string ResolveValueString(string value) => ResourceTable.ResolveText(value);

        // ---- values ----
        public string GetString(int id) => ResourceTable.GetString(id) ?? throw new NotFoundException("String resource ID #0x" + id.ToString("x"));

        public string GetString(int id, params Java.Lang.Object[] formatArgs) => JavaFormat(GetString(id), formatArgs?.Select(a => (object)a?.ToString()).ToArray());

        public string GetText(int id) => GetString(id);
        public string GetText(int id, string def) => ResourceTable.GetString(id) ?? def;
        public Java.Lang.ICharSequence GetTextFormatted(int id) => new Java.Lang.String(GetString(id));
        public string[] GetStringArray(int id) => ResourceTable.GetStringArray(id) ?? throw new NotFoundException("Array resource ID #0x" + id.ToString("x"));
        public int[] GetIntArray(int id) => GetStringArray(id).Select(s => int.Parse(s, CultureInfo.InvariantCulture)).ToArray();
        /// <summary>
        /// The quantity is ignored and the plain string for the id comes back, where Android picks
        /// the plural form that fits the quantity.
        /// </summary>
        public string GetQuantityString(int id, int quantity) => GetString(id);
        public string GetQuantityString(int id, int quantity, params Java.Lang.Object[] formatArgs) => GetString(id, formatArgs);
        public int GetInteger(int id) => int.Parse(Value(id, "integer").Trim(), CultureInfo.InvariantCulture);
        public bool GetBoolean(int id) => Value(id, "bool").Trim() == "true";

        [Obsolete("deprecated")]
        public Color GetColor(int id)
        {
            if (ResourceTable.NameOf(id, out var kind) == null || kind != "Color")
                throw new NotFoundException("Color resource ID #0x" + id.ToString("x"));
            return ResourceTable.GetColor(id);
        }
        public Color GetColor(int id, Theme theme) => GetColor(id);
        /// <summary>
        /// Holds only the resource's single color, with none of the state selectors that Android
        /// reads from a color list file.
        /// </summary>
        public ColorStateList GetColorStateList(int id) => ColorStateList.ValueOf(GetColor(id));

        public float GetDimension(int id) => ResourceTable.ParseDimensionF(Value(id, "dimen"));
        public int GetDimensionPixelSize(int id) => ResourceTable.ParseDimension(Value(id, "dimen"));
        public int GetDimensionPixelOffset(int id) => (int)GetDimension(id);

        [Obsolete("deprecated")]
        public Drawable GetDrawable(int id) => Drawable.FromResource(id) ?? throw new NotFoundException("Drawable resource ID #0x" + id.ToString("x"));
        public Drawable GetDrawable(int id, Theme theme) => GetDrawable(id);

        public Stream OpenRawResource(int id)
        {
            var name = GetResourceEntryName(id);
            var dir = ActivityThread.ResourceDir == null ? null : global::System.IO.Path.Combine(ActivityThread.ResourceDir, "raw");
            var file = dir != null && Directory.Exists(dir) ? Directory.GetFiles(dir).FirstOrDefault(f => global::System.IO.Path.GetFileNameWithoutExtension(f) == name) : null;
            if (file == null) throw new NotFoundException("Raw resource " + name);
            return File.OpenRead(file);
        }

        public TypedArray ObtainAttributes(IAttributeSet set, int[] attrs) => new TypedArray(set, attrs);

        /// <summary>Java's String.format for the common cases: %s %d %f %1$s %%.</summary>
        public static string JavaFormat(string format, object[] args)
        {
            if (format == null) return null;
            args ??= new object[0];
            int next = 0;
            // Unnumbered specifiers take args in order from the first, and %2$s takes the second.
            // The flag group is matched, but only - (pad right) and 0 (pad with zeros) take
            // effect. For example, %05d with 42 gives 00042.
            return Regex.Replace(format, @"%(?:(\d+)\$)?([-#+ 0,(]*)(\d+)?(?:\.(\d+))?([sdfxXc%n])", m =>
            {
                var conv = m.Groups[5].Value;
                if (conv == "%") return "%";
                if (conv == "n") return "\n";
                int index = m.Groups[1].Success ? int.Parse(m.Groups[1].Value) - 1 : next++;
                var a = index >= 0 && index < args.Length ? args[index] : null;
                string s;
                switch (conv)
                {
                    case "d":
                        s = a is IFormattable fd ? fd.ToString(null, CultureInfo.InvariantCulture) : a?.ToString() ?? "null";
                        break;
                    case "f":
                        var prec = m.Groups[4].Success ? int.Parse(m.Groups[4].Value) : 6;
                        s = double.TryParse(a?.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out var dv) ? dv.ToString("F" + prec, CultureInfo.InvariantCulture) : a?.ToString();
                        break;
                    case "x":
                    case "X":
                        s = long.TryParse(a?.ToString(), out var lv) ? lv.ToString(conv == "x" ? "x" : "X") : a?.ToString();
                        break;
                    default:
                        s = a?.ToString() ?? "null";
                        break;
                }
                if (m.Groups[3].Success)
                {
                    var width = int.Parse(m.Groups[3].Value);
                    s = m.Groups[2].Value.Contains('-') ? s.PadRight(width) : s.PadLeft(width, m.Groups[2].Value.Contains('0') ? '0' : ' ');
                }
                return s;
            });
        }

        [Register("android/content/res/Resources$Theme", DoNotGenerateAcw = true)]
        public sealed class Theme : Java.Lang.Object
        {
            internal Theme(Resources r) { Resources = r; }
            public Resources Resources { get; }
            /// <summary>
            /// Empty, so styles applied to a theme change nothing here.
            /// </summary>
            public void ApplyStyle(int resId, bool force) { }
            public TypedArray ObtainStyledAttributes(int[] attrs) => new TypedArray(null, attrs);
            /// <summary>
            /// The array reads only the given element's attributes, and the default style attribute
            /// and style resource are ignored, so theme and style values never fill it.
            /// </summary>
            public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes) => new TypedArray(set, attrs);
            /// <summary>
            /// Always false, so no theme attribute resolves, unlike Android.
            /// </summary>
            public bool ResolveAttribute(int resid, TypedValue outValue, bool resolveRefs) => false;
        }

        public class NotFoundException : AndroidException
        {
            public NotFoundException() { }
            public NotFoundException(string name) : base(name) { }
            protected NotFoundException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        }
    }

    /// <summary>The app's Assets/ folder (beside Resources/).</summary>
    [Register("android/content/res/AssetManager", DoNotGenerateAcw = true)]
    public sealed class AssetManager : Java.Lang.Object
    {
        internal AssetManager() { }

        public static string AssetDir
        {
            get
            {
                var res = ActivityThread.ResourceDir;
                if (res == null) return null;
                var parent = global::System.IO.Path.GetDirectoryName(global::System.IO.Path.GetFullPath(res).TrimEnd('/', '\\'));
                return parent == null ? null : global::System.IO.Path.Combine(parent, "Assets");
            }
        }

        string PathOf(string fileName)
        {
            var dir = AssetDir;
            if (dir == null || fileName == null) throw new Java.IO.FileNotFoundException(fileName);
            var p = global::System.IO.Path.Combine(dir, fileName.TrimStart('/'));
            if (!File.Exists(p))
            {
                // Android asset names are case-sensitive; a case-only mismatch still fails there
                throw new Java.IO.FileNotFoundException(fileName);
            }
            return p;
        }

        public Stream Open(string fileName) => File.OpenRead(PathOf(fileName));
        /// <summary>
        /// The access mode is ignored.
        /// </summary>
        public Stream Open(string fileName, Access accessMode) => Open(fileName);

        public string[] List(string path)
        {
            var dir = AssetDir;
            if (dir == null) return new string[0];
            var p = global::System.IO.Path.Combine(dir, path ?? "");
            if (!Directory.Exists(p)) return new string[0];
            return Directory.GetFileSystemEntries(p).Select(global::System.IO.Path.GetFileName).OrderBy(x => x, StringComparer.Ordinal).ToArray();
        }

        /// <summary>
        /// Does nothing.
        /// </summary>
        public void Close() { }

        public enum Access { Unknown = 0, Random = 1, Streaming = 2, Buffer = 3 }
    }

    /// <summary>Attributes of a layout element for a styleable: values read from the element's attributes by index.</summary>
    [Register("android/content/res/TypedArray", DoNotGenerateAcw = true)]
    public sealed class TypedArray : Java.Lang.Object
    {
        readonly IAttributeSet mSet;
        readonly int[] mAttrs;

        public TypedArray(IAttributeSet set, int[] attrs) { mSet = set; mAttrs = attrs ?? new int[0]; }

        public int Length() => mAttrs.Length;
        /// <summary>
        /// Always 0, where Android counts the indices that hold values, so loops over IndexCount
        /// see no attributes.
        /// </summary>
        public int IndexCount => 0;

        string Raw(int index)
        {
            if (mSet == null || index < 0 || index >= mAttrs.Length) return null;
            for (int i = 0; i < mSet.AttributeCount; i++)
                if (mSet.GetAttributeNameResource(i) == mAttrs[index])
                    return mSet.GetAttributeValue(i);
            return null;
        }

        public bool HasValue(int index) => Raw(index) != null;
        public string GetString(int index) => ResourceTable.ResolveText(Raw(index));
        public string GetText(int index) => GetString(index);
        public bool GetBoolean(int index, bool defValue) => Raw(index) is string s ? s == "true" : defValue;
        public int GetInt(int index, int defValue) => int.TryParse(Raw(index), out var v) ? v : defValue;
        public int GetInteger(int index, int defValue) => GetInt(index, defValue);
        public float GetFloat(int index, float defValue) => float.TryParse(Raw(index), NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : defValue;
        public Color GetColor(int index, Color defValue) => Raw(index) is string s ? ResourceTable.ParseColor(s) : defValue;
        public int GetColor(int index, int defValue) => Raw(index) is string s ? ResourceTable.ParseColor(s).ToArgb() : defValue;
        public float GetDimension(int index, float defValue) => ResourceTable.ParseDimensionF(Raw(index), defValue);
        public int GetDimensionPixelSize(int index, int defValue) => ResourceTable.ParseDimension(Raw(index), defValue);
        public int GetDimensionPixelOffset(int index, int defValue) => ResourceTable.ParseDimension(Raw(index), defValue);
        public int GetLayoutDimension(int index, int defValue) => ResourceTable.ParseDimension(Raw(index), defValue);
        public int GetResourceId(int index, int defValue) => Raw(index) is string s ? (ResourceTable.ResolveResource(s) is int id && id != 0 ? id : defValue) : defValue;
        public Drawable GetDrawable(int index) => GetResourceId(index, 0) is int id && id != 0 ? Drawable.FromResource(id) : null;
        public void Recycle() { }
    }

    [Register("android/content/res/ColorStateList", DoNotGenerateAcw = true)]
    public class ColorStateList : Java.Lang.Object, Android.OS.IParcelable
    {
        readonly int[][] mStates;
        readonly int[] mColors;

        public ColorStateList(int[][] states, int[] colors) { mStates = states ?? new int[0][]; mColors = colors ?? new int[0]; }

        public static ColorStateList ValueOf(Color color) => new ColorStateList(new[] { new int[0] }, new[] { color.ToArgb() });

        public int DefaultColor => mColors.Length == 0 ? 0 : mColors[mColors.Length - 1];
        public bool IsStateful => mStates.Length > 1;

        public int GetColorForState(int[] stateSet, int defaultColor)
        {
            for (int i = 0; i < mStates.Length; i++)
            {
                var spec = mStates[i];
                bool match = spec.All(s => s > 0 ? stateSet != null && stateSet.Contains(s) : stateSet == null || !stateSet.Contains(-s));
                if (match) return mColors[i];
            }
            return defaultColor;
        }
    }
}
