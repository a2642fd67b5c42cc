// Stand-in for Android's Android.Views.Window, WindowManager (IWindowManager, WindowManagerLayoutParams) and Display
// (Mono.Android). A Window holds a decor view (a FrameLayout) with the content view inside, its layout attributes
// (flags, soft-input mode, gravity, size) and features; setting content attaches the decor to a ViewRootImpl that
// runs the layout pass. The display is the device's screen (size and density from the host's DisplayMetrics).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    [Register("android/view/Window", DoNotGenerateAcw = true)]
    public class Window : Java.Lang.Object
    {
        public interface ICallback : IJavaObject
        {
            bool DispatchKeyEvent(KeyEvent e);
            bool DispatchTouchEvent(MotionEvent e);
            void OnContentChanged();
            void OnWindowFocusChanged(bool hasFocus);
            void OnAttachedToWindow();
            void OnDetachedFromWindow();
        }

        public const int IdAndroidContent = 16908290;

        /// <summary>The decor: the root of the window's view tree (content goes into it).</summary>
        sealed class DecorViewImpl : Android.Widget.FrameLayout
        {
            public DecorViewImpl(Context c) : base(c) { Id = NoId; }
        }

        readonly Context mContext;
        DecorViewImpl mDecor;
        Android.Widget.FrameLayout mContentParent;
        ViewRootImpl mRoot;
        WindowManagerLayoutParams mAttributes = new WindowManagerLayoutParams();
        readonly HashSet<WindowFeatures> mFeatures = new HashSet<WindowFeatures>();
        Drawable mBackground;
        IWindowManager mWindowManager;

        public Window(Context context) { mContext = context; }
        protected Window(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Context Context => mContext;
        public ICallback Callback { get; set; }
        public void SetCallback(ICallback callback) => Callback = callback;
        public LayoutInflater LayoutInflater => LayoutInflater.From(mContext);
        /// <summary>
        /// The manager is created on first use when none was set; Android's getWindowManager
        /// returns null until setWindowManager has been called.
        /// </summary>
        public IWindowManager WindowManager => mWindowManager ??= new WindowManagerImpl(mContext);
        /// <summary>
        /// Only the manager is kept here. The app token and app name that Android's
        /// setWindowManager records are ignored.
        /// </summary>
        public void SetWindowManager(IWindowManager wm, IBinder appToken, string appName) => mWindowManager = wm;
        public bool IsActive => mRoot != null && mRoot.IsAttached;
        public bool HasChildren => mContentParent != null && mContentParent.ChildCount > 0;

        // ---- attributes ----
        public WindowManagerLayoutParams Attributes
        {
            get => mAttributes;
            set { mAttributes.CopyFrom(value); OnAttributesChanged(); }
        }
        void OnAttributesChanged() => mDecor?.RequestLayout();

        public void AddFlags(WindowManagerFlags flags) => SetFlags(flags, flags);
        public void ClearFlags(WindowManagerFlags flags) => SetFlags(0, flags);
        public virtual void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask)
        {
            mAttributes.Flags = (mAttributes.Flags & ~mask) | (flags & mask);
            OnAttributesChanged();
        }
        public void SetSoftInputMode(SoftInput mode) => mAttributes.SoftInputMode = mode;
        public void SetLayout(int width, int height) { mAttributes.Width = width; mAttributes.Height = height; OnAttributesChanged(); }
        public void SetGravity(GravityFlags gravity) { mAttributes.Gravity = gravity; OnAttributesChanged(); }
        public void SetType(WindowManagerTypes type) => mAttributes.Type = type;
        public void SetFormat(Format format) => mAttributes.Format = format;
        public void SetDimAmount(float amount) => mAttributes.DimAmount = amount;
        public void SetWindowAnimations(int resId) => mAttributes.WindowAnimations = resId;
        public void SetTitle(Java.Lang.ICharSequence title) => mAttributes.Title = title?.ToString();
        public void SetTitle(string title) => mAttributes.Title = title;
        public void SetTitleColor(Color textColor) { }
        /// <summary>
        /// This is always false here, even for a dialog's window. On Android it reflects the
        /// theme's windowIsFloating, which dialog themes set to true.
        /// </summary>
        public bool IsFloating => false;

        /// <summary>
        /// This accepts any feature at any time and always returns true. Android's PhoneWindow
        /// throws an AndroidRuntimeException when a feature is requested after content has been
        /// added.
        /// </summary>
        public virtual bool RequestFeature(WindowFeatures featureId)
        {
            mFeatures.Add(featureId);
            if (featureId == WindowFeatures.NoTitle) mFeatures.Remove(WindowFeatures.ActionBar);
            return true;
        }
        public bool HasFeature(WindowFeatures feature) => mFeatures.Contains(feature);
        /// <summary>
        /// Both feature setters ignore their arguments here. Android's window applies the value or
        /// drawable to the named feature.
        /// </summary>
        public void SetFeatureInt(WindowFeatures featureId, int value) { }
        public void SetFeatureDrawableResource(WindowFeatures featureId, int resId) { }

        public Color StatusBarColor { get; set; }
        public void SetStatusBarColor(Color color) => StatusBarColor = color;
        public void SetStatusBarColor(int color) => StatusBarColor = new Color(color);
        public Color NavigationBarColor { get; set; }
        public void SetNavigationBarColor(Color color) => NavigationBarColor = color;
        public bool AllowEnterTransitionOverlap { get; set; }
        public bool AllowReturnTransitionOverlap { get; set; }

        public Drawable Background => mBackground;
        public void SetBackgroundDrawable(Drawable drawable) { mBackground = drawable; if (mDecor != null) mDecor.Background = drawable; }
        public void SetBackgroundDrawableResource(int resId) => SetBackgroundDrawable(Drawable.FromResource(resId));
        public void SetBackgroundColor(Color color) => SetBackgroundDrawable(new ColorDrawable(color));

        // ---- views ----
        void EnsureDecor()
        {
            if (mDecor != null) return;
            mDecor = new DecorViewImpl(mContext);
            mDecor.SetLayoutParamsSilently(new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
            if (mBackground != null) mDecor.Background = mBackground;
            mContentParent = new Android.Widget.FrameLayout(mContext) { Id = IdAndroidContent };
            mDecor.AddView(mContentParent, new Android.Widget.FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
        }

        public View DecorView { get { EnsureDecor(); return mDecor; } }
        public View PeekDecorView() => mDecor;
        public View CurrentFocus => mDecor?.FindFocus();
        public View FindViewById(int id) { EnsureDecor(); return mDecor.FindViewById(id); }
        public T FindViewById<T>(int id) where T : View => FindViewById(id) as T;

        /// <summary>The content view(s) set on the window (the children of android.R.id.content).</summary>
        public ViewGroup ContentParent { get { EnsureDecor(); return mContentParent; } }

        public virtual void SetContentView(int layoutResID)
        {
            EnsureDecor();
            mContentParent.RemoveAllViews();
            LayoutInflater.From(mContext).Inflate(layoutResID, mContentParent, true);
            ContentChanged();
        }

        public virtual void SetContentView(View view) => SetContentView(view, null);

        public virtual void SetContentView(View view, ViewGroup.LayoutParams @params)
        {
            EnsureDecor();
            mContentParent.RemoveAllViews();
            if (view != null)
            {
                if (view.Parent is ViewGroup old) old.RemoveView(view);
                var lp = @params ?? view.LayoutParameters ?? new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                mContentParent.AddView(view, lp);
            }
            ContentChanged();
        }

        public virtual void AddContentView(View view, ViewGroup.LayoutParams @params)
        {
            EnsureDecor();
            mContentParent.AddView(view, @params ?? new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
            ContentChanged();
        }

        void ContentChanged()
        {
            Attach();
            Callback?.OnContentChanged();
        }

        /// <summary>Attaches the decor to its view root (OnAttachedToWindow runs, the layout pass is scheduled).
        /// Called when content is set; the host calls it again after Detach (e.g. a dialog shown again).</summary>
        public void Attach()
        {
            EnsureDecor();
            if (mRoot == null) mRoot = new ViewRootImpl(mDecor, this);
            if (!mRoot.IsAttached)
            {
                mRoot.Attach();
                Callback?.OnAttachedToWindow();
            }
        }

        /// <summary>Detaches the decor (OnDetachedFromWindow runs): the host calls it when an activity is destroyed
        /// or a dialog dismissed.</summary>
        public void Detach()
        {
            if (mRoot == null || !mRoot.IsAttached) return;
            mRoot.Detach();
            Callback?.OnDetachedFromWindow();
        }

        /// <summary>Runs the measure/layout pass now (normally it runs on the next looper turn).</summary>
        public void PerformLayout() { if (mRoot != null) mRoot.PerformTraversals(); }

        public bool SuperDispatchKeyEvent(KeyEvent e) => mDecor != null && mDecor.DispatchKeyEvent(e);
        public bool SuperDispatchTouchEvent(MotionEvent e) => mDecor != null && mDecor.DispatchTouchEvent(e);
        public void TakeKeyEvents(bool get) { }
        public void SetSoftInputModeAndShow(SoftInput mode) => SetSoftInputMode(mode);
    }

    [Register("android/view/WindowManager$LayoutParams", DoNotGenerateAcw = true)]
    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams() : base(MatchParent, MatchParent) { Type = WindowManagerTypes.Application; }
        public WindowManagerLayoutParams(WindowManagerTypes type) : this() { Type = type; }
        public WindowManagerLayoutParams(WindowManagerTypes type, WindowManagerFlags flags) : this() { Type = type; Flags = flags; }
        public WindowManagerLayoutParams(WindowManagerTypes type, WindowManagerFlags flags, Format format) : this() { Type = type; Flags = flags; Format = format; }
        public WindowManagerLayoutParams(int w, int h, WindowManagerTypes type, WindowManagerFlags flags, Format format) : base(w, h)
        { Type = type; Flags = flags; Format = format; }
        public WindowManagerLayoutParams(int w, int h, int xpos, int ypos, WindowManagerTypes type, WindowManagerFlags flags, Format format) : base(w, h)
        { X = xpos; Y = ypos; Type = type; Flags = flags; Format = format; }

        public WindowManagerFlags Flags { get; set; }
        public SoftInput SoftInputMode { get; set; }
        public GravityFlags Gravity { get; set; }
        public int X { get; set; }
        public int Y { get; set; }
        public float HorizontalMargin { get; set; }
        public float VerticalMargin { get; set; }
        public float HorizontalWeight { get; set; }
        public float VerticalWeight { get; set; }
        public WindowManagerTypes Type { get; set; }
        public Format Format { get; set; }
        public int WindowAnimations { get; set; }
        public float Alpha { get; set; } = 1f;
        public float DimAmount { get; set; } = 1f;
        public float ScreenBrightness { get; set; } = -1f;
        public float ButtonBrightness { get; set; } = -1f;
        public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
        public string Title { get; set; }
        public IBinder Token { get; set; }
        public string PackageName { get; set; }
        public int SystemUiVisibility { get; set; }
        public int RotationAnimation { get; set; }

        public const int FlagFullscreen = 1024;
        public const int FlagKeepScreenOn = 128;
        public const float BrightnessOverrideNone = -1f;
        public const float BrightnessOverrideOff = 0f;
        public const float BrightnessOverrideFull = 1f;

        /// <summary>
        /// This returns 1 for any copy, instead of Android's bit mask of the fields that changed. A
        /// null argument gives 0 here, whereas Android would throw a NullPointerException.
        /// </summary>
        public int CopyFrom(WindowManagerLayoutParams o)
        {
            if (o == null || o == this) return 0;
            Width = o.Width; Height = o.Height; Flags = o.Flags; SoftInputMode = o.SoftInputMode; Gravity = o.Gravity; X = o.X; Y = o.Y;
            HorizontalMargin = o.HorizontalMargin; VerticalMargin = o.VerticalMargin; Type = o.Type; Format = o.Format;
            WindowAnimations = o.WindowAnimations; Alpha = o.Alpha; DimAmount = o.DimAmount; ScreenBrightness = o.ScreenBrightness;
            ButtonBrightness = o.ButtonBrightness; ScreenOrientation = o.ScreenOrientation; Title = o.Title; Token = o.Token;
            PackageName = o.PackageName; SystemUiVisibility = o.SystemUiVisibility;
            return 1;
        }
    }

    public interface IWindowManager : IViewManager
    {
        Display DefaultDisplay { get; }
        void RemoveViewImmediate(View view);
    }

    /// <summary>The window manager of the device: views added here (popups, overlays) get their own view root.</summary>
    [Register("android/view/WindowManagerImpl", DoNotGenerateAcw = true)]
    public sealed class WindowManagerImpl : Java.Lang.Object, IWindowManager
    {
        static readonly List<(View View, Window Window)> sViews = new List<(View, Window)>();
        readonly Context mContext;

        public WindowManagerImpl(Context context) { mContext = context; }

        /// <summary>Views added through any window manager, oldest first (popups and overlays the device can list).</summary>
        public static IReadOnlyList<View> AddedViews { get { lock (sViews) return sViews.ConvertAll(v => v.View); } }

        public Display DefaultDisplay => Display.Default;

        public void AddView(View view, ViewGroup.LayoutParams @params)
        {
            if (view.Parent != null) throw new Java.Lang.IllegalStateException("View " + view + " has already been added to the window manager.");
            var w = new Window(mContext);
            if (@params is WindowManagerLayoutParams wl) w.Attributes = wl;
            else if (@params != null) w.SetLayout(@params.Width, @params.Height);
            w.SetContentView(view, @params == null ? null : new ViewGroup.LayoutParams(@params.Width, @params.Height));
            lock (sViews) sViews.Add((view, w));
        }

        /// <summary>
        /// A view that was never added is ignored here, and params that are not
        /// WindowManagerLayoutParams only resize the view. Android's updateViewLayout throws
        /// IllegalArgumentException in both cases.
        /// </summary>
        public void UpdateViewLayout(View view, ViewGroup.LayoutParams @params)
        {
            lock (sViews)
                foreach (var (v, w) in sViews)
                    if (v == view)
                    {
                        if (@params is WindowManagerLayoutParams wl) w.Attributes = wl;
                        view.LayoutParameters = new ViewGroup.LayoutParams(@params.Width, @params.Height);
                    }
        }

        public void RemoveView(View view)
        {
            Window win = null;
            lock (sViews)
            {
                var i = sViews.FindIndex(v => v.View == view);
                if (i < 0) throw new Java.Lang.IllegalArgumentException("View=" + view + " not attached to window manager");
                win = sViews[i].Window;
                sViews.RemoveAt(i);
            }
            win.Detach();
            (view.Parent as ViewGroup)?.RemoveView(view);
        }

        public void RemoveViewImmediate(View view) => RemoveView(view);
    }

    [Register("android/view/Display", DoNotGenerateAcw = true)]
    public sealed class Display : Java.Lang.Object
    {
        public const int DefaultDisplay = 0;
        static Display sDefault;

        Display() { }

        /// <summary>The device's one screen.</summary>
        public static Display Default => sDefault ??= new Display();

        static DisplayMetrics Metrics
        {
            get
            {
                DisplayMetrics m = null;
                try { m = Android.Content.Res.Resources.System?.DisplayMetrics; } catch (System.Exception) { }
                if (m == null || m.WidthPixels <= 0) { m = new DisplayMetrics(); m.SetToDefaults(); }
                return m;
            }
        }

        /// <summary>The screen rotation; the host sets it when the device turns.</summary>
        public SurfaceOrientation Rotation { get; set; } = SurfaceOrientation.Rotation0;
        public int Orientation => (int)Rotation;
        public int DisplayId => 0;
        public string Name => "Built-in Screen";
        public bool IsValid => true;
        /// <summary>
        /// The refresh rate, name and state are fixed values here rather than values read from the
        /// actual screen.
        /// </summary>
        public float RefreshRate => 60f;
        public int Flags => 0;
        public int State => 2; // STATE_ON

        bool Swapped => Rotation == SurfaceOrientation.Rotation90 || Rotation == SurfaceOrientation.Rotation270;
        public int Width { get { var m = Metrics; return Swapped ? m.HeightPixels : m.WidthPixels; } }
        public int Height { get { var m = Metrics; return Swapped ? m.WidthPixels : m.HeightPixels; } }

        public void GetMetrics(DisplayMetrics outMetrics)
        {
            outMetrics.SetTo(Metrics);
            outMetrics.WidthPixels = Width;
            outMetrics.HeightPixels = Height;
        }
        /// <summary>
        /// This is the same as GetMetrics here. On Android, getMetrics leaves out system
        /// decorations such as the navigation bar, so it can be smaller than getRealMetrics.
        /// </summary>
        public void GetRealMetrics(DisplayMetrics outMetrics) => GetMetrics(outMetrics);
        public void GetSize(Point outSize) => outSize.Set(Width, Height);
        public void GetRealSize(Point outSize) => outSize.Set(Width, Height);
        public void GetRectSize(Rect outSize) => outSize.Set(0, 0, Width, Height);
        public void GetCurrentSizeRange(Point outSmallestSize, Point outLargestSize)
        {
            var a = Math.Min(Width, Height); var b = Math.Max(Width, Height);
            outSmallestSize.Set(a, a); outLargestSize.Set(b, b);
        }
    }
}
