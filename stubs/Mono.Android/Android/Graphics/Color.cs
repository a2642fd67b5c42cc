// Stand-in for Android's Android.Graphics.Color (Mono.Android): the ARGB colour struct Xamarin exposes, with the
// static helpers of android.graphics.Color (Rgb, Argb, component getters, ParseColor, HSV conversion).
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Android.Graphics
{
    public struct Color : IEquatable<Color>
    {
        int mArgb;

        public Color(int argb) { mArgb = argb; }
        public Color(byte r, byte g, byte b) : this(255, r, g, b, true) { }
        public Color(byte r, byte g, byte b, byte a) : this(a, r, g, b, true) { }
        public Color(int r, int g, int b) : this(255, r, g, b, true) { }
        public Color(int r, int g, int b, int a) : this(a, r, g, b, true) { }
        Color(int a, int r, int g, int b, bool _) { mArgb = ((a & 0xff) << 24) | ((r & 0xff) << 16) | ((g & 0xff) << 8) | (b & 0xff); }

        public byte A { get => (byte)((mArgb >> 24) & 0xff); set => mArgb = (mArgb & 0x00ffffff) | (value << 24); }
        public byte R { get => (byte)((mArgb >> 16) & 0xff); set => mArgb = (int)((mArgb & 0xff00ffff) | (uint)(value << 16)); }
        public byte G { get => (byte)((mArgb >> 8) & 0xff); set => mArgb = (int)((mArgb & 0xffff00ff) | (uint)(value << 8)); }
        public byte B { get => (byte)(mArgb & 0xff); set => mArgb = (int)((mArgb & 0xffffff00) | value); }

        public int ToArgb() => mArgb;

        /// <summary>
        /// GetBrightness and GetSaturation here return the HSV value and saturation. Mono.Android's
        /// Color, like System.Drawing.Color, uses the HSL formulas instead, so pure red gives 1
        /// here but 0.5 there.
        /// </summary>
        public float GetBrightness() { var hsv = new float[3]; RGBToHSV(R, G, B, hsv); return hsv[2]; }
        public float GetHue() { var hsv = new float[3]; RGBToHSV(R, G, B, hsv); return hsv[0]; }
        public float GetSaturation() { var hsv = new float[3]; RGBToHSV(R, G, B, hsv); return hsv[1]; }

        public static Color Argb(int alpha, int red, int green, int blue) => new Color(red, green, blue, alpha);
        public static Color Rgb(int red, int green, int blue) => new Color(red, green, blue);

        public static int GetAlphaComponent(int color) => (color >> 24) & 0xff;
        public static int GetRedComponent(int color) => (color >> 16) & 0xff;
        public static int GetGreenComponent(int color) => (color >> 8) & 0xff;
        public static int GetBlueComponent(int color) => color & 0xff;

        static readonly Dictionary<string, int> sNames = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase)
        {
            ["black"] = unchecked((int)0xFF000000), ["darkgray"] = unchecked((int)0xFF444444), ["gray"] = unchecked((int)0xFF888888),
            ["lightgray"] = unchecked((int)0xFFCCCCCC), ["white"] = unchecked((int)0xFFFFFFFF), ["red"] = unchecked((int)0xFFFF0000),
            ["green"] = unchecked((int)0xFF00FF00), ["blue"] = unchecked((int)0xFF0000FF), ["yellow"] = unchecked((int)0xFFFFFF00),
            ["cyan"] = unchecked((int)0xFF00FFFF), ["magenta"] = unchecked((int)0xFFFF00FF), ["aqua"] = unchecked((int)0xFF00FFFF),
            ["fuchsia"] = unchecked((int)0xFFFF00FF), ["darkgrey"] = unchecked((int)0xFF444444), ["grey"] = unchecked((int)0xFF888888),
            ["lightgrey"] = unchecked((int)0xFFCCCCCC), ["lime"] = unchecked((int)0xFF00FF00), ["maroon"] = unchecked((int)0xFF800000),
            ["navy"] = unchecked((int)0xFF000080), ["olive"] = unchecked((int)0xFF808000), ["purple"] = unchecked((int)0xFF800080),
            ["silver"] = unchecked((int)0xFFC0C0C0), ["teal"] = unchecked((int)0xFF008080),
        };

        /// <summary>#RRGGBB, #AARRGGBB or one of Android's colour names; anything else throws like Android.</summary>
        public static Color ParseColor(string colorString)
        {
            if (colorString != null && colorString.StartsWith("#", StringComparison.Ordinal))
            {
                var hex = colorString.Substring(1);
                if ((hex.Length == 6 || hex.Length == 8)
                    && uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var v))
                {
                    if (hex.Length == 6)
                        v |= 0xff000000;
                    return new Color(unchecked((int)v));
                }
            }
            else if (colorString != null && sNames.TryGetValue(colorString, out var named))
                return new Color(named);
            // A null or empty string also ends here as IllegalArgumentException. Android's
            // parseColor fails on those with a null-pointer or string-index exception instead.
            throw new Java.Lang.IllegalArgumentException("Unknown color");
        }

        public static void RGBToHSV(int red, int green, int blue, float[] hsv)
        {
            float r = red / 255f, g = green / 255f, b = blue / 255f;
            float max = Math.Max(r, Math.Max(g, b)), min = Math.Min(r, Math.Min(g, b)), d = max - min;
            float h = 0;
            if (d > 0)
            {
                if (max == r) h = 60 * (((g - b) / d) % 6);
                else if (max == g) h = 60 * (((b - r) / d) + 2);
                else h = 60 * (((r - g) / d) + 4);
            }
            if (h < 0) h += 360;
            hsv[0] = h;
            hsv[1] = max == 0 ? 0 : d / max;
            hsv[2] = max;
        }

        public static void ColorToHSV(Color color, float[] hsv) => RGBToHSV(color.R, color.G, color.B, hsv);

        public static Color HSVToColor(float[] hsv) => HSVToColor(255, hsv);

        public static Color HSVToColor(int alpha, float[] hsv)
        {
            float h = ((hsv[0] % 360) + 360) % 360, s = Math.Clamp(hsv[1], 0, 1), v = Math.Clamp(hsv[2], 0, 1);
            float c = v * s, x = c * (1 - Math.Abs((h / 60) % 2 - 1)), m = v - c;
            float r, g, b;
            if (h < 60) { r = c; g = x; b = 0; }
            else if (h < 120) { r = x; g = c; b = 0; }
            else if (h < 180) { r = 0; g = c; b = x; }
            else if (h < 240) { r = 0; g = x; b = c; }
            else if (h < 300) { r = x; g = 0; b = c; }
            else { r = c; g = 0; b = x; }
            return new Color((int)Math.Round((r + m) * 255), (int)Math.Round((g + m) * 255), (int)Math.Round((b + m) * 255), alpha);
        }

        static Color K(uint argb) => new Color(unchecked((int)argb));

        public static Color Transparent => K(0x00FFFFFF);
        public static Color Black => K(0xFF000000);
        public static Color White => K(0xFFFFFFFF);
        public static Color Red => K(0xFFFF0000);
        public static Color Green => K(0xFF008000);
        public static Color Blue => K(0xFF0000FF);
        public static Color Yellow => K(0xFFFFFF00);
        public static Color Gray => K(0xFF808080);
        public static Color LightGray => K(0xFFD3D3D3);
        public static Color DarkGray => K(0xFFA9A9A9);
        public static Color Cyan => K(0xFF00FFFF);
        public static Color Magenta => K(0xFFFF00FF);
        public static Color Orange => K(0xFFFFA500);
        public static Color Purple => K(0xFF800080);
        public static Color Brown => K(0xFFA52A2A);
        public static Color Pink => K(0xFFFFC0CB);
        public static Color Navy => K(0xFF000080);
        public static Color Silver => K(0xFFC0C0C0);
        public static Color Lime => K(0xFF00FF00);
        public static Color DarkGreen => K(0xFF006400);
        public static Color DarkRed => K(0xFF8B0000);
        public static Color DarkBlue => K(0xFF00008B);
        public static Color LightBlue => K(0xFFADD8E6);
        public static Color LightGreen => K(0xFF90EE90);
        public static Color WhiteSmoke => K(0xFFF5F5F5);
        public static Color Gainsboro => K(0xFFDCDCDC);
        public static Color DimGray => K(0xFF696969);
        public static Color Gold => K(0xFFFFD700);

        public bool Equals(Color other) => other.mArgb == mArgb;
        public override bool Equals(object obj) => obj is Color c && c.mArgb == mArgb;
        public override int GetHashCode() => mArgb;
        public static bool operator ==(Color a, Color b) => a.mArgb == b.mArgb;
        public static bool operator !=(Color a, Color b) => a.mArgb != b.mArgb;
        public static explicit operator int(Color c) => c.mArgb;
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "Color [A={0}, R={1}, G={2}, B={3}]", A, R, G, B);

        /// <summary>#AARRGGBB, as the device screen prints it.</summary>
        public string ToHexString() => "#" + ((uint)mArgb).ToString("X8", CultureInfo.InvariantCulture);

        internal SkiaSharp.SKColor ToSK() => new SkiaSharp.SKColor((uint)mArgb);
        internal static Color FromSK(SkiaSharp.SKColor c) => new Color(c.Red, c.Green, c.Blue, c.Alpha);
    }
}
