// Stand-in for Android's Android.Graphics.Matrix (Mono.Android): a 3x3 transform kept as a SkiaSharp SKMatrix, with
// Android's set/pre/post semantics (post = applied after the current transform, pre = before).
using System;
using Android.Runtime;
using SkiaSharp;

namespace Android.Graphics
{
    [Register("android/graphics/Matrix", DoNotGenerateAcw = true)]
    public class Matrix : Java.Lang.Object
    {
        public const int MscaleX = 0;
        public const int MskewX = 1;
        public const int MtransX = 2;
        public const int MskewY = 3;
        public const int MscaleY = 4;
        public const int MtransY = 5;
        public const int Mpersp0 = 6;
        public const int Mpersp1 = 7;
        public const int Mpersp2 = 8;

        [Register("android/graphics/Matrix$ScaleToFit", DoNotGenerateAcw = true)]
        public sealed class ScaleToFit : Java.Lang.Enum
        {
            readonly string mName;
            ScaleToFit(string n) { mName = n; }
            public static ScaleToFit Fill { get; } = new ScaleToFit("FILL");
            public static ScaleToFit Start { get; } = new ScaleToFit("START");
            public static ScaleToFit Center { get; } = new ScaleToFit("CENTER");
            public static ScaleToFit End { get; } = new ScaleToFit("END");
            public override string Name() => mName;
            public override string ToString() => mName;
        }

        internal SKMatrix SK = SKMatrix.Identity;

        public Matrix() { }
        public Matrix(Matrix src) { if (src != null) SK = src.SK; }

        public bool IsIdentity => SK.IsIdentity;
        public bool IsAffine => SK.Persp0 == 0 && SK.Persp1 == 0 && SK.Persp2 == 1;
        public bool RectStaysRect()
            => IsAffine && ((SK.SkewX == 0 && SK.SkewY == 0) || (SK.ScaleX == 0 && SK.ScaleY == 0));

        public void Reset() => SK = SKMatrix.Identity;
        public void Set(Matrix src) => SK = src == null ? SKMatrix.Identity : src.SK;

        public void SetTranslate(float dx, float dy) => SK = SKMatrix.CreateTranslation(dx, dy);
        public void SetScale(float sx, float sy) => SK = SKMatrix.CreateScale(sx, sy);
        public void SetScale(float sx, float sy, float px, float py) => SK = SKMatrix.CreateScale(sx, sy, px, py);
        public void SetRotate(float degrees) => SK = SKMatrix.CreateRotationDegrees(degrees);
        public void SetRotate(float degrees, float px, float py) => SK = SKMatrix.CreateRotationDegrees(degrees, px, py);
        public void SetSkew(float kx, float ky) => SK = SKMatrix.CreateSkew(kx, ky);
        public void SetSkew(float kx, float ky, float px, float py)
            => SK = SKMatrix.CreateTranslation(px, py).PreConcat(SKMatrix.CreateSkew(kx, ky)).PreConcat(SKMatrix.CreateTranslation(-px, -py));
        public void SetSinCos(float sinValue, float cosValue)
            => SK = new SKMatrix(cosValue, -sinValue, 0, sinValue, cosValue, 0, 0, 0, 1);
        public bool SetConcat(Matrix a, Matrix b) { SK = SKMatrix.Concat(a.SK, b.SK); return true; }

        public bool PreTranslate(float dx, float dy) { SK = SK.PreConcat(SKMatrix.CreateTranslation(dx, dy)); return true; }
        public bool PreScale(float sx, float sy) { SK = SK.PreConcat(SKMatrix.CreateScale(sx, sy)); return true; }
        public bool PreScale(float sx, float sy, float px, float py) { SK = SK.PreConcat(SKMatrix.CreateScale(sx, sy, px, py)); return true; }
        public bool PreRotate(float degrees) { SK = SK.PreConcat(SKMatrix.CreateRotationDegrees(degrees)); return true; }
        public bool PreRotate(float degrees, float px, float py) { SK = SK.PreConcat(SKMatrix.CreateRotationDegrees(degrees, px, py)); return true; }
        public bool PreSkew(float kx, float ky) { SK = SK.PreConcat(SKMatrix.CreateSkew(kx, ky)); return true; }
        public bool PreConcat(Matrix other) { SK = SK.PreConcat(other.SK); return true; }

        public bool PostTranslate(float dx, float dy) { SK = SK.PostConcat(SKMatrix.CreateTranslation(dx, dy)); return true; }
        public bool PostScale(float sx, float sy) { SK = SK.PostConcat(SKMatrix.CreateScale(sx, sy)); return true; }
        public bool PostScale(float sx, float sy, float px, float py) { SK = SK.PostConcat(SKMatrix.CreateScale(sx, sy, px, py)); return true; }
        public bool PostRotate(float degrees) { SK = SK.PostConcat(SKMatrix.CreateRotationDegrees(degrees)); return true; }
        public bool PostRotate(float degrees, float px, float py) { SK = SK.PostConcat(SKMatrix.CreateRotationDegrees(degrees, px, py)); return true; }
        public bool PostSkew(float kx, float ky) { SK = SK.PostConcat(SKMatrix.CreateSkew(kx, ky)); return true; }
        public bool PostConcat(Matrix other) { SK = SK.PostConcat(other.SK); return true; }

        /// <summary>
        /// Android hands inverse straight to native code, so a null inverse throws there. This stub
        /// accepts null and only reports whether SK can be inverted.
        /// </summary>
        public bool Invert(Matrix inverse)
        {
            if (!SK.TryInvert(out var inv)) return false;
            if (inverse != null) inverse.SK = inv;
            return true;
        }

        public void GetValues(float[] values)
        {
            // Android throws ArrayIndexOutOfBoundsException for a short array and
            // NullPointerException for null. This stub throws its IndexOutOfBoundsException in
            // both cases, so a catch written for one of Android's narrower types will not catch it
            // here.
            if (values == null || values.Length < 9) throw new Java.Lang.IndexOutOfBoundsException();
            SK.GetValues(values);
        }

        public void SetValues(float[] values)
        {
            // This has the same null and short-array check as GetValues, and it throws
            // IndexOutOfBoundsException where Android throws ArrayIndexOutOfBoundsException or
            // NullPointerException.
            if (values == null || values.Length < 9) throw new Java.Lang.IndexOutOfBoundsException();
            SK = new SKMatrix(values[0], values[1], values[2], values[3], values[4], values[5], values[6], values[7], values[8]);
        }

        public bool MapRect(RectF rect) => MapRect(rect, rect);

        public bool MapRect(RectF dst, RectF src)
        {
            dst.SetFrom(SK.MapRect(src.ToSK()));
            return RectStaysRect();
        }

        public void MapPoints(float[] pts) => MapPoints(pts, 0, pts, 0, pts.Length / 2);
        public void MapPoints(float[] dst, float[] src) => MapPoints(dst, 0, src, 0, src.Length / 2);
        public void MapPoints(float[] dst, int dstIndex, float[] src, int srcIndex, int pointCount)
        {
            var tmp = new float[pointCount * 2];
            for (int i = 0; i < pointCount; i++)
            {
                var p = SK.MapPoint(src[srcIndex + 2 * i], src[srcIndex + 2 * i + 1]);
                tmp[2 * i] = p.X;
                tmp[2 * i + 1] = p.Y;
            }
            Array.Copy(tmp, 0, dst, dstIndex, tmp.Length);
        }

        public void MapVectors(float[] vecs)
        {
            for (int i = 0; i + 1 < vecs.Length; i += 2)
            {
                var p = SK.MapVector(vecs[i], vecs[i + 1]);
                vecs[i] = p.X;
                vecs[i + 1] = p.Y;
            }
        }

        public float MapRadius(float radius) => SK.MapRadius(radius);

        public bool SetRectToRect(RectF src, RectF dst, ScaleToFit stf)
        {
            if (src.IsEmpty) { Reset(); return false; }
            if (dst.IsEmpty) { SK = new SKMatrix(0, 0, 0, 0, 0, 0, 0, 0, 1); return true; }
            float sx = dst.Width() / src.Width(), sy = dst.Height() / src.Height();
            float tx, ty;
            if (stf == ScaleToFit.Fill)
            {
                tx = dst.Left - src.Left * sx;
                ty = dst.Top - src.Top * sy;
            }
            else
            {
                var s = Math.Min(sx, sy);
                sx = sy = s;
                tx = dst.Left - src.Left * s;
                ty = dst.Top - src.Top * s;
                float diffX = dst.Width() - src.Width() * s, diffY = dst.Height() - src.Height() * s;
                if (stf == ScaleToFit.Center) { tx += diffX / 2; ty += diffY / 2; }
                else if (stf == ScaleToFit.End) { tx += diffX; ty += diffY; }
            }
            SK = new SKMatrix(sx, 0, tx, 0, sy, ty, 0, 0, 1);
            return true;
        }

        public override bool Equals(object obj) => obj is Matrix m && m.SK == SK;
        public override int GetHashCode() => SK.GetHashCode();
        public override string ToString() => "Matrix{" + ToShortString() + "}";
        public string ToShortString()
        {
            var v = new float[9];
            SK.GetValues(v);
            return "[" + v[0] + ", " + v[1] + ", " + v[2] + "][" + v[3] + ", " + v[4] + ", " + v[5] + "][" + v[6] + ", " + v[7] + ", " + v[8] + "]";
        }
    }
}
