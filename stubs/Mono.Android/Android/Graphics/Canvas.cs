// Stand-in for Android's Android.Graphics.Canvas (Mono.Android): draws into a Bitmap through a SkiaSharp SKCanvas
// (bitmaps, colours, lines, rects, ovals, circles, arcs, paths, text, save/restore and transforms). A Canvas made
// without a bitmap (e.g. one a view is asked to draw on) records nothing until SetBitmap.
using System;
using Android.Runtime;
using SkiaSharp;

namespace Android.Graphics
{
    [Register("android/graphics/Canvas", DoNotGenerateAcw = true)]
    public class Canvas : Java.Lang.Object
    {
        SKCanvas mCanvas;
        Bitmap mBitmap;
        int mWidth, mHeight;

        public Canvas() { }
        public Canvas(Bitmap bitmap) { SetBitmap(bitmap); }

        /// <summary>A canvas of the given size that draws nowhere (used when laying out or drawing views off-screen).</summary>
        internal Canvas(int width, int height)
        {
            mWidth = width;
            mHeight = height;
            mCanvas = new SKCanvas(new SKBitmap(Math.Max(1, width), Math.Max(1, height)));
        }

        public void SetBitmap(Bitmap bitmap)
        {
            mCanvas?.Dispose();
            mBitmap = bitmap;
            if (bitmap == null) { mCanvas = null; mWidth = mHeight = 0; return; }
            if (!bitmap.IsMutable) throw new Java.Lang.IllegalStateException("Immutable bitmap passed to Canvas constructor");
            mCanvas = new SKCanvas(bitmap.SKBitmap);
            mWidth = bitmap.Width;
            mHeight = bitmap.Height;
        }

        public int Width => mWidth;
        public int Height => mHeight;
        public int Density { get; set; } = 160;
        public bool IsHardwareAccelerated => false;
        public bool IsOpaque => mBitmap != null && !mBitmap.HasAlpha;
        public int SaveCount => mCanvas?.SaveCount ?? 1;

        /// <summary>The SkiaSharp canvas (null if no bitmap is set).</summary>
        public SKCanvas SKCanvas => mCanvas;

        static SKSamplingOptions Sampling(Paint p)
            => p != null && p.FilterBitmap ? new SKSamplingOptions(SKFilterMode.Linear, SKMipmapMode.None) : new SKSamplingOptions(SKFilterMode.Nearest);

        // ---- state ----
        public int Save() => mCanvas?.Save() ?? 1;
        public int SaveLayer(RectF bounds, Paint paint) => mCanvas == null ? 1 : (bounds == null ? mCanvas.SaveLayer(paint?.SK) : mCanvas.SaveLayer(bounds.ToSK(), paint?.SK));
        public int SaveLayer(float left, float top, float right, float bottom, Paint paint) => SaveLayer(new RectF(left, top, right, bottom), paint);
        public int SaveLayerAlpha(RectF bounds, int alpha)
        {
            using var p = new SKPaint { Color = new SKColor(0, 0, 0, (byte)alpha) };
            return mCanvas == null ? 1 : (bounds == null ? mCanvas.SaveLayer(p) : mCanvas.SaveLayer(bounds.ToSK(), p));
        }
        public void Restore()
        {
            if (mCanvas != null && mCanvas.SaveCount <= 1)
                throw new Java.Lang.IllegalStateException("Underflow in restore - more restores than saves");
            mCanvas?.Restore();
        }
        public void RestoreToCount(int saveCount) => mCanvas?.RestoreToCount(saveCount);

        public void Translate(float dx, float dy) => mCanvas?.Translate(dx, dy);
        public void Scale(float sx, float sy) => mCanvas?.Scale(sx, sy);
        public void Scale(float sx, float sy, float px, float py) => mCanvas?.Scale(sx, sy, px, py);
        public void Rotate(float degrees) => mCanvas?.RotateDegrees(degrees);
        public void Rotate(float degrees, float px, float py) => mCanvas?.RotateDegrees(degrees, px, py);
        public void Skew(float sx, float sy) => mCanvas?.Skew(sx, sy);
        public void Concat(Matrix matrix) { if (mCanvas != null && matrix != null) { var m = matrix.SK; mCanvas.Concat(in m); } }

        public Matrix Matrix
        {
            get { var m = new Matrix(); if (mCanvas != null) m.SK = mCanvas.TotalMatrix; return m; }
            set { if (mCanvas == null) return; var m = value?.SK ?? SKMatrix.Identity; mCanvas.SetMatrix(in m); }
        }
        public void SetMatrix(Matrix matrix) => Matrix = matrix;
        public void GetMatrix(Matrix ctm) { if (ctm != null && mCanvas != null) ctm.SK = mCanvas.TotalMatrix; }

        // ---- clipping ----
        public bool ClipRect(Rect rect) { mCanvas?.ClipRect(new SKRect(rect.Left, rect.Top, rect.Right, rect.Bottom), SKClipOperation.Intersect, false); return true; }
        public bool ClipRect(RectF rect) { mCanvas?.ClipRect(rect.ToSK(), SKClipOperation.Intersect, false); return true; }
        public bool ClipRect(float left, float top, float right, float bottom) => ClipRect(new RectF(left, top, right, bottom));
        public bool ClipRect(int left, int top, int right, int bottom) => ClipRect(new RectF(left, top, right, bottom));
        public bool ClipPath(Path path) { mCanvas?.ClipPath(path.SK, SKClipOperation.Intersect, true); return true; }
        public bool ClipOutRect(RectF rect) { mCanvas?.ClipRect(rect.ToSK(), SKClipOperation.Difference, false); return true; }
        public bool GetClipBounds(Rect bounds)
        {
            if (mCanvas == null) { bounds?.Set(0, 0, mWidth, mHeight); return mWidth > 0; }
            var r = mCanvas.LocalClipBounds;
            bounds?.Set((int)Math.Floor(r.Left), (int)Math.Floor(r.Top), (int)Math.Ceiling(r.Right), (int)Math.Ceiling(r.Bottom));
            return !r.IsEmpty;
        }
        public Rect ClipBounds { get { var r = new Rect(); GetClipBounds(r); return r; } }
        /// <summary>
        /// The edge type is ignored in this stub, and without a bitmap every rectangle is rejected.
        /// </summary>
        public bool QuickReject(RectF rect, EdgeType type) => mCanvas?.QuickReject(rect.ToSK()) ?? true;

        public enum EdgeType { Aa = 1, Bw = 0 }

        // ---- drawing ----
        public void DrawColor(Color color) => mCanvas?.DrawColor(color.ToSK(), SKBlendMode.SrcOver);
        public void DrawColor(int color) => DrawColor(new Color(color));
        public void DrawColor(Color color, PorterDuff.Mode mode) => mCanvas?.DrawColor(color.ToSK(), mode?.Blend ?? SKBlendMode.SrcOver);
        public void DrawARGB(int a, int r, int g, int b) => DrawColor(new Color(r, g, b, a));
        public void DrawRGB(int r, int g, int b) => DrawColor(new Color(r, g, b));
        public void DrawPaint(Paint paint) => mCanvas?.DrawPaint(paint.SK);

        public void DrawBitmap(Bitmap bitmap, float left, float top, Paint paint)
            => mCanvas?.DrawBitmap(bitmap.SKBitmap, left, top, Sampling(paint), paint?.SK);
        public void DrawBitmap(Bitmap bitmap, Rect src, Rect dst, Paint paint)
            => DrawBitmap(bitmap, src, new RectF(dst), paint);
        public void DrawBitmap(Bitmap bitmap, Rect src, RectF dst, Paint paint)
        {
            if (mCanvas == null) return;
            var s = src == null ? new SKRect(0, 0, bitmap.Width, bitmap.Height) : new SKRect(src.Left, src.Top, src.Right, src.Bottom);
            mCanvas.DrawBitmap(bitmap.SKBitmap, s, dst.ToSK(), Sampling(paint), paint?.SK);
        }
        public void DrawBitmap(Bitmap bitmap, Matrix matrix, Paint paint)
        {
            if (mCanvas == null) return;
            mCanvas.Save();
            var m = matrix?.SK ?? SKMatrix.Identity;
            mCanvas.Concat(in m);
            mCanvas.DrawBitmap(bitmap.SKBitmap, 0, 0, Sampling(paint), paint?.SK);
            mCanvas.Restore();
        }
        public void DrawBitmap(int[] colors, int offset, int stride, float x, float y, int width, int height, bool hasAlpha, Paint paint)
        {
            using var b = Bitmap.CreateBitmap(colors, offset, stride, width, height, Bitmap.Config.Argb8888);
            DrawBitmap(b, x, y, paint);
        }

        public void DrawLine(float startX, float startY, float stopX, float stopY, Paint paint)
            => mCanvas?.DrawLine(startX, startY, stopX, stopY, StrokeOf(paint));
        public void DrawLines(float[] pts, Paint paint) => DrawLines(pts, 0, pts.Length, paint);
        public void DrawLines(float[] pts, int offset, int count, Paint paint)
        {
            for (int i = offset; i + 3 < offset + count; i += 4)
                DrawLine(pts[i], pts[i + 1], pts[i + 2], pts[i + 3], paint);
        }
        public void DrawPoint(float x, float y, Paint paint) => mCanvas?.DrawPoint(x, y, paint.SK);
        public void DrawPoints(float[] pts, Paint paint) { for (int i = 0; i + 1 < pts.Length; i += 2) DrawPoint(pts[i], pts[i + 1], paint); }

        // Android draws lines with the paint's stroke whatever its style.
        static SKPaint StrokeOf(Paint paint)
        {
            if (paint.SK.Style == SKPaintStyle.Stroke) return paint.SK;
            var p = paint.SK.Clone();
            p.Style = SKPaintStyle.Stroke;
            return p;
        }

        public void DrawRect(Rect r, Paint paint) => mCanvas?.DrawRect(new SKRect(r.Left, r.Top, r.Right, r.Bottom), paint.SK);
        public void DrawRect(RectF rect, Paint paint) => mCanvas?.DrawRect(rect.ToSK(), paint.SK);
        public void DrawRect(float left, float top, float right, float bottom, Paint paint) => mCanvas?.DrawRect(new SKRect(left, top, right, bottom), paint.SK);
        public void DrawRoundRect(RectF rect, float rx, float ry, Paint paint) => mCanvas?.DrawRoundRect(rect.ToSK(), rx, ry, paint.SK);
        public void DrawRoundRect(float left, float top, float right, float bottom, float rx, float ry, Paint paint)
            => mCanvas?.DrawRoundRect(new SKRect(left, top, right, bottom), rx, ry, paint.SK);
        public void DrawOval(RectF oval, Paint paint) => mCanvas?.DrawOval(oval.ToSK(), paint.SK);
        public void DrawOval(float left, float top, float right, float bottom, Paint paint) => mCanvas?.DrawOval(new SKRect(left, top, right, bottom), paint.SK);
        public void DrawCircle(float cx, float cy, float radius, Paint paint) => mCanvas?.DrawCircle(cx, cy, radius, paint.SK);
        public void DrawArc(RectF oval, float startAngle, float sweepAngle, bool useCenter, Paint paint)
            => mCanvas?.DrawArc(oval.ToSK(), startAngle, sweepAngle, useCenter, paint.SK);
        public void DrawArc(float left, float top, float right, float bottom, float startAngle, float sweepAngle, bool useCenter, Paint paint)
            => DrawArc(new RectF(left, top, right, bottom), startAngle, sweepAngle, useCenter, paint);
        public void DrawPath(Path path, Paint paint) => mCanvas?.DrawPath(path.SK, paint.SK);

        public void DrawText(string text, float x, float y, Paint paint)
        {
            if (mCanvas == null || string.IsNullOrEmpty(text)) return;
            mCanvas.DrawText(text, x, y, paint.TextAlign.SK, paint.Font, paint.SK);
        }
        public void DrawText(string text, int start, int end, float x, float y, Paint paint) => DrawText(text.Substring(start, end - start), x, y, paint);
        public void DrawText(char[] text, int index, int count, float x, float y, Paint paint) => DrawText(new string(text, index, count), x, y, paint);
        public void DrawText(Java.Lang.ICharSequence text, int start, int end, float x, float y, Paint paint) => DrawText(text.ToString(), start, end, x, y, paint);
        public void DrawTextOnPath(string text, Path path, float hOffset, float vOffset, Paint paint)
        {
            if (mCanvas == null || string.IsNullOrEmpty(text)) return;
            mCanvas.DrawTextOnPath(text, path.SK, hOffset, vOffset, paint.TextAlign.SK, paint.Font, paint.SK);
        }
    }
}
