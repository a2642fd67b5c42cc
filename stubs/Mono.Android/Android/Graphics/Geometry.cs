// Stand-in for Android's Android.Graphics Rect, RectF, Point and PointF (Mono.Android): plain mutable value holders
// with the arithmetic android.graphics offers (width/height, inset, offset, intersect, union, contains).
using System;
using System.Globalization;
using Android.Runtime;

namespace Android.Graphics
{
    /// <summary>
    /// Plain mutable rectangles and points hold integer or float coordinates and do the
    /// android.graphics arithmetic on them in place, with internal helpers converting Rect and
    /// RectF to and from SkiaSharp rectangles.
    /// </summary>
    [Register("android/graphics/Rect", DoNotGenerateAcw = true)]
    public sealed class Rect : Java.Lang.Object
    {
        public Rect() { }
        public Rect(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        public Rect(Rect r) { if (r != null) Set(r); }

        public int Left { get; set; }
        public int Top { get; set; }
        public int Right { get; set; }
        public int Bottom { get; set; }

        public int Width() => Right - Left;
        public int Height() => Bottom - Top;
        public int CenterX() => (Left + Right) >> 1;
        public int CenterY() => (Top + Bottom) >> 1;
        public float ExactCenterX() => (Left + Right) * 0.5f;
        public float ExactCenterY() => (Top + Bottom) * 0.5f;
        public bool IsEmpty => Left >= Right || Top >= Bottom;

        public void Set(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        public void Set(Rect src) => Set(src.Left, src.Top, src.Right, src.Bottom);
        public void SetEmpty() => Set(0, 0, 0, 0);
        public void Inset(int dx, int dy) { Left += dx; Top += dy; Right -= dx; Bottom -= dy; }
        public void Offset(int dx, int dy) { Left += dx; Top += dy; Right += dx; Bottom += dy; }
        public void OffsetTo(int newLeft, int newTop) { Right += newLeft - Left; Bottom += newTop - Top; Left = newLeft; Top = newTop; }
        public bool Contains(int x, int y) => Left < Right && Top < Bottom && x >= Left && x < Right && y >= Top && y < Bottom;
        public bool Contains(int left, int top, int right, int bottom)
            => Left < Right && Top < Bottom && Left <= left && Top <= top && Right >= right && Bottom >= bottom;
        public bool Contains(Rect r) => Contains(r.Left, r.Top, r.Right, r.Bottom);

        public bool Intersect(int left, int top, int right, int bottom)
        {
            if (Left < right && left < Right && Top < bottom && top < Bottom)
            {
                if (Left < left) Left = left;
                if (Top < top) Top = top;
                if (Right > right) Right = right;
                if (Bottom > bottom) Bottom = bottom;
                return true;
            }
            return false;
        }
        public bool Intersect(Rect r) => Intersect(r.Left, r.Top, r.Right, r.Bottom);
        public static bool Intersects(Rect a, Rect b) => a.Left < b.Right && b.Left < a.Right && a.Top < b.Bottom && b.Top < a.Bottom;
        public bool Intersects(int left, int top, int right, int bottom) => Left < right && left < Right && Top < bottom && top < Bottom;

        public void Union(int left, int top, int right, int bottom)
        {
            if (left >= right || top >= bottom) return;
            if (Left < Right && Top < Bottom)
            {
                if (Left > left) Left = left;
                if (Top > top) Top = top;
                if (Right < right) Right = right;
                if (Bottom < bottom) Bottom = bottom;
            }
            else Set(left, top, right, bottom);
        }
        public void Union(Rect r) => Union(r.Left, r.Top, r.Right, r.Bottom);
        public void Union(int x, int y)
        {
            if (x < Left) Left = x; else if (x > Right) Right = x;
            if (y < Top) Top = y; else if (y > Bottom) Bottom = y;
        }
        public void Sort()
        {
            if (Left > Right) { var t = Left; Left = Right; Right = t; }
            if (Top > Bottom) { var t = Top; Top = Bottom; Bottom = t; }
        }

        public string FlattenToString() => Left + " " + Top + " " + Right + " " + Bottom;
        public string ToShortString() => "[" + Left + "," + Top + "][" + Right + "," + Bottom + "]";
        public override string ToString() => "Rect(" + Left + ", " + Top + " - " + Right + ", " + Bottom + ")";
        public override bool Equals(object o) => o is Rect r && r.Left == Left && r.Top == Top && r.Right == Right && r.Bottom == Bottom;
        public override int GetHashCode() => HashCode.Combine(Left, Top, Right, Bottom);

        internal SkiaSharp.SKRectI ToSK() => new SkiaSharp.SKRectI(Left, Top, Right, Bottom);
    }

    [Register("android/graphics/RectF", DoNotGenerateAcw = true)]
    public class RectF : Java.Lang.Object
    {
        public RectF() { }
        public RectF(float left, float top, float right, float bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        public RectF(RectF r) { if (r != null) Set(r); }
        public RectF(Rect r) { if (r != null) Set(r); }

        public float Left { get; set; }
        public float Top { get; set; }
        public float Right { get; set; }
        public float Bottom { get; set; }

        public float Width() => Right - Left;
        public float Height() => Bottom - Top;
        public float CenterX() => (Left + Right) * 0.5f;
        public float CenterY() => (Top + Bottom) * 0.5f;
        public bool IsEmpty => !(Left < Right && Top < Bottom);

        public void Set(float left, float top, float right, float bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        public void Set(RectF src) => Set(src.Left, src.Top, src.Right, src.Bottom);
        public void Set(Rect src) => Set(src.Left, src.Top, src.Right, src.Bottom);
        public void SetEmpty() => Set(0, 0, 0, 0);
        public void Inset(float dx, float dy) { Left += dx; Top += dy; Right -= dx; Bottom -= dy; }
        public void Offset(float dx, float dy) { Left += dx; Top += dy; Right += dx; Bottom += dy; }
        public void OffsetTo(float newLeft, float newTop) { Right += newLeft - Left; Bottom += newTop - Top; Left = newLeft; Top = newTop; }
        public bool Contains(float x, float y) => Left < Right && Top < Bottom && x >= Left && x < Right && y >= Top && y < Bottom;
        public bool Contains(RectF r) => Left < Right && Top < Bottom && Left <= r.Left && Top <= r.Top && Right >= r.Right && Bottom >= r.Bottom;
        public bool Intersect(float left, float top, float right, float bottom)
        {
            if (Left < right && left < Right && Top < bottom && top < Bottom)
            {
                if (Left < left) Left = left;
                if (Top < top) Top = top;
                if (Right > right) Right = right;
                if (Bottom > bottom) Bottom = bottom;
                return true;
            }
            return false;
        }
        public bool Intersect(RectF r) => Intersect(r.Left, r.Top, r.Right, r.Bottom);
        public static bool Intersects(RectF a, RectF b) => a.Left < b.Right && b.Left < a.Right && a.Top < b.Bottom && b.Top < a.Bottom;
        public void Union(float left, float top, float right, float bottom)
        {
            if (left >= right || top >= bottom) return;
            if (Left < Right && Top < Bottom)
            {
                if (Left > left) Left = left;
                if (Top > top) Top = top;
                if (Right < right) Right = right;
                if (Bottom < bottom) Bottom = bottom;
            }
            else Set(left, top, right, bottom);
        }
        public void Union(RectF r) => Union(r.Left, r.Top, r.Right, r.Bottom);
        public void Sort()
        {
            if (Left > Right) { var t = Left; Left = Right; Right = t; }
            if (Top > Bottom) { var t = Top; Top = Bottom; Bottom = t; }
        }
        /// <summary>
        /// Math.Round rounds halves to even here, so 0.5 gives 0 and 2.5 gives 2, whereas Android
        /// rounds halves up, giving 1 and 3.
        /// </summary>
        public void Round(Rect dst) => dst.Set((int)Math.Round(Left), (int)Math.Round(Top), (int)Math.Round(Right), (int)Math.Round(Bottom));
        public void RoundOut(Rect dst) => dst.Set((int)Math.Floor(Left), (int)Math.Floor(Top), (int)Math.Ceiling(Right), (int)Math.Ceiling(Bottom));

        public string ToShortString() => "[" + F(Left) + "," + F(Top) + "][" + F(Right) + "," + F(Bottom) + "]";
        /// <summary>
        /// Floats print through .NET here, so 1f shows as "1" where Android's Java text shows
        /// "1.0"; the same holds for ToShortString and for PointF.ToString.
        /// </summary>
        public override string ToString() => "RectF(" + F(Left) + ", " + F(Top) + ", " + F(Right) + ", " + F(Bottom) + ")";
        static string F(float f) => f.ToString(CultureInfo.InvariantCulture);
        public override bool Equals(object o) => o is RectF r && r.Left == Left && r.Top == Top && r.Right == Right && r.Bottom == Bottom;
        public override int GetHashCode() => HashCode.Combine(Left, Top, Right, Bottom);

        internal SkiaSharp.SKRect ToSK() => new SkiaSharp.SKRect(Left, Top, Right, Bottom);
        internal void SetFrom(SkiaSharp.SKRect r) => Set(r.Left, r.Top, r.Right, r.Bottom);
    }

    [Register("android/graphics/Point", DoNotGenerateAcw = true)]
    public class Point : Java.Lang.Object
    {
        public Point() { }
        public Point(int x, int y) { X = x; Y = y; }
        public Point(Point src) { X = src.X; Y = src.Y; }
        public int X { get; set; }
        public int Y { get; set; }
        public void Set(int x, int y) { X = x; Y = y; }
        public void Offset(int dx, int dy) { X += dx; Y += dy; }
        public void Negate() { X = -X; Y = -Y; }
        public bool Equals(int x, int y) => X == x && Y == y;
        public override bool Equals(object o) => o is Point p && p.X == X && p.Y == Y;
        public override int GetHashCode() => HashCode.Combine(X, Y);
        public override string ToString() => "Point(" + X + ", " + Y + ")";
    }

    [Register("android/graphics/PointF", DoNotGenerateAcw = true)]
    public class PointF : Java.Lang.Object
    {
        public PointF() { }
        public PointF(float x, float y) { X = x; Y = y; }
        public PointF(Point p) { X = p.X; Y = p.Y; }
        public float X { get; set; }
        public float Y { get; set; }
        public void Set(float x, float y) { X = x; Y = y; }
        public void Set(PointF p) { X = p.X; Y = p.Y; }
        public void Offset(float dx, float dy) { X += dx; Y += dy; }
        public void Negate() { X = -X; Y = -Y; }
        public float Length() => (float)Math.Sqrt(X * X + Y * Y);
        public static float Length(float x, float y) => (float)Math.Sqrt(x * x + y * y);
        public bool Equals(float x, float y) => X == x && Y == y;
        public override bool Equals(object o) => o is PointF p && p.X == X && p.Y == Y;
        public override int GetHashCode() => HashCode.Combine(X, Y);
        public override string ToString() => "PointF(" + X.ToString(CultureInfo.InvariantCulture) + ", " + Y.ToString(CultureInfo.InvariantCulture) + ")";
    }
}
