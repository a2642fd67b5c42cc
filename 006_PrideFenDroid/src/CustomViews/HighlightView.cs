using System;
using Android.Graphics;

namespace PrideFen.Droid.CustomViews
{
    /// <summary>
    /// The crop box shown over a CropImageView. The box is kept in image pixels (CropRect); it is
    /// drawn and touched in view pixels through the image view's matrix. Dragging inside moves
    /// it, dragging near an edge resizes it, and it never leaves the image.
    /// </summary>
    public class HighlightView
    {
        /// <summary>
        /// Parts of the box a touch can hit; the grow flags combine at the corners.
        /// </summary>
        public const int GrowNone = 1 << 0;
        public const int GrowLeftEdge = 1 << 1;
        public const int GrowRightEdge = 1 << 2;
        public const int GrowTopEdge = 1 << 3;
        public const int GrowBottomEdge = 1 << 4;
        public const int Move = 1 << 5;

        /// <summary>
        /// How close to an edge, in view pixels, a touch must be to resize instead of move.
        /// </summary>
        private const float HysteresisPixels = 20f;

        /// <summary>
        /// Smallest box side, in image pixels.
        /// </summary>
        private const float MinSize = 25f;

        private readonly CropImageView _owner;
        private Matrix _matrix;
        private RectF _imageRect;
        private RectF _cropRect;
        private bool _maintainAspectRatio;
        private float _initialAspectRatio;
        private readonly Paint _outlinePaint;
        private readonly Paint _outsidePaint;

        public HighlightView(CropImageView context)
        {
            _owner = context;
            _outlinePaint = new Paint();
            _outlinePaint.AntiAlias = true;
            _outlinePaint.StrokeWidth = 3f;
            _outlinePaint.SetStyle(Paint.Style.Stroke);
            _outlinePaint.Color = Color.White;

            _outsidePaint = new Paint();
            _outsidePaint.SetARGB(125, 50, 50, 50);
            _outsidePaint.SetStyle(Paint.Style.Fill);
        }

        /// <summary>
        /// A focused box is drawn with the area outside it dimmed and is the one touches act on.
        /// </summary>
        public bool Focused { get; set; }

        public bool Hidden { get; set; }

        /// <summary>
        /// The box in image pixels, rounded down.
        /// </summary>
        public Rect CropRect
        {
            get
            {
                return new Rect((int)_cropRect.Left, (int)_cropRect.Top, (int)_cropRect.Right, (int)_cropRect.Bottom);
            }
        }

        /// <summary>
        /// The box in view pixels.
        /// </summary>
        public Rect DrawRect
        {
            get
            {
                RectF r = ToView(_cropRect);
                return new Rect((int)Math.Round(r.Left), (int)Math.Round(r.Top), (int)Math.Round(r.Right), (int)Math.Round(r.Bottom));
            }
        }

        /// <summary>
        /// matrix maps image pixels to view pixels; imageRect is the whole image and cropRect the
        /// starting box, both in image pixels. With maintainAspectRatio a resize keeps the box's
        /// starting proportions.
        /// </summary>
        public void Setup(Matrix m, Rect imageRect, RectF cropRect, bool maintainAspectRatio)
        {
            _matrix = m;
            _imageRect = new RectF(imageRect.Left, imageRect.Top, imageRect.Right, imageRect.Bottom);
            _cropRect = new RectF(cropRect.Left, cropRect.Top, cropRect.Right, cropRect.Bottom);
            _maintainAspectRatio = maintainAspectRatio;
            float height = _cropRect.Bottom - _cropRect.Top;
            _initialAspectRatio = height == 0 ? 1f : (_cropRect.Right - _cropRect.Left) / height;
        }

        /// <summary>
        /// Which part of the box a touch at (x, y), in view pixels, lands on.
        /// </summary>
        public int GetHit(float x, float y)
        {
            Rect r = DrawRect;
            int retval = GrowNone;

            bool verticalCheck = (y >= r.Top - HysteresisPixels) && (y < r.Bottom + HysteresisPixels);
            bool horizCheck = (x >= r.Left - HysteresisPixels) && (x < r.Right + HysteresisPixels);

            if ((Math.Abs(r.Left - x) < HysteresisPixels) && verticalCheck)
                retval |= GrowLeftEdge;
            if ((Math.Abs(r.Right - x) < HysteresisPixels) && verticalCheck)
                retval |= GrowRightEdge;
            if ((Math.Abs(r.Top - y) < HysteresisPixels) && horizCheck)
                retval |= GrowTopEdge;
            if ((Math.Abs(r.Bottom - y) < HysteresisPixels) && horizCheck)
                retval |= GrowBottomEdge;

            if (retval == GrowNone && x > r.Left && x < r.Right && y > r.Top && y < r.Bottom)
                retval = Move;

            return retval;
        }

        /// <summary>
        /// Applies a finger movement of (dx, dy) view pixels to the part that was hit.
        /// </summary>
        public void HandleMotion(int edge, float dx, float dy)
        {
            if (edge == GrowNone)
                return;

            ToImageVector(dx, dy, out float ix, out float iy);

            if (edge == Move)
            {
                MoveBy(ix, iy);
                return;
            }

            float left = _cropRect.Left, top = _cropRect.Top, right = _cropRect.Right, bottom = _cropRect.Bottom;
            if ((edge & GrowLeftEdge) != 0) left += ix;
            if ((edge & GrowRightEdge) != 0) right += ix;
            if ((edge & GrowTopEdge) != 0) top += iy;
            if ((edge & GrowBottomEdge) != 0) bottom += iy;

            if (right - left < MinSize)
            {
                if ((edge & GrowLeftEdge) != 0) left = right - MinSize; else right = left + MinSize;
            }
            if (bottom - top < MinSize)
            {
                if ((edge & GrowTopEdge) != 0) top = bottom - MinSize; else bottom = top + MinSize;
            }

            if (_maintainAspectRatio)
            {
                bool widthLeads = (edge & (GrowLeftEdge | GrowRightEdge)) != 0;
                float centerX = (left + right) / 2f;
                float centerY = (top + bottom) / 2f;
                if (widthLeads)
                {
                    float height = (right - left) / _initialAspectRatio;
                    top = centerY - height / 2f;
                    bottom = centerY + height / 2f;
                }
                else
                {
                    float width = (bottom - top) * _initialAspectRatio;
                    left = centerX - width / 2f;
                    right = centerX + width / 2f;
                }
            }

            // A box that would leave the image is shifted back in, and shrunk if it is larger.
            float w = Math.Min(right - left, _imageRect.Right - _imageRect.Left);
            float h = Math.Min(bottom - top, _imageRect.Bottom - _imageRect.Top);
            if (_maintainAspectRatio)
            {
                if (w / h > _initialAspectRatio) w = h * _initialAspectRatio; else h = w / _initialAspectRatio;
            }
            if (w != right - left)
            {
                if ((edge & GrowLeftEdge) != 0) left = right - w; else right = left + w;
            }
            if (h != bottom - top)
            {
                if ((edge & GrowTopEdge) != 0) top = bottom - h; else bottom = top + h;
            }
            _cropRect.Set(left, top, right, bottom);
            MoveBy(0, 0);
        }

        /// <summary>
        /// Moves the box by (dx, dy) image pixels, stopping at the image borders.
        /// </summary>
        public void MoveBy(float dx, float dy)
        {
            float width = _cropRect.Right - _cropRect.Left;
            float height = _cropRect.Bottom - _cropRect.Top;
            float left = _cropRect.Left + dx;
            float top = _cropRect.Top + dy;

            left = Math.Max(_imageRect.Left, Math.Min(left, _imageRect.Right - width));
            top = Math.Max(_imageRect.Top, Math.Min(top, _imageRect.Bottom - height));

            _cropRect.Set(left, top, left + width, top + height);
            _owner?.Invalidate();
        }

        public void Draw(Canvas canvas)
        {
            if (Hidden)
                return;

            Rect r = DrawRect;
            if (Focused)
            {
                // Dims the picture around the box: above, below, left and right of it.
                float width = canvas.Width;
                float height = canvas.Height;
                canvas.DrawRect(0, 0, width, r.Top, _outsidePaint);
                canvas.DrawRect(0, r.Bottom, width, height, _outsidePaint);
                canvas.DrawRect(0, r.Top, r.Left, r.Bottom, _outsidePaint);
                canvas.DrawRect(r.Right, r.Top, width, r.Bottom, _outsidePaint);
            }
            canvas.DrawRect(r.Left, r.Top, r.Right, r.Bottom, _outlinePaint);
        }

        private Matrix CurrentMatrix
        {
            get { return _owner != null ? _owner.ImageMatrix : _matrix; }
        }

        private RectF ToView(RectF imageRect)
        {
            var r = new RectF(imageRect.Left, imageRect.Top, imageRect.Right, imageRect.Bottom);
            Matrix m = CurrentMatrix;
            if (m != null)
                m.MapRect(r);
            return r;
        }

        /// <summary>
        /// Turns a movement in view pixels into image pixels with the inverse of the matrix's
        /// linear part (scale and rotation; the translation does not apply to a movement).
        /// </summary>
        private void ToImageVector(float dx, float dy, out float ix, out float iy)
        {
            Matrix m = CurrentMatrix;
            if (m == null)
            {
                ix = dx;
                iy = dy;
                return;
            }

            var v = new float[9];
            m.GetValues(v);
            float a = v[0], b = v[1], c = v[3], d = v[4];
            float det = a * d - b * c;
            if (Math.Abs(det) < 1e-6f)
            {
                ix = dx;
                iy = dy;
                return;
            }
            ix = (d * dx - b * dy) / det;
            iy = (-c * dx + a * dy) / det;
        }
    }
}
