using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace PrideFen.Imaging
{
    /// <summary>
    /// Draws a bitmap cut to a circle, for profile pictures: the largest centred square of the
    /// bitmap fills the circle, an optional background colour shows through transparent pixels,
    /// and strokes added with AddStroke are drawn as rings from the edge inwards.
    /// </summary>
    public class CircleDrawable : Drawable
    {
        /// <summary>
        /// PixelFormat.TRANSLUCENT: the corners outside the circle are see-through.
        /// </summary>
        private const int TranslucentOpacity = -3;

        private readonly Bitmap _circleBitmap;
        private readonly bool _antiAlias;
        private readonly Paint _bitmapPaint;
        private Paint _backgroundPaint;
        private readonly List<KeyValuePair<float, Paint>> _strokes = new List<KeyValuePair<float, Paint>>();

        /// <summary>
        /// antiAlias smooths the circle's edge and the strokes.
        /// </summary>
        public CircleDrawable(Bitmap bitmap, bool antiAlias)
        {
            _antiAlias = antiAlias;
            _circleBitmap = bitmap == null ? null : CropToCircle(bitmap);
            _bitmapPaint = new Paint();
            _bitmapPaint.AntiAlias = antiAlias;
            _bitmapPaint.Dither = true;
        }

        /// <summary>
        /// The circular copy of the bitmap that is drawn: transparent outside the circle.
        /// </summary>
        public Bitmap CircleBitmap
        {
            get { return _circleBitmap; }
        }

        public CircleDrawable SetBackgroundColor(Color color)
        {
            _backgroundPaint = new Paint();
            _backgroundPaint.AntiAlias = _antiAlias;
            _backgroundPaint.SetStyle(Paint.Style.Fill);
            _backgroundPaint.Color = color;
            InvalidateSelf();
            return this;
        }

        /// <summary>
        /// Adds a ring of the given width inside the rings added before it.
        /// </summary>
        public CircleDrawable AddStroke(float width, Color color)
        {
            var paint = new Paint();
            paint.AntiAlias = _antiAlias;
            paint.SetStyle(Paint.Style.Stroke);
            paint.StrokeWidth = width;
            paint.Color = color;
            _strokes.Add(new KeyValuePair<float, Paint>(width, paint));
            InvalidateSelf();
            return this;
        }

        public override int IntrinsicWidth
        {
            get { return _circleBitmap?.Width ?? -1; }
        }

        public override int IntrinsicHeight
        {
            get { return _circleBitmap?.Height ?? -1; }
        }

        public override int Opacity
        {
            get { return TranslucentOpacity; }
        }

        public override void SetAlpha(int alpha)
        {
            _bitmapPaint.Alpha = alpha;
            InvalidateSelf();
        }

        public override void SetColorFilter(ColorFilter colorFilter)
        {
            _bitmapPaint.SetColorFilter(colorFilter);
            InvalidateSelf();
        }

        public override void Draw(Canvas canvas)
        {
            Rect bounds = Bounds;
            int size = Math.Min(bounds.Width(), bounds.Height());
            if (size <= 0 && _circleBitmap != null)
            {
                bounds = new Rect(0, 0, _circleBitmap.Width, _circleBitmap.Height);
                size = _circleBitmap.Width;
            }
            if (size <= 0)
            {
                return;
            }

            float cx = bounds.ExactCenterX();
            float cy = bounds.ExactCenterY();
            float radius = size / 2f;

            if (_backgroundPaint != null)
            {
                canvas.DrawCircle(cx, cy, radius, _backgroundPaint);
            }

            if (_circleBitmap != null)
            {
                var dst = new Rect((int)(cx - radius), (int)(cy - radius), (int)(cx + radius), (int)(cy + radius));
                canvas.DrawBitmap(_circleBitmap, new Rect(0, 0, _circleBitmap.Width, _circleBitmap.Height), dst, _bitmapPaint);
            }

            // Each ring is drawn on the middle of its own band, so rings sit side by side from the
            // edge inwards.
            float inset = 0;
            foreach (var stroke in _strokes)
            {
                float ringRadius = radius - inset - stroke.Key / 2f;
                if (ringRadius <= 0)
                {
                    break;
                }
                canvas.DrawCircle(cx, cy, ringRadius, stroke.Value);
                inset += stroke.Key;
            }
        }

        /// <summary>
        /// Copies the centred square of the bitmap, leaving the pixels outside the inscribed circle
        /// transparent.
        /// </summary>
        private static Bitmap CropToCircle(Bitmap source)
        {
            int size = Math.Min(source.Width, source.Height);
            int left = (source.Width - size) / 2;
            int top = (source.Height - size) / 2;
            Bitmap output = Bitmap.CreateBitmap(size, size, Bitmap.Config.Argb8888);

            float r = size / 2f;
            float r2 = r * r;
            for (int y = 0; y < size; y++)
            {
                float dy = y + 0.5f - r;
                for (int x = 0; x < size; x++)
                {
                    float dx = x + 0.5f - r;
                    if (dx * dx + dy * dy <= r2)
                    {
                        output.SetPixel(x, y, new Color(source.GetPixel(left + x, top + y)));
                    }
                }
            }
            return output;
        }
    }
}
