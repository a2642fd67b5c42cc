using Android.Content;
using Android.Graphics;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;

namespace PrideFen.Droid
{
    /// <summary>
    /// A row of dots under a ViewPager, one per page, with the current page's dot filled. It
    /// listens to the pager itself and passes every page change on to the listener given with
    /// SetOnPageChangeListener.
    /// </summary>
    public class CirclePageIndicator : View, PageIndicator
    {
        private const float DefaultRadiusDp = 4f;
        private const float DefaultStrokeDp = 1f;

        private ViewPager _viewPager;
        private ViewPager.IOnPageChangeListener _listener;
        private int _currentPage;
        private int _scrollState;
        private float _pageOffset;
        private float _strokeWidth;

        protected readonly Paint PageFillPaint = new Paint();
        protected readonly Paint StrokePaint = new Paint();
        protected readonly Paint FillPaint = new Paint();

        public CirclePageIndicator(Context context) : base(context)
        {
            Init(context);
        }

        public CirclePageIndicator(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Init(context);
        }

        private void Init(Context context)
        {
            float density = context?.Resources?.DisplayMetrics?.Density ?? 1f;
            if (density <= 0) density = 1f;

            Radius = DefaultRadiusDp * density;

            PageFillPaint.AntiAlias = true;
            PageFillPaint.SetStyle(Paint.Style.Fill);
            PageFillPaint.Color = Color.Transparent;

            StrokePaint.AntiAlias = true;
            StrokePaint.SetStyle(Paint.Style.Stroke);
            StrokePaint.Color = Color.LightGray;
            _strokeWidth = DefaultStrokeDp * density;
            StrokePaint.StrokeWidth = _strokeWidth;

            FillPaint.AntiAlias = true;
            FillPaint.SetStyle(Paint.Style.Fill);
            FillPaint.Color = Color.White;
        }

        /// <summary>
        /// Dot radius in pixels.
        /// </summary>
        public float Radius { get; set; }

        /// <summary>
        /// The page whose dot is filled.
        /// </summary>
        public int CurrentPage
        {
            get { return _currentPage; }
        }

        /// <summary>
        /// Number of dots: the pager adapter's page count, or none without a pager.
        /// </summary>
        public int PageCount
        {
            get { return _viewPager?.Adapter?.Count ?? 0; }
        }

        #region PageIndicator

        public void SetViewPager(ViewPager view)
        {
            if (_viewPager == view)
            {
                return;
            }
            if (_viewPager != null)
            {
                _viewPager.RemoveOnPageChangeListener(this);
            }

            _viewPager = view;
            if (_viewPager != null)
            {
                _viewPager.AddOnPageChangeListener(this);
                _currentPage = _viewPager.CurrentItem;
            }
            Invalidate();
        }

        public void SetViewPager(ViewPager view, int initialPosition)
        {
            SetViewPager(view);
            SetCurrentItem(initialPosition);
        }

        public void SetCurrentItem(int item)
        {
            if (_viewPager == null)
            {
                throw new Java.Lang.IllegalStateException("ViewPager has not been bound.");
            }
            _viewPager.CurrentItem = item;
            _currentPage = item;
            Invalidate();
        }

        public void SetOnPageChangeListener(ViewPager.IOnPageChangeListener listener)
        {
            _listener = listener;
        }

        public void NotifyDataSetChanged()
        {
            Invalidate();
        }

        #endregion

        #region ViewPager.IOnPageChangeListener

        public void OnPageScrollStateChanged(int state)
        {
            _scrollState = state;
            _listener?.OnPageScrollStateChanged(state);
        }

        public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
        {
            _currentPage = position;
            _pageOffset = positionOffset;
            Invalidate();
            _listener?.OnPageScrolled(position, positionOffset, positionOffsetPixels);
        }

        public void OnPageSelected(int position)
        {
            // While the user drags, OnPageScrolled keeps the page up to date; a jump set in code
            // only arrives here.
            if (_scrollState == 0)
            {
                _currentPage = position;
                _pageOffset = 0;
                Invalidate();
            }
            _listener?.OnPageSelected(position);
        }

        #endregion

        /// <summary>
        /// The paint that fills the dot of page; the base class fills every dot with the page
        /// colour.
        /// </summary>
        protected virtual Paint GetPageFillPaint(int page)
        {
            return PageFillPaint;
        }

        /// <summary>
        /// Draws the dots centred in the view, then the current page's dot over its place.
        /// </summary>
        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            int count = PageCount;
            if (count == 0)
            {
                return;
            }
            if (_currentPage >= count)
            {
                SetCurrentItem(count - 1);
                return;
            }

            float threeRadius = Radius * 3;
            float centerY = Height / 2f;
            float startX = (Width - (count - 1) * threeRadius) / 2f;

            for (int i = 0; i < count; i++)
            {
                float dx = startX + i * threeRadius;
                canvas.DrawCircle(dx, centerY, Radius, GetPageFillPaint(i));
                canvas.DrawCircle(dx, centerY, Radius - _strokeWidth / 2f, StrokePaint);
            }

            float currentX = startX + (_currentPage + _pageOffset) * threeRadius;
            canvas.DrawCircle(currentX, centerY, Radius, FillPaint);
        }
    }
}
