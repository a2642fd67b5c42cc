/*
 * A collapsible card view that inflates its own header and content frame, then moves the content
 * declared in XML into that frame. Clicking the header toggles Collapsed when CanCollapse is on.
 * The Collapsed setter animates the content frame's layout height between its measured height and
 * zero, rotates the arrow, and notifies OnCollapsed. The visibility and text properties read and
 * write the inflated child views directly, so Init must run before any of them is touched.
 */
using System;
using Android.Animation;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Widget;
using Android.Support.V7.Widget;

namespace PrideFen.Droid.CustomViews
{
    public class Card : CardView
    {
        private FrameLayout _contentView;
        private LinearLayout _headerLayout;
        private TextView _titleTextView;
        private ImageView _iconView;
        private ImageView _collapseImageView;

        private bool _collapsed;

        public Action<bool> OnCollapsed { get; set; }

        public bool CanCollapse
        {
            set
            {
                _collapseImageView.Visibility = value ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Gone;
            }
            get => _collapseImageView.Visibility == Android.Views.ViewStates.Visible;
        }

        public bool HasHeader
        {
            set
            {
                _headerLayout.Visibility = value ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Gone;
            }
            get => _headerLayout.Visibility == Android.Views.ViewStates.Visible;
        }

        public string Title
        {
            set { _titleTextView.Text = value; }
            get => _titleTextView.Text;
        }

        public Drawable Icon
        {
            set { _iconView.SetImageDrawable(value); }
            get => _iconView.Drawable;
        }

        public bool Collapsed
        {
            // A height of exactly zero means collapsed, so during the first frames of an expand,
            // when the height is still zero, this also reads true.
            get => _contentView.LayoutParameters.Height == 0;
            set
            {
                ValueAnimator va;
                if (value)
                {
                    // Shrinks from the frame's last measured height down to zero.
                    va = ValueAnimator.OfInt(_contentView.MeasuredHeight, 0);
                }
                else
                {
                    // Measures the content first so the animation knows how tall to grow.
                    _contentView.Measure(Android.Views.ViewGroup.LayoutParams.MatchParent,
                        Android.Views.ViewGroup.LayoutParams.WrapContent);
                    va = ValueAnimator.OfInt(0, _contentView.MeasuredHeight);

                    // Once grown, the height goes back to WrapContent so later content changes
                    // resize the frame instead of staying at the animated pixel value.
                    va.AnimationEnd += (sender, e) =>
                    {
                        _contentView.LayoutParameters.Height = Android.Views.ViewGroup.LayoutParams.WrapContent;
                    };
                }

                // The animation takes 100 ms.
                va.SetDuration(100);
                va.Update += (sender, e) =>
                {
                    // Each frame writes the animated value as the frame's height and requests
                    // layout, which makes the card shrink or grow.
                    _contentView.LayoutParameters.Height = (int) va.AnimatedValue;
                    _contentView.RequestLayout();
                };
                va.AnimationEnd += (sender, e) => { va.Dispose(); };
                va.Start();

                // The arrow turns to 90 degrees when collapsed and 270 when expanded.
                _collapseImageView.Animate()
                    .Rotation(value ? 90 : 270);

                // Listeners are told right away, while the animation is still running.
                OnCollapsed?.Invoke(value);
            }
        }

        public Card(Context context) : base(context)
        {
            Init();
        }

        public Card(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Init();
        }

        private void Init()
        {
            Inflate(Context, Resource.Layout.cardview, this);

            _contentView = FindViewById<FrameLayout>(Resource.Id.containerview);
            _collapseImageView = FindViewById<ImageView>(Resource.Id.collapseiv);
            _iconView = FindViewById<ImageView>(Resource.Id.ivicon);
            _titleTextView = FindViewById<TextView>(Resource.Id.tvtitle);
            _headerLayout = FindViewById<LinearLayout>(Resource.Id.topbarview);

            // Removing the handler first keeps the header from ending up with two click
            // subscriptions.
            _headerLayout.Click -= _collapseImageView_Click;
            _headerLayout.Click += _collapseImageView_Click;

            // Goes through the setter, so building the card already runs an expand animation and
            // calls OnCollapsed with false.
            Collapsed = false;
            HasHeader = true;
            CanCollapse = true;
        }

        private void _collapseImageView_Click(object sender, EventArgs e)
        {
            if (CanCollapse)
            {
                Collapsed = !Collapsed;
            }
        }

        protected override void OnFinishInflate()
        {
            base.OnFinishInflate();

            // When the card has a second child, such as a view nested inside it in XML, that child
            // moves into the content frame and replaces what was there. Only index 1 moves; any
            // later children stay where they are.
            if (ChildCount > 1)
            {
                var child = GetChildAt(1);
                RemoveView(child);

                _contentView.RemoveAllViews();
                _contentView.AddView(child);
            }
        }
    }
}
