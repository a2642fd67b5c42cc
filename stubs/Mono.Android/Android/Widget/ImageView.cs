// Stand-in for Android's Android.Widget ImageView, ImageButton, ProgressBar, SeekBar and RatingBar (Mono.Android).
// ImageView keeps its drawable (bitmap, resource or drawable; the resource name is kept for the screen), scale type,
// matrix, colour filter and alpha; ProgressBar keeps progress/max/indeterminate; SeekBar raises ProgressChanged.
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    [Register("android/widget/ImageView", DoNotGenerateAcw = true)]
    public class ImageView : View
    {
        [Register("android/widget/ImageView$ScaleType", DoNotGenerateAcw = true)]
        public sealed class ScaleType : Java.Lang.Enum
        {
            readonly string mName;
            ScaleType(string n) { mName = n; }
            public static ScaleType Matrix { get; } = new ScaleType("MATRIX");
            public static ScaleType FitXy { get; } = new ScaleType("FIT_XY");
            public static ScaleType FitStart { get; } = new ScaleType("FIT_START");
            public static ScaleType FitCenter { get; } = new ScaleType("FIT_CENTER");
            public static ScaleType FitEnd { get; } = new ScaleType("FIT_END");
            public static ScaleType Center { get; } = new ScaleType("CENTER");
            public static ScaleType CenterCrop { get; } = new ScaleType("CENTER_CROP");
            public static ScaleType CenterInside { get; } = new ScaleType("CENTER_INSIDE");
            public override string Name() => mName;
            public override string ToString() => mName;

            internal static ScaleType Parse(string s)
            {
                switch (s)
                {
                    case "matrix": return Matrix;
                    case "fitXY": return FitXy;
                    case "fitStart": return FitStart;
                    case "fitEnd": return FitEnd;
                    case "center": return Center;
                    case "centerCrop": return CenterCrop;
                    case "centerInside": return CenterInside;
                    default: return FitCenter;
                }
            }
        }

        Drawable mDrawable;
        int mResource;
        ScaleType mScaleType = ScaleType.FitCenter;
        Matrix mMatrix = new Matrix();
        ColorFilter mColorFilter;
        int mAlpha = 255;
        bool mAdjustViewBounds;
        int mMaxWidth = int.MaxValue, mMaxHeight = int.MaxValue;

        public ImageView(Context context) : base(context) { }
        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected ImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        internal override void ApplyAttributes(IAttributeSet attrs)
        {
            base.ApplyAttributes(attrs);
            string A(string n) => attrs.GetAttributeValue(ResourceTable.AndroidNs, n);
            var src = A("src") ?? attrs.GetAttributeValue(ResourceTable.AppNs, "srcCompat");
            if (src != null)
            {
                if (src.StartsWith("#")) mDrawable = new ColorDrawable(ResourceTable.ParseColor(src));
                else
                {
                    var id = ResourceTable.ResolveResource(src);
                    if (id != 0) { mResource = id; mDrawable = Drawable.FromResource(id); }
                }
            }
            if (A("scaleType") is string st) mScaleType = ScaleType.Parse(st);
            if (A("adjustViewBounds") == "true") mAdjustViewBounds = true;
            if (A("maxWidth") is string mw) mMaxWidth = ResourceTable.ParseDimension(mw, int.MaxValue);
            if (A("maxHeight") is string mh) mMaxHeight = ResourceTable.ParseDimension(mh, int.MaxValue);
            if (A("tint") is string tint) mColorFilter = new PorterDuffColorFilter(ResourceTable.ParseColor(tint), PorterDuff.Mode.SrcIn);
        }

        /// <summary>The drawable shown (null if none).</summary>
        public Drawable Drawable => mDrawable;
        /// <summary>The resource id set by SetImageResource/android:src (0 otherwise).</summary>
        public int ImageResource => mResource;
        /// <summary>The name of the resource shown, if it came from one.</summary>
        public string ImageResourceName => mResource != 0 ? ResourceTable.NameOf(mResource) : mDrawable?.ResourceName;

        public virtual void SetImageDrawable(Drawable drawable)
        {
            if (mDrawable == drawable) return;
            mResource = 0;
            UpdateDrawable(drawable);
        }

        void UpdateDrawable(Drawable d)
        {
            if (mDrawable != null) mDrawable.Callback = null;
            int oldW = mDrawable?.IntrinsicWidth ?? -1, oldH = mDrawable?.IntrinsicHeight ?? -1;
            mDrawable = d;
            if (d != null)
            {
                d.Callback = this;
                if (mColorFilter != null) d.SetColorFilter(mColorFilter);
                if (mAlpha != 255) d.SetAlpha(mAlpha);
            }
            if (oldW != (d?.IntrinsicWidth ?? -1) || oldH != (d?.IntrinsicHeight ?? -1)) RequestLayout();
            Invalidate();
        }

        public virtual void SetImageBitmap(Bitmap bm)
        {
            mResource = 0;
            UpdateDrawable(bm == null ? null : new BitmapDrawable(Context?.Resources, bm));
        }

        public virtual void SetImageResource(int resId)
        {
            mResource = resId;
            UpdateDrawable(resId == 0 ? null : Drawable.FromResource(resId));
        }

        /// <summary>
        /// Only the URI's path is read and loaded as a file, whatever the scheme, whereas Android
        /// also resolves content and resource URIs through the content resolver.
        /// </summary>
        public virtual void SetImageURI(Android.Net.Uri uri)
        {
            mResource = 0;
            var path = uri?.Path;
            UpdateDrawable(path == null ? null : Drawable.CreateFromPath(path));
        }

        /// <summary>
        /// Takes a Drawable here, whereas Android's setImageIcon takes an Icon and loads its
        /// drawable.
        /// </summary>
        public void SetImageIcon(Android.Graphics.Drawables.Drawable icon) => SetImageDrawable(icon);
        /// <summary>
        /// The level goes only to the current drawable, whereas Android keeps it and applies it to
        /// drawables set later too.
        /// </summary>
        public void SetImageLevel(int level) => mDrawable?.SetLevel(level);
        /// <summary>
        /// The merge flag is ignored and the array is set as it is, whereas Android merges it with
        /// the view's own drawable state when merge is true.
        /// </summary>
        public void SetImageState(int[] state, bool merge) => mDrawable?.SetState(state);

        public ScaleType GetScaleType() => mScaleType;
        public void SetScaleType(ScaleType scaleType) { mScaleType = scaleType ?? throw new Java.Lang.NullPointerException(); RequestLayout(); }

        /// <summary>Android's getImageMatrix: the matrix the drawable is drawn with (its fit in the view for the fit
        /// and center scale types, as OnDraw uses it), else the one set.</summary>
        public Matrix ImageMatrix
        {
            get
            {
                int vw = Width - PaddingLeft - PaddingRight, vh = Height - PaddingTop - PaddingBottom;
                int dw = mDrawable?.IntrinsicWidth ?? 0, dh = mDrawable?.IntrinsicHeight ?? 0;
                if (dw <= 0 || dh <= 0 || vw <= 0 || vh <= 0 || mScaleType == ScaleType.Matrix || mScaleType == ScaleType.FitXy)
                    return mMatrix;
                Fit(vw, vh, dw, dh, out float s, out float tx, out float ty);
                var draw = new Matrix();
                draw.SetScale(s, s);
                draw.PostTranslate((float)Math.Round(tx), (float)Math.Round(ty));
                return draw;
            }
            set { mMatrix = value == null ? new Matrix() : new Matrix(value); Invalidate(); }
        }

        public bool AdjustViewBounds { get => mAdjustViewBounds; set { mAdjustViewBounds = value; RequestLayout(); } }
        public void SetAdjustViewBounds(bool adjustViewBounds) => AdjustViewBounds = adjustViewBounds;
        /// <summary>
        /// Only stored: OnDraw does not clip to the padding, as Android does when this is true.
        /// </summary>
        public bool CropToPadding { get; set; }
        public int MaxWidth => mMaxWidth;
        public int MaxHeight => mMaxHeight;
        public void SetMaxWidth(int maxWidth) { mMaxWidth = maxWidth; RequestLayout(); }
        public void SetMaxHeight(int maxHeight) { mMaxHeight = maxHeight; RequestLayout(); }
        public int Baseline { get; set; } = -1;

        public ColorFilter ColorFilter => mColorFilter;
        public void SetColorFilter(ColorFilter cf) { mColorFilter = cf; mDrawable?.SetColorFilter(cf); Invalidate(); }
        public void SetColorFilter(Color color) => SetColorFilter(color, PorterDuff.Mode.SrcAtop);
        public void SetColorFilter(Color color, PorterDuff.Mode mode) => SetColorFilter(new PorterDuffColorFilter(color, mode));
        public void SetColorFilter(int color, PorterDuff.Mode mode) => SetColorFilter(new Color(color), mode);
        public void ClearColorFilter() => SetColorFilter((ColorFilter)null);
        /// <summary>
        /// Tint list and mode are only stored and never applied to the drawable, unlike Android;
        /// the XML tint attribute goes through mColorFilter instead.
        /// </summary>
        public Android.Content.Res.ColorStateList ImageTintList { get; set; }
        public PorterDuff.Mode ImageTintMode { get; set; }

        public int ImageAlpha { get => mAlpha; set { mAlpha = value; mDrawable?.SetAlpha(value); Invalidate(); } }
        public void SetImageAlpha(int alpha) => ImageAlpha = alpha;
        public void SetAlpha(int alpha) => ImageAlpha = alpha;

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            int dw = Math.Max(0, mDrawable?.IntrinsicWidth ?? 0), dh = Math.Max(0, mDrawable?.IntrinsicHeight ?? 0);
            int w = Math.Max(dw + PaddingLeft + PaddingRight, SuggestedMinimumWidth);
            int h = Math.Max(dh + PaddingTop + PaddingBottom, SuggestedMinimumHeight);
            w = Math.Min(w, mMaxWidth); h = Math.Min(h, mMaxHeight);
            var rw = ResolveSize(w, widthMeasureSpec);
            var rh = ResolveSize(h, heightMeasureSpec);
            if (mAdjustViewBounds && dw > 0 && dh > 0)
            {
                if (MeasureSpec.GetMode(heightMeasureSpec) != MeasureSpecMode.Exactly)
                    rh = ResolveSize((int)((long)(rw - PaddingLeft - PaddingRight) * dh / dw) + PaddingTop + PaddingBottom, heightMeasureSpec);
                else if (MeasureSpec.GetMode(widthMeasureSpec) != MeasureSpecMode.Exactly)
                    rw = ResolveSize((int)((long)(rh - PaddingTop - PaddingBottom) * dw / dh) + PaddingLeft + PaddingRight, widthMeasureSpec);
            }
            SetMeasuredDimension(rw, rh);
        }

        /// <summary>The scale and offsets that fit a dw x dh drawable in a vw x vh view under the scale type.</summary>
        void Fit(int vw, int vh, int dw, int dh, out float s, out float tx, out float ty)
        {
            if (mScaleType == ScaleType.Center) s = 1;
            else if (mScaleType == ScaleType.CenterCrop) s = Math.Max(vw / (float)dw, vh / (float)dh);
            else if (mScaleType == ScaleType.CenterInside) s = Math.Min(1f, Math.Min(vw / (float)dw, vh / (float)dh));
            else s = Math.Min(vw / (float)dw, vh / (float)dh);
            tx = mScaleType == ScaleType.FitStart ? 0 : mScaleType == ScaleType.FitEnd ? vw - dw * s : (vw - dw * s) / 2;
            ty = mScaleType == ScaleType.FitStart ? 0 : mScaleType == ScaleType.FitEnd ? vh - dh * s : (vh - dh * s) / 2;
        }

        protected override void OnDraw(Canvas canvas)
        {
            if (mDrawable == null) return;
            int vw = Width - PaddingLeft - PaddingRight, vh = Height - PaddingTop - PaddingBottom;
            int dw = mDrawable.IntrinsicWidth, dh = mDrawable.IntrinsicHeight;
            var save = canvas.Save();
            canvas.Translate(PaddingLeft, PaddingTop);
            if (dw <= 0 || dh <= 0 || mScaleType == ScaleType.FitXy) mDrawable.SetBounds(0, 0, vw, vh);
            else
            {
                mDrawable.SetBounds(0, 0, dw, dh);
                if (mScaleType == ScaleType.Matrix) canvas.Concat(mMatrix);
                else
                {
                    Fit(vw, vh, dw, dh, out float s, out float tx, out float ty);
                    canvas.Translate(tx, ty);
                    canvas.Scale(s, s);
                }
            }
            mDrawable.Draw(canvas);
            canvas.RestoreToCount(save);
        }

        public override string ToString() => base.ToString() + (ImageResourceName != null ? " src=@drawable/" + ImageResourceName : mDrawable != null ? " src=" + mDrawable.GetType().Name : "");
    }

    [Register("android/widget/ImageButton", DoNotGenerateAcw = true)]
    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { InitButton(); }
        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs) { InitButton(); }
        public ImageButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { InitButton(); }
        public ImageButton(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { InitButton(); }
        protected ImageButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { InitButton(); }

        bool mClickableXml;
        internal override void ApplyAttributes(IAttributeSet attrs)
        {
            base.ApplyAttributes(attrs);
            mClickableXml = attrs.GetAttributeValue(ResourceTable.AndroidNs, "clickable") != null;
        }

        void InitButton()
        {
            if (!mClickableXml) Clickable = true;
            Focusable = true;
        }
    }

    [Register("android/widget/ProgressBar", DoNotGenerateAcw = true)]
    public class ProgressBar : View
    {
        int mProgress, mSecondary, mMax = 100, mMin;
        bool mIndeterminate = true;

        public ProgressBar(Context context) : base(context) { }
        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ProgressBar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            if (defStyleAttr == HorizontalStyleAttr) mIndeterminate = false;
        }
        public ProgressBar(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected ProgressBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        internal static int HorizontalStyleAttr => ResourceTable.IdOf("Attribute", "ProgressBarStyleHorizontal", true);

        internal override void ApplyAttributes(IAttributeSet attrs)
        {
            base.ApplyAttributes(attrs);
            string A(string n) => attrs.GetAttributeValue(ResourceTable.AndroidNs, n);
            var style = attrs.GetAttributeValue(null, "style");
            if (style != null && style.IndexOf("Horizontal", StringComparison.OrdinalIgnoreCase) >= 0) mIndeterminate = false;
            if (A("indeterminate") is string ind) mIndeterminate = ind == "true";
            if (A("max") is string mx && int.TryParse(mx, out var m)) mMax = m;
            if (A("min") is string mn && int.TryParse(mn, out var n)) mMin = n;
            if (A("progress") is string p && int.TryParse(p, out var pv)) mProgress = Math.Clamp(pv, mMin, mMax);
            if (A("secondaryProgress") is string sp && int.TryParse(sp, out var spv)) mSecondary = spv;
        }

        public virtual bool Indeterminate { get => mIndeterminate; set { mIndeterminate = value; Invalidate(); } }
        public bool IsIndeterminate => mIndeterminate;
        public virtual int Max { get => mMax; set { mMax = Math.Max(mMin, value); if (mProgress > mMax) Progress = mMax; Invalidate(); } }
        public virtual int Min { get => mMin; set { mMin = Math.Min(value, mMax); if (mProgress < mMin) Progress = mMin; } }
        public virtual int Progress
        {
            get => mIndeterminate ? 0 : mProgress;
            set => SetProgress(value, false);
        }
        /// <summary>
        /// The animate flag is ignored and the value is set at once, whereas Android animates the
        /// progress drawable towards it.
        /// </summary>
        public virtual void SetProgress(int progress, bool animate)
        {
            if (mIndeterminate) return;
            var v = Math.Clamp(progress, mMin, mMax);
            if (v == mProgress) return;
            mProgress = v;
            OnProgressRefresh(v, true);
            Invalidate();
        }
        internal virtual void OnProgressRefresh(int progress, bool fromUser) { }
        /// <summary>
        /// Stores the value even when indeterminate, whereas Android's setSecondaryProgress leaves
        /// it unchanged then.
        /// </summary>
        public virtual int SecondaryProgress { get => mIndeterminate ? 0 : mSecondary; set { mSecondary = Math.Clamp(value, mMin, mMax); Invalidate(); } }
        public void IncrementProgressBy(int diff) => Progress = mProgress + diff;
        public void IncrementSecondaryProgressBy(int diff) => SecondaryProgress = mSecondary + diff;
        /// <summary>
        /// These drawables and tints are stored but never drawn: the bar draws nothing, unlike
        /// Android.
        /// </summary>
        public Drawable IndeterminateDrawable { get; set; }
        public Drawable ProgressDrawable { get; set; }
        public Android.Content.Res.ColorStateList ProgressTintList { get; set; }
        public Android.Content.Res.ColorStateList IndeterminateTintList { get; set; }
        public Android.Content.Res.ColorStateList ProgressBackgroundTintList { get; set; }
        public Android.Views.Animations.IInterpolator Interpolator { get; set; }
        public bool IsAnimating => mIndeterminate && IsShown && IsAttachedToWindow;

        /// <summary>
        /// Measures fixed sizes (48 x 48 dp busy, 200 x 16 dp determinate), whereas Android
        /// measures from the progress drawable's size.
        /// </summary>
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            var d = ResourceTable.Density;
            int w = mIndeterminate ? (int)(48 * d) : (int)(200 * d);
            int h = mIndeterminate ? (int)(48 * d) : (int)(16 * d);
            SetMeasuredDimension(ResolveSize(Math.Max(w, SuggestedMinimumWidth), widthMeasureSpec), ResolveSize(Math.Max(h, SuggestedMinimumHeight), heightMeasureSpec));
        }

        public override string ToString() => base.ToString() + (mIndeterminate ? " (busy)" : " " + mProgress + "/" + mMax);
    }

    [Register("android/widget/AbsSeekBar", DoNotGenerateAcw = true)]
    public abstract class AbsSeekBar : ProgressBar
    {
        protected AbsSeekBar(Context context) : base(context) { Indeterminate = false; Focusable = true; Clickable = true; }
        protected AbsSeekBar(Context context, IAttributeSet attrs) : base(context, attrs) { Indeterminate = false; Focusable = true; Clickable = true; }
        protected AbsSeekBar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { Indeterminate = false; Focusable = true; Clickable = true; }
        protected AbsSeekBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public Drawable Thumb { get; set; }
        public int ThumbOffset { get; set; }
        /// <summary>
        /// Stays 1 here, whereas Android's setMax raises it to about max / 20 when that is larger,
        /// giving 5 for a max of 100.
        /// </summary>
        public int KeyProgressIncrement { get; set; } = 1;
    }

    [Register("android/widget/SeekBar", DoNotGenerateAcw = true)]
    public class SeekBar : AbsSeekBar
    {
        public interface IOnSeekBarChangeListener : IJavaObject
        {
            void OnProgressChanged(SeekBar seekBar, int progress, bool fromUser);
            void OnStartTrackingTouch(SeekBar seekBar);
            void OnStopTrackingTouch(SeekBar seekBar);
        }

        public class ProgressChangedEventArgs : EventArgs
        {
            public ProgressChangedEventArgs(SeekBar seekBar, int progress, bool fromUser) { SeekBar = seekBar; Progress = progress; FromUser = fromUser; }
            public SeekBar SeekBar { get; }
            public int Progress { get; }
            public bool FromUser { get; }
        }

        public class StartTrackingTouchEventArgs : EventArgs
        {
            public StartTrackingTouchEventArgs(SeekBar seekBar) { SeekBar = seekBar; }
            public SeekBar SeekBar { get; }
        }

        public class StopTrackingTouchEventArgs : EventArgs
        {
            public StopTrackingTouchEventArgs(SeekBar seekBar) { SeekBar = seekBar; }
            public SeekBar SeekBar { get; }
        }

        IOnSeekBarChangeListener mListener;
        bool mFromUser;

        public SeekBar(Context context) : base(context) { }
        public SeekBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public SeekBar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected SeekBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>
        /// The listener and the events are kept apart and both fire; in Mono.Android the events
        /// ride on the listener slot, so setting a listener there replaces the event handlers.
        /// </summary>
        public void SetOnSeekBarChangeListener(IOnSeekBarChangeListener l) => mListener = l;
        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;
        public event EventHandler<StartTrackingTouchEventArgs> StartTrackingTouch;
        public event EventHandler<StopTrackingTouchEventArgs> StopTrackingTouch;

        internal override void OnProgressRefresh(int progress, bool fromUser)
        {
            mListener?.OnProgressChanged(this, progress, mFromUser);
            ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(this, progress, mFromUser));
        }

        /// <summary>The user drags the thumb to a value (start tracking, progress, stop tracking).</summary>
        public void DragTo(int progress)
        {
            mListener?.OnStartTrackingTouch(this);
            StartTrackingTouch?.Invoke(this, new StartTrackingTouchEventArgs(this));
            mFromUser = true;
            try { Progress = progress; } finally { mFromUser = false; }
            mListener?.OnStopTrackingTouch(this);
            StopTrackingTouch?.Invoke(this, new StopTrackingTouchEventArgs(this));
        }
    }

    [Register("android/widget/RatingBar", DoNotGenerateAcw = true)]
    public class RatingBar : AbsSeekBar
    {
        /// <summary>
        /// Max 5 with StepSize 0.5 caps Rating at 2.5 here, whereas Android sets max to numStars /
        /// stepSize (5 / 0.5 = 10) and reaches a rating of 5.
        /// </summary>
        public RatingBar(Context context) : base(context) { Max = 5; }
        public RatingBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected RatingBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        /// <summary>
        /// NumStars and StepSize are plain properties that leave Max alone, unlike Android, which
        /// recomputes max when either changes.
        /// </summary>
        public int NumStars { get; set; } = 5;
        public float StepSize { get; set; } = 0.5f;
        public float Rating { get => Progress * StepSize; set => Progress = (int)Math.Round(value / StepSize); }
        public bool IsIndicator { get; set; }
    }
}
