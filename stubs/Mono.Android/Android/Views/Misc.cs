// Stand-in for Android's Android.Views TextureView, SurfaceView/ISurfaceHolder/Surface, OrientationEventListener,
// ViewStub, ViewConfiguration, VelocityTracker, GestureDetector and ScaleGestureDetector (Mono.Android).
// TextureView makes its SurfaceTexture when first laid out with a size and tells its listener, as Android does;
// SurfaceView's holder calls SurfaceCreated/Changed/Destroyed the same way; ViewStub inflates on demand.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    /// <summary>
    /// Imitates the listed Android view classes in managed code. OnSizeChanged creates each surface
    /// and fires its callbacks. The listener interfaces and the C# events are raised side by side.
    /// The touch helpers work only from the MotionEvents passed to them and keep their own state
    /// between calls.
    /// </summary>
    [Register("android/view/TextureView", DoNotGenerateAcw = true)]
    public class TextureView : View
    {
        public interface ISurfaceTextureListener : IJavaObject
        {
            void OnSurfaceTextureAvailable(SurfaceTexture surface, int width, int height);
            bool OnSurfaceTextureDestroyed(SurfaceTexture surface);
            void OnSurfaceTextureSizeChanged(SurfaceTexture surface, int width, int height);
            void OnSurfaceTextureUpdated(SurfaceTexture surface);
        }

        public class SurfaceTextureAvailableEventArgs : EventArgs
        {
            public SurfaceTextureAvailableEventArgs(SurfaceTexture surface, int width, int height) { Surface = surface; Width = width; Height = height; }
            public SurfaceTexture Surface { get; }
            public int Width { get; }
            public int Height { get; }
        }

        public class SurfaceTextureDestroyedEventArgs : EventArgs
        {
            public SurfaceTextureDestroyedEventArgs(bool handled, SurfaceTexture surface) { Handled = handled; Surface = surface; }
            public bool Handled { get; set; }
            public SurfaceTexture Surface { get; }
        }

        public class SurfaceTextureSizeChangedEventArgs : EventArgs
        {
            public SurfaceTextureSizeChangedEventArgs(SurfaceTexture surface, int width, int height) { Surface = surface; Width = width; Height = height; }
            public SurfaceTexture Surface { get; }
            public int Width { get; }
            public int Height { get; }
        }

        public class SurfaceTextureUpdatedEventArgs : EventArgs
        {
            public SurfaceTextureUpdatedEventArgs(SurfaceTexture surface) { Surface = surface; }
            public SurfaceTexture Surface { get; }
        }

        SurfaceTexture mSurface;
        Matrix mTransform = new Matrix();

        public TextureView(Context context) : base(context) { }
        public TextureView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public TextureView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected TextureView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public ISurfaceTextureListener SurfaceTextureListener { get; set; }
        public SurfaceTexture SurfaceTexture
        {
            get => mSurface;
            // The setter stores null or any texture without a check, unlike Android, whose
            // setSurfaceTexture throws on null.
            set { mSurface = value; }
        }
        public bool IsAvailable => mSurface != null && !mSurface.IsReleased;
        public bool Opaque { get; set; } = true;
        public void SetTransform(Matrix transform) => mTransform = new Matrix(transform);
        public Matrix GetTransform(Matrix transform) { var m = transform ?? new Matrix(); m.Set(mTransform); return m; }

        public event EventHandler<SurfaceTextureAvailableEventArgs> SurfaceTextureAvailable;
        public event EventHandler<SurfaceTextureDestroyedEventArgs> SurfaceTextureDestroyed;
        public event EventHandler<SurfaceTextureSizeChangedEventArgs> SurfaceTextureSizeChanged;
        public event EventHandler<SurfaceTextureUpdatedEventArgs> SurfaceTextureUpdated;

        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            base.OnSizeChanged(w, h, oldw, oldh);
            if (!IsAttachedToWindow || w <= 0 || h <= 0) return;
            if (mSurface == null)
            {
                mSurface = new SurfaceTexture(false);
                mSurface.SetDefaultBufferSize(w, h);
                mSurface.FrameAvailable += (s, e) =>
                {
                    SurfaceTextureListener?.OnSurfaceTextureUpdated(mSurface);
                    SurfaceTextureUpdated?.Invoke(this, new SurfaceTextureUpdatedEventArgs(mSurface));
                };
                SurfaceTextureListener?.OnSurfaceTextureAvailable(mSurface, w, h);
                SurfaceTextureAvailable?.Invoke(this, new SurfaceTextureAvailableEventArgs(mSurface, w, h));
            }
            else
            {
                mSurface.SetDefaultBufferSize(w, h);
                SurfaceTextureListener?.OnSurfaceTextureSizeChanged(mSurface, w, h);
                SurfaceTextureSizeChanged?.Invoke(this, new SurfaceTextureSizeChangedEventArgs(mSurface, w, h));
            }
        }

        protected override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();
            if (mSurface == null) return;
            var s = mSurface;
            bool release = SurfaceTextureListener?.OnSurfaceTextureDestroyed(s) ?? true;
            if (SurfaceTextureDestroyed != null)
            {
                var a = new SurfaceTextureDestroyedEventArgs(true, s);
                SurfaceTextureDestroyed(this, a);
                release &= a.Handled;
            }
            if (release) s.Release();
            mSurface = null;
        }

        /// <summary>The latest frame the surface received, scaled to the view (null if none).</summary>
        public Bitmap GetBitmap()
        {
            var f = mSurface?.LatestFrame;
            if (f == null || Width <= 0 || Height <= 0) return null;
            return Bitmap.CreateScaledBitmap(f, Width, Height, true);
        }
        public Bitmap GetBitmap(int width, int height)
        {
            var f = mSurface?.LatestFrame;
            return f == null ? null : Bitmap.CreateScaledBitmap(f, width, height, true);
        }
        public Bitmap GetBitmap(Bitmap bitmap)
        {
            var f = mSurface?.LatestFrame;
            if (f == null || bitmap == null) return bitmap;
            new Canvas(bitmap).DrawBitmap(f, null, new RectF(0, 0, bitmap.Width, bitmap.Height), null);
            return bitmap;
        }
    }

    [Register("android/view/Surface", DoNotGenerateAcw = true)]
    public class Surface : Java.Lang.Object
    {
        public const int Rotation0 = 0, Rotation90 = 1, Rotation180 = 2, Rotation270 = 3;
        public Surface(SurfaceTexture surfaceTexture) { SurfaceTexture = surfaceTexture; }
        internal Surface() { }
        public SurfaceTexture SurfaceTexture { get; }
        public bool IsValid { get; internal set; } = true;
        public void Release() => IsValid = false;
        public Canvas LockCanvas(Rect inOutDirty) => new Canvas(Math.Max(1, SurfaceTexture?.DefaultBufferWidth ?? 1), Math.Max(1, SurfaceTexture?.DefaultBufferHeight ?? 1));
        /// <summary>
        /// Nothing drawn on the canvas reaches the surface in this stub, unlike Android, which
        /// posts the locked buffer to the surface's consumer.
        /// </summary>
        public void UnlockCanvasAndPost(Canvas canvas) { }
    }

    public interface ISurfaceHolderCallback : IJavaObject
    {
        void SurfaceChanged(ISurfaceHolder holder, Format format, int width, int height);
        void SurfaceCreated(ISurfaceHolder holder);
        void SurfaceDestroyed(ISurfaceHolder holder);
    }

    public interface ISurfaceHolder : IJavaObject
    {
        void AddCallback(ISurfaceHolderCallback callback);
        void RemoveCallback(ISurfaceHolderCallback callback);
        Surface Surface { get; }
        Rect SurfaceFrame { get; }
        bool IsCreating { get; }
        Canvas LockCanvas();
        Canvas LockCanvas(Rect dirty);
        void UnlockCanvasAndPost(Canvas canvas);
        void SetFixedSize(int width, int height);
        void SetSizeFromLayout();
        void SetFormat(Format format);
        void SetType(SurfaceType type);
        void SetKeepScreenOn(bool screenOn);
    }

    public enum SurfaceType { Normal = 0, Hardware = 1, Gpu = 2, PushBuffers = 3 }

    [Register("android/view/SurfaceView", DoNotGenerateAcw = true)]
    public class SurfaceView : View
    {
        sealed class HolderImpl : Java.Lang.Object, ISurfaceHolder
        {
            readonly SurfaceView mView;
            internal readonly List<ISurfaceHolderCallback> Callbacks = new List<ISurfaceHolderCallback>();
            internal Surface mSurface;
            public HolderImpl(SurfaceView v) { mView = v; }
            public void AddCallback(ISurfaceHolderCallback callback) { if (!Callbacks.Contains(callback)) Callbacks.Add(callback); }
            public void RemoveCallback(ISurfaceHolderCallback callback) => Callbacks.Remove(callback);
            public Surface Surface => mSurface ??= new Surface { IsValid = false };
            public Rect SurfaceFrame => new Rect(0, 0, mView.Width, mView.Height);
            /// <summary>
            /// Always false in this stub, while Android reports true from inside the SurfaceCreated
            /// callbacks.
            /// </summary>
            public bool IsCreating => false;
            public Canvas LockCanvas() => new Canvas(Math.Max(1, mView.Width), Math.Max(1, mView.Height));
            public Canvas LockCanvas(Rect dirty) => LockCanvas();
            public void UnlockCanvasAndPost(Canvas canvas) { }
            /// <summary>
            /// Ignored in this stub, so callbacks always get the view's laid-out size, unlike
            /// Android, which gives the surface the fixed buffer size.
            /// </summary>
            public void SetFixedSize(int width, int height) { }
            public void SetSizeFromLayout() { }
            /// <summary>
            /// Ignored in this stub, so SurfaceChanged always reports Rgb565, unlike Android, which
            /// reports the requested format.
            /// </summary>
            public void SetFormat(Format format) { }
            public void SetType(SurfaceType type) { }
            public void SetKeepScreenOn(bool screenOn) => mView.KeepScreenOn = screenOn;
        }

        readonly HolderImpl mHolder;
        bool mCreated;

        public SurfaceView(Context context) : base(context) { mHolder = new HolderImpl(this); }
        public SurfaceView(Context context, IAttributeSet attrs) : base(context, attrs) { mHolder = new HolderImpl(this); }
        public SurfaceView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { mHolder = new HolderImpl(this); }
        protected SurfaceView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { mHolder = new HolderImpl(this); }

        public ISurfaceHolder Holder => mHolder;
        public void SetZOrderOnTop(bool onTop) { }
        public void SetZOrderMediaOverlay(bool isMediaOverlay) { }

        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            base.OnSizeChanged(w, h, oldw, oldh);
            if (!IsAttachedToWindow || w <= 0 || h <= 0 || Visibility != ViewStates.Visible) return;
            if (!mCreated)
            {
                mCreated = true;
                mHolder.mSurface = new Surface();
                foreach (var c in mHolder.Callbacks.ToArray()) c.SurfaceCreated(mHolder);
            }
            foreach (var c in mHolder.Callbacks.ToArray()) c.SurfaceChanged(mHolder, Format.Rgb565, w, h);
        }

        protected override void OnDetachedFromWindow()
        {
            if (mCreated)
            {
                mCreated = false;
                foreach (var c in mHolder.Callbacks.ToArray()) c.SurfaceDestroyed(mHolder);
                mHolder.mSurface?.Release();
            }
            base.OnDetachedFromWindow();
        }
    }

    [Register("android/view/OrientationEventListener", DoNotGenerateAcw = true)]
    public abstract class OrientationEventListener : Java.Lang.Object
    {
        public const int OrientationUnknown = -1;
        static readonly List<OrientationEventListener> sEnabled = new List<OrientationEventListener>();
        static int sCurrent = 0;

        protected OrientationEventListener(Context context) { }
        protected OrientationEventListener(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public abstract void OnOrientationChanged(int orientation);
        /// <summary>
        /// Always true in this stub, while Android returns false when the device has no
        /// accelerometer.
        /// </summary>
        public virtual bool CanDetectOrientation() => true;

        public virtual void Enable()
        {
            lock (sEnabled) { if (sEnabled.Contains(this)) return; sEnabled.Add(this); }
            var h = new Android.OS.Handler(Android.OS.Looper.MainLooper);
            var cur = sCurrent;
            h.Post(() => { lock (sEnabled) if (!sEnabled.Contains(this)) return; OnOrientationChanged(cur); });
        }

        public virtual void Disable() { lock (sEnabled) sEnabled.Remove(this); }

        /// <summary>The device turned: every enabled listener hears the new orientation (degrees 0..359) on the main looper.</summary>
        public static void DispatchOrientation(int degrees)
        {
            sCurrent = degrees;
            OrientationEventListener[] all;
            lock (sEnabled) all = sEnabled.ToArray();
            var h = new Android.OS.Handler(Android.OS.Looper.MainLooper);
            foreach (var l in all) h.Post(() => l.OnOrientationChanged(degrees));
        }
    }

    [Register("android/view/ViewStub", DoNotGenerateAcw = true)]
    public sealed class ViewStub : View
    {
        public interface IOnInflateListener : IJavaObject { void OnInflate(ViewStub stub, View inflated); }
        public class InflateEventArgs : EventArgs
        {
            public InflateEventArgs(ViewStub stub, View inflated) { Stub = stub; Inflated = inflated; }
            public ViewStub Stub { get; }
            public View Inflated { get; }
        }

        WeakReference<View> mInflated;

        public ViewStub(Context context) : base(context) { base.Visibility = ViewStates.Gone; }
        public ViewStub(Context context, int layoutResource) : this(context) { LayoutResource = layoutResource; }
        public ViewStub(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            LayoutResource = ResourceTable.ResolveResource(attrs.GetAttributeValue(ResourceTable.AndroidNs, "layout"));
            var inflatedId = attrs.GetAttributeValue(ResourceTable.AndroidNs, "inflatedId");
            InflatedId = inflatedId == null ? NoId : ResourceTable.ResolveId(inflatedId);
            base.Visibility = ViewStates.Gone;
        }

        public int LayoutResource { get; set; }
        public int InflatedId { get; set; } = NoId;
        public LayoutInflater LayoutInflater { get; set; }
        public IOnInflateListener OnInflateListener { get; set; }
        public event EventHandler<InflateEventArgs> InflateEvent;

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec) => SetMeasuredDimension(0, 0);
        public override void Draw(Canvas canvas) { }

        public override ViewStates Visibility
        {
            get => base.Visibility;
            set
            {
                if (mInflated != null && mInflated.TryGetTarget(out var v)) { v.Visibility = value; return; }
                base.Visibility = value;
                if (value == ViewStates.Visible || value == ViewStates.Invisible) Inflate();
            }
        }

        public View Inflate()
        {
            if (!(Parent is ViewGroup parent)) throw new Java.Lang.IllegalStateException("ViewStub must have a non-null ViewGroup viewParent");
            if (LayoutResource == 0) throw new Java.Lang.IllegalArgumentException("ViewStub must have a valid layoutResource");
            var inflater = LayoutInflater ?? LayoutInflater.From(Context);
            var view = inflater.Inflate(LayoutResource, parent, false);
            if (InflatedId != NoId) view.Id = InflatedId;
            var index = parent.IndexOfChild(this);
            parent.RemoveViewInLayout(this);
            var lp = LayoutParameters;
            if (lp != null) parent.AddView(view, index, lp); else parent.AddView(view, index);
            mInflated = new WeakReference<View>(view);
            OnInflateListener?.OnInflate(this, view);
            InflateEvent?.Invoke(this, new InflateEventArgs(this, view));
            return view;
        }
    }

    [Register("android/view/ViewConfiguration", DoNotGenerateAcw = true)]
    public class ViewConfiguration : Java.Lang.Object
    {
        float Density => ResourceTable.Density;
        public static ViewConfiguration Get(Context context) => new ViewConfiguration();
        public int ScaledTouchSlop => (int)(8 * Density + 0.5f);
        public int ScaledPagingTouchSlop => (int)(16 * Density + 0.5f);
        public int ScaledDoubleTapSlop => (int)(100 * Density + 0.5f);
        public int ScaledMinimumFlingVelocity => (int)(50 * Density + 0.5f);
        public int ScaledMaximumFlingVelocity => (int)(8000 * Density + 0.5f);
        public int ScaledEdgeSlop => (int)(12 * Density + 0.5f);
        public int ScaledOverscrollDistance => 0;
        public int ScaledOverflingDistance => (int)(6 * Density + 0.5f);
        public int ScaledScrollBarSize => (int)(4 * Density + 0.5f);
        /// <summary>
        /// Fixed at false in this stub, while Android answers for the actual device.
        /// </summary>
        public bool HasPermanentMenuKey => false;
        public static int LongPressTimeout => 500;
        public static int TapTimeout => 100;
        public static int DoubleTapTimeout => 300;
        public static int JumpTapTimeout => 500;
        public static int PressedStateDuration => 64;
        public static int ScrollBarFadeDuration => 250;
        public static int MaximumFlingVelocity => 8000;
        public static int MinimumFlingVelocity => 50;
        public static int TouchSlop => 8;
        public static long ZoomControlsTimeout => 3000;
    }

    [Register("android/view/VelocityTracker", DoNotGenerateAcw = true)]
    public sealed class VelocityTracker : Java.Lang.Object
    {
        readonly List<(float X, float Y, long T)> mPoints = new List<(float, float, long)>();
        float mVx, mVy;
        VelocityTracker() { }
        public static VelocityTracker Obtain() => new VelocityTracker();
        public void AddMovement(MotionEvent e)
        {
            if (e.ActionMasked == MotionEventActions.Down) mPoints.Clear();
            for (int i = 0; i < e.HistorySize; i++) mPoints.Add((e.GetHistoricalX(i), e.GetHistoricalY(i), e.GetHistoricalEventTime(i)));
            mPoints.Add((e.GetX(), e.GetY(), e.EventTime));
            if (mPoints.Count > 20) mPoints.RemoveRange(0, mPoints.Count - 20);
        }
        public void ComputeCurrentVelocity(int units) => ComputeCurrentVelocity(units, float.MaxValue);
        public void ComputeCurrentVelocity(int units, float maxVelocity)
        {
            mVx = mVy = 0;
            if (mPoints.Count < 2) return;
            var a = mPoints[0]; var b = mPoints[mPoints.Count - 1];
            var dt = b.T - a.T;
            if (dt <= 0) return;
            // Velocity is the straight line from the oldest to the newest of the 20 or fewer kept
            // samples. For example, x going from 100 to 400 over 150 ms with units 1000 gives (300
            // × 1000) / 150 = 2000. Android instead fits its estimate to each pointer's recent
            // samples.
            mVx = Math.Clamp((b.X - a.X) * units / dt, -maxVelocity, maxVelocity);
            mVy = Math.Clamp((b.Y - a.Y) * units / dt, -maxVelocity, maxVelocity);
        }
        public float XVelocity => mVx;
        public float YVelocity => mVy;
        /// <summary>
        /// The pointer id is ignored, and both getters give the single tracked velocity, unlike
        /// Android, which tracks each pointer separately.
        /// </summary>
        public float GetXVelocity(int id) => mVx;
        public float GetYVelocity(int id) => mVy;
        public void Clear() => mPoints.Clear();
        public void Recycle() => mPoints.Clear();
    }

    [Register("android/view/GestureDetector", DoNotGenerateAcw = true)]
    public class GestureDetector : Java.Lang.Object
    {
        public interface IOnGestureListener : IJavaObject
        {
            bool OnDown(MotionEvent e);
            bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY);
            void OnLongPress(MotionEvent e);
            bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY);
            void OnShowPress(MotionEvent e);
            bool OnSingleTapUp(MotionEvent e);
        }

        public interface IOnDoubleTapListener : IJavaObject
        {
            bool OnDoubleTap(MotionEvent e);
            bool OnDoubleTapEvent(MotionEvent e);
            bool OnSingleTapConfirmed(MotionEvent e);
        }

        public class SimpleOnGestureListener : Java.Lang.Object, IOnGestureListener, IOnDoubleTapListener
        {
            public virtual bool OnDown(MotionEvent e) => false;
            public virtual bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY) => false;
            public virtual void OnLongPress(MotionEvent e) { }
            public virtual bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY) => false;
            public virtual void OnShowPress(MotionEvent e) { }
            public virtual bool OnSingleTapUp(MotionEvent e) => false;
            public virtual bool OnDoubleTap(MotionEvent e) => false;
            public virtual bool OnDoubleTapEvent(MotionEvent e) => false;
            public virtual bool OnSingleTapConfirmed(MotionEvent e) => false;
        }

        readonly IOnGestureListener mListener;
        IOnDoubleTapListener mDoubleTap;
        MotionEvent mDown, mLast, mPreviousUp;
        bool mMoved;
        VelocityTracker mVelocity;

        public GestureDetector(IOnGestureListener listener) : this(null, listener) { }
        public GestureDetector(Context context, IOnGestureListener listener) : this(context, listener, null) { }
        /// <summary>
        /// The handler is ignored, and no timers run in this stub. OnShowPress is never called, and
        /// a long press is reported only when the finger lifts, unlike Android, which fires both
        /// while the finger is still down.
        /// </summary>
        public GestureDetector(Context context, IOnGestureListener listener, Android.OS.Handler handler)
        {
            mListener = listener;
            mDoubleTap = listener as IOnDoubleTapListener;
        }

        public bool IsLongpressEnabled { get; set; } = true;
        public void SetOnDoubleTapListener(IOnDoubleTapListener l) => mDoubleTap = l;

        public bool OnTouchEvent(MotionEvent e)
        {
            mVelocity ??= VelocityTracker.Obtain();
            mVelocity.AddMovement(e);
            bool handled = false;
            float slop = 8 * ResourceTable.Density;
            switch (e.ActionMasked)
            {
                case MotionEventActions.Down:
                    if (mPreviousUp != null && mDoubleTap != null && e.EventTime - mPreviousUp.EventTime < ViewConfiguration.DoubleTapTimeout)
                        handled |= mDoubleTap.OnDoubleTap(mDown ?? e) | mDoubleTap.OnDoubleTapEvent(e);
                    mDown = MotionEvent.Obtain(e);
                    mLast = mDown;
                    mMoved = false;
                    handled |= mListener.OnDown(e);
                    break;
                case MotionEventActions.Move:
                    if (mDown == null) break;
                    if (!mMoved && Math.Abs(e.GetX() - mDown.GetX()) < slop && Math.Abs(e.GetY() - mDown.GetY()) < slop) break;
                    mMoved = true;
                    handled |= mListener.OnScroll(mDown, e, mLast.GetX() - e.GetX(), mLast.GetY() - e.GetY());
                    mLast = MotionEvent.Obtain(e);
                    break;
                case MotionEventActions.Up:
                    if (mDown == null) break;
                    if (!mMoved)
                    {
                        if (IsLongpressEnabled && e.EventTime - mDown.EventTime >= ViewConfiguration.LongPressTimeout) mListener.OnLongPress(mDown);
                        else
                        {
                            handled |= mListener.OnSingleTapUp(e);
                            // Called at once on each tap, unlike Android, which waits out the
                            // double-tap timeout and skips this call when a second tap follows.
                            if (mDoubleTap != null) handled |= mDoubleTap.OnSingleTapConfirmed(e);
                        }
                    }
                    else
                    {
                        mVelocity.ComputeCurrentVelocity(1000);
                        // The fling threshold is a fixed 50 pixels per second in this stub, while
                        // Android uses the density-scaled minimum fling velocity.
                        if (Math.Abs(mVelocity.XVelocity) > 50 || Math.Abs(mVelocity.YVelocity) > 50)
                            handled |= mListener.OnFling(mDown, e, mVelocity.XVelocity, mVelocity.YVelocity);
                    }
                    mPreviousUp = MotionEvent.Obtain(e);
                    mVelocity.Clear();
                    break;
                case MotionEventActions.Cancel:
                    mDown = null;
                    mVelocity.Clear();
                    break;
            }
            return handled;
        }
    }

    [Register("android/view/ScaleGestureDetector", DoNotGenerateAcw = true)]
    public class ScaleGestureDetector : Java.Lang.Object
    {
        public interface IOnScaleGestureListener : IJavaObject
        {
            bool OnScale(ScaleGestureDetector detector);
            bool OnScaleBegin(ScaleGestureDetector detector);
            void OnScaleEnd(ScaleGestureDetector detector);
        }

        public class SimpleOnScaleGestureListener : Java.Lang.Object, IOnScaleGestureListener
        {
            public virtual bool OnScale(ScaleGestureDetector detector) => false;
            public virtual bool OnScaleBegin(ScaleGestureDetector detector) => true;
            public virtual void OnScaleEnd(ScaleGestureDetector detector) { }
        }

        public ScaleGestureDetector(Context context, IOnScaleGestureListener listener) { Listener = listener; }
        public IOnScaleGestureListener Listener { get; }
        /// <summary>One finger cannot pinch: the detector never reports a scale gesture.</summary>
        public bool OnTouchEvent(MotionEvent e) => false;
        public bool IsInProgress => false;
        public float ScaleFactor => 1f;
        public float FocusX => 0;
        public float FocusY => 0;
        public float CurrentSpan => 0;
        public float PreviousSpan => 0;
        public long TimeDelta => 0;
        public long EventTime => 0;
        public bool QuickScaleEnabled { get; set; }
    }
}
