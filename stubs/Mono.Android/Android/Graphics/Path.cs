// Stand-in for Android's Android.Graphics.Path (Mono.Android): a geometric path kept in a SkiaSharp SKPath.
using System;
using Android.Runtime;
using SkiaSharp;

namespace Android.Graphics
{
    [Register("android/graphics/Path", DoNotGenerateAcw = true)]
    public class Path : Java.Lang.Object
    {
        public sealed class Direction : Java.Lang.Enum
        {
            readonly string mName;
            internal readonly SKPathDirection SK;
            Direction(string n, SKPathDirection d) { mName = n; SK = d; }
            public static Direction Cw { get; } = new Direction("CW", SKPathDirection.Clockwise);
            public static Direction Ccw { get; } = new Direction("CCW", SKPathDirection.CounterClockwise);
            public override string Name() => mName;
            public override string ToString() => mName;
        }

        public sealed class FillType : Java.Lang.Enum
        {
            readonly string mName;
            internal readonly SKPathFillType SK;
            FillType(string n, SKPathFillType d) { mName = n; SK = d; }
            public static FillType Winding { get; } = new FillType("WINDING", SKPathFillType.Winding);
            public static FillType EvenOdd { get; } = new FillType("EVEN_ODD", SKPathFillType.EvenOdd);
            public static FillType InverseWinding { get; } = new FillType("INVERSE_WINDING", SKPathFillType.InverseWinding);
            public static FillType InverseEvenOdd { get; } = new FillType("INVERSE_EVEN_ODD", SKPathFillType.InverseEvenOdd);
            public override string Name() => mName;
            public override string ToString() => mName;
        }

        internal SKPath SK = new SKPath();
        FillType mFill = FillType.Winding;

        public Path() { }
        public Path(Path src) { if (src != null) { SK = new SKPath(src.SK); mFill = src.mFill; } }

        public bool IsEmpty => SK.IsEmpty;
        public bool IsConvex => SK.IsConvex;
        public bool IsInverseFillType => mFill == FillType.InverseWinding || mFill == FillType.InverseEvenOdd;
        public FillType GetFillType() => mFill;
        public void SetFillType(FillType ft) { mFill = ft ?? FillType.Winding; SK.FillType = mFill.SK; }

        /// <summary>
        /// Android's reset keeps the current fill type. This one sets it back to winding.
        /// </summary>
        public void Reset() { SK.Reset(); SetFillType(FillType.Winding); }
        public void Rewind() => SK.Reset();
        public void Set(Path src) { SK = new SKPath(src.SK); mFill = src.mFill; }

        public void MoveTo(float x, float y) => SK.MoveTo(x, y);
        public void RMoveTo(float dx, float dy) => SK.RMoveTo(dx, dy);
        public void LineTo(float x, float y) => SK.LineTo(x, y);
        public void RLineTo(float dx, float dy) => SK.RLineTo(dx, dy);
        public void QuadTo(float x1, float y1, float x2, float y2) => SK.QuadTo(x1, y1, x2, y2);
        public void RQuadTo(float dx1, float dy1, float dx2, float dy2) => SK.RQuadTo(dx1, dy1, dx2, dy2);
        public void CubicTo(float x1, float y1, float x2, float y2, float x3, float y3) => SK.CubicTo(x1, y1, x2, y2, x3, y3);
        public void RCubicTo(float x1, float y1, float x2, float y2, float x3, float y3) => SK.RCubicTo(x1, y1, x2, y2, x3, y3);
        public void ArcTo(RectF oval, float startAngle, float sweepAngle) => SK.ArcTo(oval.ToSK(), startAngle, sweepAngle, false);
        public void ArcTo(RectF oval, float startAngle, float sweepAngle, bool forceMoveTo) => SK.ArcTo(oval.ToSK(), startAngle, sweepAngle, forceMoveTo);
        public void Close() => SK.Close();

        public void AddRect(RectF rect, Direction dir) => SK.AddRect(rect.ToSK(), dir?.SK ?? SKPathDirection.Clockwise);
        public void AddRect(float left, float top, float right, float bottom, Direction dir) => AddRect(new RectF(left, top, right, bottom), dir);
        public void AddOval(RectF oval, Direction dir) => SK.AddOval(oval.ToSK(), dir?.SK ?? SKPathDirection.Clockwise);
        public void AddCircle(float x, float y, float radius, Direction dir) => SK.AddCircle(x, y, radius, dir?.SK ?? SKPathDirection.Clockwise);
        public void AddArc(RectF oval, float startAngle, float sweepAngle) => SK.AddArc(oval.ToSK(), startAngle, sweepAngle);
        public void AddRoundRect(RectF rect, float rx, float ry, Direction dir) => SK.AddRoundRect(rect.ToSK(), rx, ry, dir?.SK ?? SKPathDirection.Clockwise);
        public void AddRoundRect(RectF rect, float[] radii, Direction dir)
        {
            var rr = new SKRoundRect();
            rr.SetRectRadii(rect.ToSK(), new[] { new SKPoint(radii[0], radii[1]), new SKPoint(radii[2], radii[3]), new SKPoint(radii[4], radii[5]), new SKPoint(radii[6], radii[7]) });
            SK.AddRoundRect(rr, dir?.SK ?? SKPathDirection.Clockwise);
        }
        public void AddPath(Path src) => SK.AddPath(src.SK);
        public void AddPath(Path src, float dx, float dy) => SK.AddPath(src.SK, dx, dy);
        public void AddPath(Path src, Matrix matrix) { var m = matrix.SK; SK.AddPath(src.SK, in m); }

        public void Offset(float dx, float dy) => SK.Offset(dx, dy);
        public void Transform(Matrix matrix) { var m = matrix.SK; SK.Transform(in m); }
        /// <summary>
        /// Android writes the result into this path when dst is null. Here a null dst throws, so
        /// pass this path itself as dst to transform in place.
        /// </summary>
        public void Transform(Matrix matrix, Path dst) { var m = matrix.SK; var copy = new SKPath(SK); copy.Transform(in m); dst.SK = copy; }
        /// <summary>
        /// Android moves only the last point and keeps every segment type. This stub rebuilds the
        /// path from its points as one MoveTo followed by straight lines, so any curves, closes and
        /// extra contours turn into plain lines.
        /// </summary>
        public void SetLastPoint(float dx, float dy)
        {
            if (SK.PointCount == 0) { SK.MoveTo(dx, dy); return; }
            var pts = SK.Points;
            pts[pts.Length - 1] = new SKPoint(dx, dy);
            var n = new SKPath();
            // rebuild: simplest faithful approach for the common moveTo/lineTo case
            n.MoveTo(pts[0]);
            for (int i = 1; i < pts.Length; i++) n.LineTo(pts[i]);
            SK = n;
        }

        public void ComputeBounds(RectF bounds, bool exact)
        {
            var r = exact ? SK.TightBounds : SK.Bounds;
            bounds.SetFrom(r);
        }

        public void IncReserve(int extraPtCount) { }
    }
}
