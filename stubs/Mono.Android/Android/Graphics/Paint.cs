// Stand-in for Android's Android.Graphics.Paint and Typeface (Mono.Android): drawing state (colour, style, stroke,
// text size, typeface, filters) kept in a SkiaSharp SKPaint + SKFont; text measuring is real (SkiaSharp fonts).
using System;
using Android.Runtime;
using SkiaSharp;

namespace Android.Graphics
{
    [Flags]
    public enum PaintFlags
    {
        AntiAlias = 1,
        FilterBitmap = 2,
        Dither = 4,
        UnderlineText = 8,
        StrikeThruText = 16,
        FakeBoldText = 32,
        LinearText = 64,
        SubpixelText = 128,
        DevKernText = 256,
        LcdRenderText = 512,
        EmbeddedBitmapText = 1024,
        AutoHintingText = 2048,
        VerticalText = 4096,
    }

    public enum TypefaceStyle
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        BoldItalic = 3,
    }

    [Register("android/graphics/Paint", DoNotGenerateAcw = true)]
    public class Paint : Java.Lang.Object
    {
        public sealed class Style : Java.Lang.Enum
        {
            readonly string mName;
            internal readonly SKPaintStyle SK;
            Style(string n, SKPaintStyle s) { mName = n; SK = s; }
            public static Style Fill { get; } = new Style("FILL", SKPaintStyle.Fill);
            public static Style Stroke { get; } = new Style("STROKE", SKPaintStyle.Stroke);
            public static Style FillAndStroke { get; } = new Style("FILL_AND_STROKE", SKPaintStyle.StrokeAndFill);
            public override string Name() => mName;
            public override string ToString() => mName;
        }

        public sealed class Cap : Java.Lang.Enum
        {
            readonly string mName;
            internal readonly SKStrokeCap SK;
            Cap(string n, SKStrokeCap s) { mName = n; SK = s; }
            public static Cap Butt { get; } = new Cap("BUTT", SKStrokeCap.Butt);
            public static Cap Round { get; } = new Cap("ROUND", SKStrokeCap.Round);
            public static Cap Square { get; } = new Cap("SQUARE", SKStrokeCap.Square);
            public override string Name() => mName;
            public override string ToString() => mName;
        }

        public sealed class Join : Java.Lang.Enum
        {
            readonly string mName;
            internal readonly SKStrokeJoin SK;
            Join(string n, SKStrokeJoin s) { mName = n; SK = s; }
            public static Join Miter { get; } = new Join("MITER", SKStrokeJoin.Miter);
            public static Join Round { get; } = new Join("ROUND", SKStrokeJoin.Round);
            public static Join Bevel { get; } = new Join("BEVEL", SKStrokeJoin.Bevel);
            public override string Name() => mName;
            public override string ToString() => mName;
        }

        public sealed class Align : Java.Lang.Enum
        {
            readonly string mName;
            internal readonly SKTextAlign SK;
            Align(string n, SKTextAlign s) { mName = n; SK = s; }
            public static Align Left { get; } = new Align("LEFT", SKTextAlign.Left);
            public static Align Center { get; } = new Align("CENTER", SKTextAlign.Center);
            public static Align Right { get; } = new Align("RIGHT", SKTextAlign.Right);
            public override string Name() => mName;
            public override string ToString() => mName;
        }

        public class FontMetrics : Java.Lang.Object
        {
            public float Ascent;
            public float Bottom;
            public float Descent;
            public float Leading;
            public float Top;
        }

        internal readonly SKPaint SK = new SKPaint();
        internal readonly SKFont Font = new SKFont();
        Style mStyle = Style.Fill;
        Cap mCap = Cap.Butt;
        Join mJoin = Join.Miter;
        Align mAlign = Align.Left;
        Typeface mTypeface;
        PaintFlags mFlags;
        Xfermode mXfermode;
        ColorFilter mColorFilter;
        Shader mShader;
        PathEffect mPathEffect;

        public Paint() { Font.Size = 12; }
        public Paint(PaintFlags flags) : this() { Flags = flags; }
        public Paint(Paint paint) : this() { Set(paint); }
        public Paint(int flags) : this((PaintFlags)flags) { }

        public void Reset()
        {
            SK.Reset();
            Font.Size = 12;
            Font.Typeface = null;
            mStyle = Style.Fill; mCap = Cap.Butt; mJoin = Join.Miter; mAlign = Align.Left;
            mTypeface = null; mFlags = 0; mXfermode = null; mColorFilter = null; mShader = null; mPathEffect = null;
        }

        public void Set(Paint src)
        {
            if (src == null || src == this) return;
            Flags = src.Flags;
            Color = src.Color;
            SetStyle(src.mStyle);
            StrokeWidth = src.StrokeWidth;
            StrokeMiter = src.StrokeMiter;
            StrokeCap = src.mCap;
            StrokeJoin = src.mJoin;
            TextAlign = src.mAlign;
            TextSize = src.TextSize;
            TextScaleX = src.TextScaleX;
            TextSkewX = src.TextSkewX;
            SetTypeface(src.mTypeface);
            SetXfermode(src.mXfermode);
            SetColorFilter(src.mColorFilter);
            SetShader(src.mShader);
            SetPathEffect(src.mPathEffect);
        }

        public PaintFlags Flags
        {
            get => mFlags;
            set
            {
                mFlags = value;
                // Only anti-alias, dither and fake bold are pushed into SK and Font. The other
                // flags, such as underline, strike-through and filter-bitmap, stay in mFlags
                // alone, and nothing in this file passes them on to SkiaSharp.
                SK.IsAntialias = (value & PaintFlags.AntiAlias) != 0;
                SK.IsDither = (value & PaintFlags.Dither) != 0;
                Font.Embolden = (value & PaintFlags.FakeBoldText) != 0;
            }
        }

        void SetFlag(PaintFlags f, bool on) => Flags = on ? (mFlags | f) : (mFlags & ~f);

        public bool AntiAlias { get => (mFlags & PaintFlags.AntiAlias) != 0; set => SetFlag(PaintFlags.AntiAlias, value); }
        public bool Dither { get => (mFlags & PaintFlags.Dither) != 0; set => SetFlag(PaintFlags.Dither, value); }
        public bool FilterBitmap { get => (mFlags & PaintFlags.FilterBitmap) != 0; set => SetFlag(PaintFlags.FilterBitmap, value); }
        public bool UnderlineText { get => (mFlags & PaintFlags.UnderlineText) != 0; set => SetFlag(PaintFlags.UnderlineText, value); }
        public bool StrikeThruText { get => (mFlags & PaintFlags.StrikeThruText) != 0; set => SetFlag(PaintFlags.StrikeThruText, value); }
        public bool FakeBoldText { get => (mFlags & PaintFlags.FakeBoldText) != 0; set => SetFlag(PaintFlags.FakeBoldText, value); }
        public bool SubpixelText { get => (mFlags & PaintFlags.SubpixelText) != 0; set => SetFlag(PaintFlags.SubpixelText, value); }
        public bool LinearText { get => (mFlags & PaintFlags.LinearText) != 0; set => SetFlag(PaintFlags.LinearText, value); }

        public Color Color { get => Color.FromSK(SK.Color); set => SK.Color = value.ToSK(); }
        public int Alpha { get => SK.Color.Alpha; set => SK.Color = SK.Color.WithAlpha((byte)Math.Clamp(value, 0, 255)); }
        public void SetARGB(int a, int r, int g, int b) => Color = new Color(r, g, b, a);
        public void SetColor(int color) => Color = new Color(color);

        public Style GetStyle() => mStyle;
        public void SetStyle(Style style) { mStyle = style ?? Style.Fill; SK.Style = mStyle.SK; }

        public float StrokeWidth { get => SK.StrokeWidth; set => SK.StrokeWidth = value; }
        public float StrokeMiter { get => SK.StrokeMiter; set => SK.StrokeMiter = value; }
        public Cap StrokeCap { get => mCap; set { mCap = value ?? Cap.Butt; SK.StrokeCap = mCap.SK; } }
        public Join StrokeJoin { get => mJoin; set { mJoin = value ?? Join.Miter; SK.StrokeJoin = mJoin.SK; } }

        /// <summary>
        /// The alignment is kept only in mAlign. Unlike the stroke cap and join setters, this
        /// setter never copies it into SK.
        /// </summary>
        public Align TextAlign { get => mAlign; set => mAlign = value ?? Align.Left; }
        public float TextSize { get => Font.Size; set { if (value > 0) Font.Size = value; } }
        public float TextScaleX { get => Font.ScaleX; set => Font.ScaleX = value; }
        public float TextSkewX { get => Font.SkewX; set => Font.SkewX = value; }
        /// <summary>
        /// Reset and Set leave this value untouched, unlike Android, where reset clears letter
        /// spacing and set copies it. MeasureText adds it as LetterSpacing times TextSize for each
        /// character.
        /// </summary>
        public float LetterSpacing { get; set; }

        public Typeface Typeface { get => mTypeface; set => SetTypeface(value); }
        public Typeface SetTypeface(Typeface typeface)
        {
            mTypeface = typeface;
            Font.Typeface = typeface?.SK;
            return typeface;
        }

        public Xfermode Xfermode => mXfermode;
        public Xfermode SetXfermode(Xfermode xfermode)
        {
            mXfermode = xfermode;
            SK.BlendMode = xfermode is PorterDuffXfermode p ? p.Mode.Blend : SKBlendMode.SrcOver;
            return xfermode;
        }

        public ColorFilter ColorFilter => mColorFilter;
        public ColorFilter SetColorFilter(ColorFilter filter)
        {
            mColorFilter = filter;
            SK.ColorFilter = filter?.CreateSK();
            return filter;
        }

        public Shader Shader => mShader;
        public Shader SetShader(Shader shader)
        {
            mShader = shader;
            SK.Shader = shader?.CreateSK();
            return shader;
        }

        public PathEffect PathEffect => mPathEffect;
        public PathEffect SetPathEffect(PathEffect effect)
        {
            mPathEffect = effect;
            SK.PathEffect = effect?.CreateSK();
            return effect;
        }

        /// <summary>
        /// Android draws a blurred shadow under the paint's text and shapes from these arguments.
        /// Here both overloads and ClearShadowLayer are empty, so no shadow state is ever kept.
        /// </summary>
        public void SetShadowLayer(float radius, float dx, float dy, Color shadowColor) { }
        public void SetShadowLayer(float radius, float dx, float dy, int shadowColor) { }
        public void ClearShadowLayer() { }
        /// <summary>
        /// Android installs the mask filter, such as a blur, on the paint. This stub returns the
        /// argument without storing or applying it.
        /// </summary>
        public MaskFilter SetMaskFilter(MaskFilter maskfilter) => maskfilter;

        public float MeasureText(string text) => string.IsNullOrEmpty(text) ? 0 : Font.MeasureText(text, SK) + LetterSpacing * TextSize * text.Length;
        /// <summary>
        /// A null text goes through text?.Substring to MeasureText(null), which returns 0. Android
        /// throws IllegalArgumentException for null text instead.
        /// </summary>
        public float MeasureText(string text, int start, int end) => MeasureText(text?.Substring(start, end - start));
        public float MeasureText(char[] text, int index, int count) => MeasureText(new string(text, index, count));
        public float MeasureText(Java.Lang.ICharSequence text, int start, int end) => MeasureText(text?.ToString(), start, end);

        public int BreakText(string text, bool measureForwards, float maxWidth, float[] measuredWidth)
        {
            if (string.IsNullOrEmpty(text)) { if (measuredWidth != null && measuredWidth.Length > 0) measuredWidth[0] = 0; return 0; }
            var s = measureForwards ? text : new string(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Reverse(text)));
            int n = 0;
            float w = 0;
            for (int i = 1; i <= s.Length; i++)
            {
                var cw = MeasureText(s.Substring(0, i));
                if (cw > maxWidth) break;
                n = i; w = cw;
            }
            if (measuredWidth != null && measuredWidth.Length > 0) measuredWidth[0] = w;
            return n;
        }

        public void GetTextBounds(string text, int start, int end, Rect bounds)
        {
            var s = text == null ? "" : text.Substring(start, end - start);
            var r = new SKRect();
            Font.MeasureText(s, out r, SK);
            bounds.Set((int)Math.Floor(r.Left), (int)Math.Floor(r.Top), (int)Math.Ceiling(r.Right), (int)Math.Ceiling(r.Bottom));
        }

        public void GetTextBounds(char[] text, int index, int count, Rect bounds) => GetTextBounds(new string(text, index, count), 0, count, bounds);

        public float Ascent() => Font.Metrics.Ascent;
        public float Descent() => Font.Metrics.Descent;
        public float FontSpacing => Font.Metrics.Descent - Font.Metrics.Ascent + Font.Metrics.Leading;

        public FontMetrics GetFontMetrics()
        {
            var m = Font.Metrics;
            return new FontMetrics { Ascent = m.Ascent, Descent = m.Descent, Top = m.Top, Bottom = m.Bottom, Leading = m.Leading };
        }

        public float GetFontMetrics(FontMetrics metrics)
        {
            var m = Font.Metrics;
            if (metrics != null)
            {
                metrics.Ascent = m.Ascent; metrics.Descent = m.Descent; metrics.Top = m.Top; metrics.Bottom = m.Bottom; metrics.Leading = m.Leading;
            }
            return m.Descent - m.Ascent + m.Leading;
        }
    }

    [Register("android/graphics/Typeface", DoNotGenerateAcw = true)]
    public class Typeface : Java.Lang.Object
    {
        public const int Normal = 0;
        public const int Bold = 1;
        public const int Italic = 2;
        public const int BoldItalic = 3;

        internal readonly SKTypeface SK;
        readonly string mFamily;

        internal Typeface(SKTypeface sk, string family, TypefaceStyle style) { SK = sk; mFamily = family; Style = style; }

        public TypefaceStyle Style { get; }
        public bool IsBold => (Style & TypefaceStyle.Bold) != 0;
        public bool IsItalic => (Style & TypefaceStyle.Italic) != 0;
        public string FamilyName => mFamily;

        static SKFontStyle ToSK(TypefaceStyle s)
        {
            switch (s)
            {
                case TypefaceStyle.Bold: return SKFontStyle.Bold;
                case TypefaceStyle.Italic: return SKFontStyle.Italic;
                case TypefaceStyle.BoldItalic: return SKFontStyle.BoldItalic;
                default: return SKFontStyle.Normal;
            }
        }

        static SKTypeface Load(string family, TypefaceStyle style)
        {
            try { return SKTypeface.FromFamilyName(family, ToSK(style)) ?? SKTypeface.Default; }
            catch (System.Exception) { return null; }
        }

        static Typeface sDefault, sDefaultBold, sSansSerif, sSerif, sMonospace;
        public static Typeface Default => sDefault ??= Create("sans-serif", TypefaceStyle.Normal);
        public static Typeface DefaultBold => sDefaultBold ??= Create("sans-serif", TypefaceStyle.Bold);
        public static Typeface SansSerif => sSansSerif ??= Create("sans-serif", TypefaceStyle.Normal);
        public static Typeface Serif => sSerif ??= Create("serif", TypefaceStyle.Normal);
        public static Typeface Monospace => sMonospace ??= Create("monospace", TypefaceStyle.Normal);

        public static Typeface Create(string familyName, TypefaceStyle style)
            => new Typeface(Load(familyName ?? "sans-serif", style), familyName ?? "sans-serif", style);

        public static Typeface Create(Typeface family, TypefaceStyle style)
            => Create(family?.mFamily ?? "sans-serif", style);

        public static Typeface DefaultFromStyle(TypefaceStyle style) => Create("sans-serif", style);

        public static Typeface CreateFromFile(string path)
        {
            var sk = SKTypeface.FromFile(path);
            if (sk == null) throw new Java.Lang.RuntimeException("Font asset not found " + path);
            return new Typeface(sk, sk.FamilyName, TypefaceStyle.Normal);
        }

        public static Typeface CreateFromFile(Java.IO.File path) => CreateFromFile(path.AbsolutePath);

        public static Typeface CreateFromAsset(Android.Content.Res.AssetManager mgr, string path)
        {
            try
            {
                using var s = mgr.Open(path);
                using var ms = new System.IO.MemoryStream();
                s.CopyTo(ms);
                ms.Position = 0;
                var sk = SKTypeface.FromStream(ms, 0);
                if (sk == null) throw new Java.Lang.RuntimeException("Font asset not found " + path);
                return new Typeface(sk, sk.FamilyName, TypefaceStyle.Normal);
            }
            catch (Java.IO.IOException)
            {
                throw new Java.Lang.RuntimeException("Font asset not found " + path);
            }
        }

        /// <summary>
        /// Two typefaces count as equal here whenever the family name and style match, even if they
        /// were loaded from different font files. Android compares the underlying native typeface
        /// together with the style.
        /// </summary>
        public override bool Equals(object obj) => obj is Typeface t && t.mFamily == mFamily && t.Style == Style;
        public override int GetHashCode() => HashCode.Combine(mFamily, Style);
    }
}
