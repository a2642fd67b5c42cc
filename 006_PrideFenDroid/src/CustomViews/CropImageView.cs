using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace PrideFen.Droid.CustomViews
{
    /// <summary>
    /// Image view of the crop screen. It shows a bitmap fitted and centred in the view (turned by
    /// the RotationBitmap's rotation) and the crop boxes (HighlightView) over it. A finger drag
    /// moves or resizes the box it starts on.
    /// </summary>
    public class CropImageView : ImageView
    {
        private readonly List<HighlightView> _highlightViews = new List<HighlightView>();
        private RotationBitmap _bitmapDisplayed = new RotationBitmap(null);
        private HighlightView _motionHighlightView;
        private int _motionEdge;
        private float _lastX;
        private float _lastY;

        public CropImageView(Context context) : base(context)
        {
            Init();
        }

        public CropImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Init();
        }

        private void Init()
        {
            Touch += OnTouch;
        }

        /// <summary>
        /// The bitmap being shown with its rotation.
        /// </summary>
        public RotationBitmap BitmapDisplayed
        {
            get { return _bitmapDisplayed; }
        }

        public IList<HighlightView> HighlightViews
        {
            get { return _highlightViews; }
        }

        /// <summary>
        /// Maps bitmap pixels to view pixels: the rotation, then the largest scale that fits the
        /// rotated bitmap in the view, centred. Before the view has a size the scale is 1, so view
        /// and image pixels are the same.
        /// </summary>
        public new Matrix ImageMatrix
        {
            get
            {
                Matrix matrix = _bitmapDisplayed.GetRotateMatrix();
                int bitmapWidth = _bitmapDisplayed.Width;
                int bitmapHeight = _bitmapDisplayed.Height;
                int viewWidth = Width;
                int viewHeight = Height;
                if (bitmapWidth <= 0 || bitmapHeight <= 0 || viewWidth <= 0 || viewHeight <= 0)
                    return matrix;

                float scale = Math.Min((float)viewWidth / bitmapWidth, (float)viewHeight / bitmapHeight);
                matrix.PostScale(scale, scale);
                matrix.PostTranslate((viewWidth - bitmapWidth * scale) / 2f, (viewHeight - bitmapHeight * scale) / 2f);
                return matrix;
            }
        }

        /// <summary>
        /// Shows bitmap unrotated. The crop boxes keep their image coordinates.
        /// </summary>
        public void SetImageBitmapResetBase(Bitmap bitmap, bool resetSupp)
        {
            SetImageRotationBitmapResetBase(new RotationBitmap(bitmap), resetSupp);
        }

        /// <summary>
        /// Shows the bitmap with its rotation, fitted to the view. The view has no zoom of its
        /// own, so resetSupp (reset the user zoom) has nothing more to reset.
        /// </summary>
        public void SetImageRotationBitmapResetBase(RotationBitmap bitmap, bool resetSupp)
        {
            _bitmapDisplayed = bitmap ?? new RotationBitmap(null);
            SetImageBitmap(_bitmapDisplayed.Bitmap);
            Invalidate();
        }

        public void ClearHighlightViews()
        {
            _highlightViews.Clear();
            _motionHighlightView = null;
            Invalidate();
        }

        public void AddHighlightView(HighlightView hv)
        {
            _highlightViews.Add(hv);
            Invalidate();
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);
            foreach (var hv in _highlightViews)
            {
                hv.Draw(canvas);
            }
        }

        /// <summary>
        /// Touch positions are turned into view pixels from the raw screen position and the view's
        /// place on screen.
        /// </summary>
        private void OnTouch(object sender, TouchEventArgs e)
        {
            MotionEvent ev = e.Event;
            var location = new int[2];
            GetLocationOnScreen(location);
            float x = ev.RawX - location[0];
            float y = ev.RawY - location[1];

            switch (ev.ActionMasked)
            {
                case MotionEventActions.Down:
                    _motionHighlightView = null;
                    foreach (var hv in _highlightViews)
                    {
                        int edge = hv.GetHit(x, y);
                        if (edge != HighlightView.GrowNone)
                        {
                            _motionEdge = edge;
                            _motionHighlightView = hv;
                            _lastX = x;
                            _lastY = y;
                            break;
                        }
                    }
                    break;
                case MotionEventActions.Move:
                    if (_motionHighlightView != null)
                    {
                        _motionHighlightView.HandleMotion(_motionEdge, x - _lastX, y - _lastY);
                        _lastX = x;
                        _lastY = y;
                        Invalidate();
                    }
                    break;
                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    _motionHighlightView = null;
                    break;
            }

            e.Handled = true;
        }
    }
}
