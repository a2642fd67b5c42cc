// Stand-in for Android's Android.Views.View (Mono.Android): the base of every widget. Keeps the state Android keeps
// (id, tag, visibility, enabled, focus, pressed/selected, padding, layout params, bounds, transforms, background,
// listeners) and raises Xamarin's C# events (Click, LongClick, Touch, FocusChange, KeyPress, LayoutChange...).
// A simple measure/layout pass (run by the window, see Window/ViewRootImpl) gives views real sizes; touch goes
// DispatchTouchEvent -> Touch/OnTouchEvent -> PerformClick like Android. Post/PostDelayed run on the main looper.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views.Animations;

namespace Android.Views
{
    using Animation = Android.Views.Animations.Animation;

    public interface IViewParent : IJavaObject
    {
        IViewParent Parent { get; }
        void RequestLayout();
        bool IsLayoutRequested { get; }
        void RequestDisallowInterceptTouchEvent(bool disallowIntercept);
        void FocusableViewAvailable(View v);
        View FocusSearch(View v, FocusSearchDirection direction);
        void RequestChildFocus(View child, View focused);
        void ClearChildFocus(View child);
        void BringChildToFront(View child);
        void ChildDrawableStateChanged(View child);
    }

    public interface IViewManager : IJavaObject
    {
        void AddView(View view, ViewGroup.LayoutParams @params);
        void UpdateViewLayout(View view, ViewGroup.LayoutParams @params);
        void RemoveView(View view);
    }

    [Register("android/view/View", DoNotGenerateAcw = true)]
    public partial class View : Java.Lang.Object, Drawable.ICallback
    {
        // ---- nested listener interfaces (Java's View.OnXxxListener) ----
        public interface IOnClickListener : IJavaObject { void OnClick(View v); }
        public interface IOnLongClickListener : IJavaObject { bool OnLongClick(View v); }
        public interface IOnTouchListener : IJavaObject { bool OnTouch(View v, MotionEvent e); }
        public interface IOnFocusChangeListener : IJavaObject { void OnFocusChange(View v, bool hasFocus); }
        public interface IOnKeyListener : IJavaObject { bool OnKey(View v, Keycode keyCode, KeyEvent e); }
        public interface IOnLayoutChangeListener : IJavaObject
        {
            void OnLayoutChange(View v, int left, int top, int right, int bottom, int oldLeft, int oldTop, int oldRight, int oldBottom);
        }
        public interface IOnAttachStateChangeListener : IJavaObject
        {
            void OnViewAttachedToWindow(View attachedView);
            void OnViewDetachedFromWindow(View detachedView);
        }
        public interface IOnScrollChangeListener : IJavaObject
        {
            void OnScrollChange(View v, int scrollX, int scrollY, int oldScrollX, int oldScrollY);
        }
        public interface IOnSystemUiVisibilityChangeListener : IJavaObject { void OnSystemUiVisibilityChange(StatusBarVisibility visibility); }
        public interface IOnCreateContextMenuListener : IJavaObject
        {
            void OnCreateContextMenu(IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo);
        }
        public interface IOnDragListener : IJavaObject { bool OnDrag(View v, DragEvent e); }

        // ---- event args (Xamarin's shapes) ----
        public class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled) { Handled = handled; }
            public bool Handled { get; set; }
        }

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e) { Handled = handled; Event = e; }
            public bool Handled { get; set; }
            public MotionEvent Event { get; }
        }

        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool hasFocus) { HasFocus = hasFocus; }
            public bool HasFocus { get; }
        }

        public class KeyEventArgs : EventArgs
        {
            public KeyEventArgs(bool handled, Keycode keyCode, KeyEvent e) { Handled = handled; KeyCode = keyCode; Event = e; }
            public bool Handled { get; set; }
            public Keycode KeyCode { get; }
            public KeyEvent Event { get; }
        }

        public class LayoutChangeEventArgs : EventArgs
        {
            public LayoutChangeEventArgs(int left, int top, int right, int bottom, int oldLeft, int oldTop, int oldRight, int oldBottom)
            {
                Left = left; Top = top; Right = right; Bottom = bottom; OldLeft = oldLeft; OldTop = oldTop; OldRight = oldRight; OldBottom = oldBottom;
            }
            public int Left { get; }
            public int Top { get; }
            public int Right { get; }
            public int Bottom { get; }
            public int OldLeft { get; }
            public int OldTop { get; }
            public int OldRight { get; }
            public int OldBottom { get; }
        }

        public class ViewAttachedToWindowEventArgs : EventArgs
        {
            public ViewAttachedToWindowEventArgs(View attachedView) { AttachedView = attachedView; }
            public View AttachedView { get; }
        }

        public class ViewDetachedFromWindowEventArgs : EventArgs
        {
            public ViewDetachedFromWindowEventArgs(View detachedView) { DetachedView = detachedView; }
            public View DetachedView { get; }
        }

        public class ScrollChangeEventArgs : EventArgs
        {
            public ScrollChangeEventArgs(View v, int scrollX, int scrollY, int oldScrollX, int oldScrollY)
            {
                V = v; ScrollX = scrollX; ScrollY = scrollY; OldScrollX = oldScrollX; OldScrollY = oldScrollY;
            }
            public View V { get; }
            public int ScrollX { get; }
            public int ScrollY { get; }
            public int OldScrollX { get; }
            public int OldScrollY { get; }
        }

        public class SystemUiVisibilityChangeEventArgs : EventArgs
        {
            public SystemUiVisibilityChangeEventArgs(StatusBarVisibility visibility) { Visibility = visibility; }
            public StatusBarVisibility Visibility { get; }
        }

        public class CreateContextMenuEventArgs : EventArgs
        {
            public CreateContextMenuEventArgs(IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo) { Menu = menu; V = v; MenuInfo = menuInfo; }
            public IContextMenu Menu { get; }
            public View V { get; }
            public IContextMenuContextMenuInfo MenuInfo { get; }
        }

        public class DragEventArgs : EventArgs
        {
            public DragEventArgs(bool handled, DragEvent e) { Handled = handled; Event = e; }
            public bool Handled { get; set; }
            public DragEvent Event { get; }
        }

        /// <summary>Java's View.MeasureSpec: a size and a mode packed into an int.</summary>
        public static class MeasureSpec
        {
            const int ModeMask = unchecked((int)0xC0000000);
            public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => (size & ~ModeMask) | ((int)mode & ModeMask);
            public static MeasureSpecMode GetMode(int measureSpec) => (MeasureSpecMode)(measureSpec & ModeMask);
            public static int GetSize(int measureSpec) => measureSpec & ~ModeMask;
            public static string ToString(int measureSpec) => "MeasureSpec: " + GetMode(measureSpec).ToString().ToUpperInvariant() + " " + GetSize(measureSpec);
        }

        // ---- state ----
        public const int NoId = -1;
        static int sNextGeneratedId = 1;

        Context mContext;
        int mId = NoId;
        Java.Lang.Object mTag;
        Dictionary<int, Java.Lang.Object> mKeyedTags;
        ViewStates mVisibility = ViewStates.Visible;
        bool mEnabled = true;
        bool mFocusable;
        bool mFocusableInTouchMode;
        bool mFocused;
        bool mClickable;
        bool mLongClickable;
        bool mPressed;
        bool mSelected;
        bool mActivated;
        internal IViewParent mParent;
        ViewGroup.LayoutParams mLayoutParams;
        int mLeft, mTop, mRight, mBottom;
        int mMeasuredWidth, mMeasuredHeight;
        int mMinWidth, mMinHeight;
        int mPaddingLeft, mPaddingTop, mPaddingRight, mPaddingBottom;
        int mScrollX, mScrollY;
        bool mLayoutRequested = true;
        bool mAttached;
        internal ViewRootImpl mViewRoot;     // set on the root of an attached window's tree
        ViewTreeObserver mFloatingObserver;
        Drawable mBackground;
        Animation mAnimation;
        ViewPropertyAnimator mAnimator;

        IOnClickListener mOnClickListener;
        IOnLongClickListener mOnLongClickListener;
        IOnTouchListener mOnTouchListener;
        IOnFocusChangeListener mOnFocusChangeListener;
        IOnKeyListener mOnKeyListener;
        IOnScrollChangeListener mOnScrollChangeListener;
        IOnCreateContextMenuListener mOnCreateContextMenuListener;
        IOnDragListener mOnDragListener;
        readonly List<IOnLayoutChangeListener> mLayoutChangeListeners = new List<IOnLayoutChangeListener>();
        readonly List<IOnAttachStateChangeListener> mAttachListeners = new List<IOnAttachStateChangeListener>();

        EventHandler mClick;
        EventHandler<LongClickEventArgs> mLongClick;
        EventHandler<TouchEventArgs> mTouch;
        EventHandler<FocusChangeEventArgs> mFocusChange;
        EventHandler<KeyEventArgs> mKeyPress;

        public View(Context context)
        {
            mContext = context;
        }

        public View(Context context, IAttributeSet attrs) : this(context, attrs, 0) { }

        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0) { }

        public View(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context)
        {
            if (attrs != null)
                ApplyAttributes(attrs);
        }

        protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>Reads the layout element's attributes this view understands (id, visibility, enabled, padding, tag...).
        /// The (Context, IAttributeSet) constructor calls it; widgets override it (calling base first) for their own
        /// attributes (text, checked, src...). The inflater calls it for views that only have a (Context) constructor.</summary>
        internal virtual void ApplyAttributes(IAttributeSet attrs)
        {
            string A(string name) => attrs.GetAttributeValue(ResourceTable.AndroidNs, name);
            var id = A("id");
            if (id != null) mId = ResourceTable.ResolveId(id);
            switch (A("visibility"))
            {
                case "invisible": mVisibility = ViewStates.Invisible; break;
                case "gone": mVisibility = ViewStates.Gone; break;
            }
            if (A("enabled") == "false") mEnabled = false;
            if (A("clickable") is string c) mClickable = c == "true";
            if (A("longClickable") is string lc) mLongClickable = lc == "true";
            if (A("focusable") is string f) mFocusable = f == "true";
            if (A("focusableInTouchMode") is string ft) { mFocusableInTouchMode = ft == "true"; if (mFocusableInTouchMode) mFocusable = true; }
            if (A("selected") == "true") mSelected = true;
            var pad = A("padding");
            if (pad != null) mPaddingLeft = mPaddingTop = mPaddingRight = mPaddingBottom = ResourceTable.ParseDimension(pad);
            if (A("paddingHorizontal") is string ph) mPaddingLeft = mPaddingRight = ResourceTable.ParseDimension(ph);
            if (A("paddingVertical") is string pv) mPaddingTop = mPaddingBottom = ResourceTable.ParseDimension(pv);
            if (A("paddingLeft") is string pl) mPaddingLeft = ResourceTable.ParseDimension(pl);
            if (A("paddingStart") is string ps) mPaddingLeft = ResourceTable.ParseDimension(ps);
            if (A("paddingTop") is string pt) mPaddingTop = ResourceTable.ParseDimension(pt);
            if (A("paddingRight") is string pr) mPaddingRight = ResourceTable.ParseDimension(pr);
            if (A("paddingEnd") is string pe) mPaddingRight = ResourceTable.ParseDimension(pe);
            if (A("paddingBottom") is string pb) mPaddingBottom = ResourceTable.ParseDimension(pb);
            if (A("minWidth") is string mw) mMinWidth = ResourceTable.ParseDimension(mw);
            if (A("minHeight") is string mh) mMinHeight = ResourceTable.ParseDimension(mh);
            if (A("alpha") is string al && float.TryParse(al, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var alpha)) Alpha = alpha;
            if (A("tag") is string tag) mTag = new Java.Lang.String(ResourceTable.ResolveText(tag));
            if (A("contentDescription") is string cd) ContentDescription = ResourceTable.ResolveText(cd);
            var bg = A("background");
            if (bg != null)
            {
                if (bg.StartsWith("#")) mBackground = new ColorDrawable(ResourceTable.ParseColor(bg));
                else
                {
                    var res = ResourceTable.ResolveResource(bg);
                    if (res != 0) mBackground = Drawable.FromResource(res);
                }
            }
        }

        // ---- identity ----
        public Context Context => mContext;
        public Android.Content.Res.Resources Resources => mContext?.Resources;
        public virtual int Id { get => mId; set => mId = value; }
        /// <summary>
        /// Ids are 0x00f00000 joined with a running counter, so they differ from Android's
        /// generateViewId, which counts up from 1.
        /// </summary>
        public static int GenerateViewId() => 0x00f00000 | System.Threading.Interlocked.Increment(ref sNextGeneratedId);

        public virtual Java.Lang.Object Tag { get => mTag; set => mTag = value; }
        public virtual Java.Lang.Object GetTag(int key)
            => mKeyedTags != null && mKeyedTags.TryGetValue(key, out var v) ? v : null;
        public virtual void SetTag(int key, Java.Lang.Object tag) => (mKeyedTags ??= new Dictionary<int, Java.Lang.Object>())[key] = tag;

        public string ContentDescription { get; set; }
        public Java.Lang.ICharSequence ContentDescriptionFormatted
        {
            get => ContentDescription == null ? null : new Java.Lang.String(ContentDescription);
            set => ContentDescription = value?.ToString();
        }

        /// <summary>"id/LoginButton" style name of the view's id ("" for no id), for the device screen and ToString.</summary>
        public string IdName => mId == NoId || mId == 0 ? "" : (ResourceTable.NameOf(mId) ?? ("0x" + mId.ToString("x")));

        // ---- tree ----
        public IViewParent Parent => mParent;
        public View RootView
        {
            get
            {
                View v = this;
                while (v.mParent is View p) v = p;
                return v;
            }
        }
        public bool IsAttachedToWindow => mAttached;
        /// <summary>
        /// Always true, whereas on Android touch mode depends on the last input: a key or trackball
        /// event leaves touch mode.
        /// </summary>
        public bool IsInTouchMode => true;
        public virtual IBinder WindowToken => mAttached ? (RootView.mViewRoot?.Token) : null;
        public virtual IBinder ApplicationWindowToken => WindowToken;
        /// <summary>
        /// A new Handler on the main looper is made on every call; Android returns the one handler
        /// of the view's window.
        /// </summary>
        public Handler Handler => mAttached ? new Handler(Looper.MainLooper) : null;
        public Display Display => mAttached ? Display.Default : null;

        public ViewTreeObserver ViewTreeObserver
        {
            get
            {
                var root = RootView;
                if (root.mViewRoot != null) return root.mViewRoot.TreeObserver;
                return root.mFloatingObserver ??= new ViewTreeObserver();
            }
        }

        internal void MergeFloatingObserverInto(ViewTreeObserver target)
        {
            if (mFloatingObserver != null && target != null && target != mFloatingObserver)
            {
                target.Merge(mFloatingObserver);
                mFloatingObserver = null;
            }
        }

        public virtual View FindViewById(int id)
        {
            if (id == NoId) return null;
            return FindViewTraversal(id);
        }

        public T FindViewById<T>(int id) where T : View => FindViewById(id) as T;

        protected internal virtual View FindViewTraversal(int id) => id == mId ? this : null;

        public View FindViewWithTag(Java.Lang.Object tag) => tag == null ? null : FindViewWithTagTraversal(tag);
        public T FindViewWithTag<T>(Java.Lang.Object tag) where T : View => FindViewWithTag(tag) as T;

        /// <summary>
        /// Besides Equals, this also matches when this view's tag is a Java.Lang.String with the
        /// same text as the searched tag; Android's findViewWithTag compares with equals only.
        /// </summary>
        protected internal virtual View FindViewWithTagTraversal(Java.Lang.Object tag)
            => tag != null && mTag != null && (tag.Equals(mTag) || mTag.Equals(tag) || tag.ToString() == mTag.ToString() && mTag is Java.Lang.String) ? this : null;

        public virtual void FindViewsWithText(IList<View> outViews, Java.Lang.ICharSequence searched, FindViewsWith flags)
        {
            if (searched == null) return;
            var s = searched.ToString();
            if ((flags & FindViewsWith.ContentDescription) != 0 && ContentDescription != null
                && ContentDescription.IndexOf(s, StringComparison.OrdinalIgnoreCase) >= 0)
                outViews.Add(this);
        }

        public virtual void BringToFront()
        {
            mParent?.BringChildToFront(this);
        }

        // ---- attach/detach ----
        internal virtual void DispatchAttachedToWindow()
        {
            if (mAttached) return;
            mAttached = true;
            var root = RootView;
            if (root.mViewRoot != null) MergeFloatingObserverInto(root.mViewRoot.TreeObserver);
            OnAttachedToWindow();
            foreach (var l in mAttachListeners.ToArray()) l.OnViewAttachedToWindow(this);
            ViewAttachedToWindow?.Invoke(this, new ViewAttachedToWindowEventArgs(this));
            mAnimator?.OnAttached();
        }

        internal virtual void DispatchDetachedFromWindow()
        {
            if (!mAttached) return;
            if (mFocused) ClearFocusInternal(true);
            OnDetachedFromWindow();
            foreach (var l in mAttachListeners.ToArray()) l.OnViewDetachedFromWindow(this);
            ViewDetachedFromWindow?.Invoke(this, new ViewDetachedFromWindowEventArgs(this));
            mAttached = false;
        }

        protected virtual void OnAttachedToWindow() { }
        protected virtual void OnDetachedFromWindow() { }
        protected virtual void OnFinishInflate() { }
        internal void FinishInflate() => OnFinishInflate();

        public void AddOnAttachStateChangeListener(IOnAttachStateChangeListener listener) => mAttachListeners.Add(listener);
        public void RemoveOnAttachStateChangeListener(IOnAttachStateChangeListener listener) => mAttachListeners.Remove(listener);
        public event EventHandler<ViewAttachedToWindowEventArgs> ViewAttachedToWindow;
        public event EventHandler<ViewDetachedFromWindowEventArgs> ViewDetachedFromWindow;

        // ---- visibility / enabled / states ----
        public virtual ViewStates Visibility
        {
            get => mVisibility;
            set
            {
                if (mVisibility == value) return;
                var old = mVisibility;
                mVisibility = value;
                if (value != ViewStates.Visible && mFocused) ClearFocusInternal(true);
                if (old == ViewStates.Gone || value == ViewStates.Gone) RequestLayout();
                OnVisibilityChanged(this, value);
                Invalidate();
            }
        }

        protected virtual void OnVisibilityChanged(View changedView, ViewStates visibility) { }

        /// <summary>True when this view and all its ancestors are visible (and it is in a window or a detached tree).</summary>
        public bool IsShown
        {
            get
            {
                View v = this;
                while (true)
                {
                    if (v.mVisibility != ViewStates.Visible) return false;
                    // A view with no parent counts as shown here, even in a tree that was never
                    // attached; Android's isShown returns false in that case.
                    if (v.mParent == null) return true;
                    if (!(v.mParent is View p)) return true;
                    v = p;
                }
            }
        }

        public virtual bool Enabled
        {
            get => mEnabled;
            set
            {
                if (mEnabled == value) return;
                mEnabled = value;
                if (!value && mFocused) ClearFocusInternal(true);
                RefreshDrawableState();
                Invalidate();
            }
        }

        public bool Clickable { get => mClickable; set => mClickable = value; }
        public bool LongClickable { get => mLongClickable; set => mLongClickable = value; }
        public bool ContextClickable { get; set; }
        public virtual bool Pressed { get => mPressed; set { mPressed = value; RefreshDrawableState(); } }
        public virtual bool Selected { get => mSelected; set { mSelected = value; RefreshDrawableState(); } }
        public virtual bool Activated { get => mActivated; set { mActivated = value; RefreshDrawableState(); } }
        public bool SoundEffectsEnabled { get; set; } = true;
        public bool HapticFeedbackEnabled { get; set; } = true;
        public bool KeepScreenOn { get; set; }
        public bool Saveable { get; set; } = true;
        public bool SaveEnabled { get; set; } = true;
        public bool DuplicateParentStateEnabled { get; set; }
        public bool VerticalScrollBarEnabled { get; set; }
        public bool HorizontalScrollBarEnabled { get; set; }
        public bool ScrollbarFadingEnabled { get; set; } = true;
        public ScrollbarStyles ScrollBarStyle { get; set; }
        public OverScrollMode OverScrollMode { get; set; }
        public ImportantForAccessibility ImportantForAccessibility { get; set; }
        public TextAlignment TextAlignment { get; set; } = TextAlignment.Gravity;
        public LayoutDirection LayoutDirection { get; set; } = LayoutDirection.Ltr;
        public bool NestedScrollingEnabled { get; set; }
        public bool FitsSystemWindows { get; set; }
        public bool DrawingCacheEnabled { get; set; }
        public bool WillNotDraw { get; private set; }
        public void SetWillNotDraw(bool willNotDraw) => WillNotDraw = willNotDraw;
        public LayerType LayerType { get; private set; }
        /// <summary>
        /// The Paint argument is ignored and only the layer type is kept.
        /// </summary>
        public void SetLayerType(LayerType layerType, Paint paint) => LayerType = layerType;
        public int SystemUiVisibility { get; set; }
        public StatusBarVisibility SystemUiVisibilityFlags { get => (StatusBarVisibility)SystemUiVisibility; set => SystemUiVisibility = (int)value; }

        public virtual bool PerformHapticFeedback(FeedbackConstants feedbackConstant) => HapticFeedbackEnabled;
        /// <summary>
        /// This overload returns true whatever the flags say, even when HapticFeedbackEnabled is
        /// false.
        /// </summary>
        public virtual bool PerformHapticFeedback(FeedbackConstants feedbackConstant, FeedbackFlags flags) => true;
        /// <summary>
        /// Empty body: no sound is played.
        /// </summary>
        public void PlaySoundEffect(SoundEffects soundConstant) { }

        public virtual int[] GetDrawableState()
        {
            var s = new List<int>();
            if (mEnabled) s.Add(StateEnabled);
            if (mFocused) s.Add(StateFocused);
            if (mPressed) s.Add(StatePressed);
            if (mSelected) s.Add(StateSelected);
            if (mActivated) s.Add(StateActivated);
            OnAddDrawableStates(s);
            return s.ToArray();
        }
        internal virtual void OnAddDrawableStates(List<int> states) { }
        public void RefreshDrawableState() { mBackground?.SetState(GetDrawableState()); DrawableStateChanged(); }
        protected virtual void DrawableStateChanged() { }
        internal const int StateEnabled = 16842910, StateFocused = 16842908, StatePressed = 16842919, StateSelected = 16842913,
            StateActivated = 16843518, StateChecked = 16842912;

        // ---- focus ----
        public virtual bool Focusable
        {
            get => mFocusable;
            set { mFocusable = value; if (!value) { mFocusableInTouchMode = false; if (mFocused) ClearFocusInternal(true); } }
        }
        public bool FocusableInTouchMode
        {
            get => mFocusableInTouchMode;
            set { mFocusableInTouchMode = value; if (value) mFocusable = true; }
        }
        public bool IsFocused => mFocused;
        public virtual bool HasFocus => mFocused;
        public bool HasFocusable => mFocusable && mVisibility == ViewStates.Visible && mEnabled;
        public bool IsFocusable => mFocusable;
        public bool IsFocusableInTouchMode => mFocusableInTouchMode;
        public virtual View FindFocus() => mFocused ? this : null;

        /// <summary>Android's requestFocus(): only a visible, enabled view focusable in touch mode takes focus (touch mode is always on).</summary>
        public bool RequestFocus() => RequestFocus(FocusSearchDirection.Down, null);
        public bool RequestFocus(FocusSearchDirection direction) => RequestFocus(direction, null);
        public virtual bool RequestFocus(FocusSearchDirection direction, Rect previouslyFocusedRect)
        {
            if (!mFocusable || !mFocusableInTouchMode || mVisibility != ViewStates.Visible || !mEnabled || !IsShown)
                return false;
            if (HasAncestorBlockingDescendants()) return false;
            TakeFocus(direction, previouslyFocusedRect);
            return true;
        }

        bool HasAncestorBlockingDescendants()
        {
            var p = mParent as ViewGroup;
            while (p != null)
            {
                if (p.DescendantFocusability == DescendantFocusability.BlockDescendants) return true;
                p = p.Parent as ViewGroup;
            }
            return false;
        }

        internal void TakeFocus(FocusSearchDirection direction, Rect previouslyFocusedRect)
        {
            if (mFocused) return;
            var root = RootView;
            var old = root.FindFocus();
            if (old != null && old != this) old.ClearFocusInternal(false);
            mFocused = true;
            (mParent as ViewGroup)?.RequestChildFocus(this, this);
            OnFocusChanged(true, direction, previouslyFocusedRect);
            root.mViewRoot?.TreeObserver.DispatchGlobalFocusChange(old, this);
            RefreshDrawableState();
        }

        public virtual void ClearFocus() => ClearFocusInternal(true);

        internal void ClearFocusInternal(bool propagate)
        {
            if (!mFocused) return;
            mFocused = false;
            (mParent as ViewGroup)?.ClearChildFocus(this);
            OnFocusChanged(false, 0, null);
            RefreshDrawableState();
        }

        protected virtual void OnFocusChanged(bool gainFocus, FocusSearchDirection direction, Rect previouslyFocusedRect)
        {
            mOnFocusChangeListener?.OnFocusChange(this, gainFocus);
            mFocusChange?.Invoke(this, new FocusChangeEventArgs(gainFocus));
            if (!gainFocus)
                Android.Views.InputMethods.InputMethodManager.OnViewLostFocus(this);
        }

        public virtual void OnWindowFocusChanged(bool hasWindowFocus) { }
        /// <summary>
        /// True whenever the view is attached, whereas Android reports whether its window actually
        /// holds input focus.
        /// </summary>
        public bool HasWindowFocus => mAttached;

        /// <summary>The next focusable view in the given direction (tree order: Down/Forward/Right = next, Up/Backward/Left = previous).</summary>
        public virtual View FocusSearch(FocusSearchDirection direction)
        {
            var all = new List<View>();
            CollectFocusables(RootView, all);
            if (all.Count == 0) return null;
            var i = all.IndexOf(this);
            bool forward = direction == FocusSearchDirection.Down || direction == FocusSearchDirection.Forward || direction == FocusSearchDirection.Right;
            if (i < 0) return forward ? all[0] : all[all.Count - 1];
            var j = forward ? i + 1 : i - 1;
            return j >= 0 && j < all.Count ? all[j] : null;
        }

        static void CollectFocusables(View v, List<View> list)
        {
            if (v.mVisibility != ViewStates.Visible) return;
            if (v.mFocusable && v.mFocusableInTouchMode && v.mEnabled) list.Add(v);
            if (v is ViewGroup g)
            {
                if (g.DescendantFocusability == DescendantFocusability.BlockDescendants) return;
                for (int i = 0; i < g.ChildCount; i++) CollectFocusables(g.GetChildAt(i), list);
            }
        }

        public IOnFocusChangeListener OnFocusChangeListener { get => mOnFocusChangeListener; set => mOnFocusChangeListener = value; }
        public void SetOnFocusChangeListener(IOnFocusChangeListener l) => mOnFocusChangeListener = l;
        public event EventHandler<FocusChangeEventArgs> FocusChange { add => mFocusChange += value; remove => mFocusChange -= value; }

        public int NextFocusDownId { get; set; } = NoId;
        public int NextFocusUpId { get; set; } = NoId;
        public int NextFocusLeftId { get; set; } = NoId;
        public int NextFocusRightId { get; set; } = NoId;
        public int NextFocusForwardId { get; set; } = NoId;

        // ---- click / touch ----
        public void SetOnClickListener(IOnClickListener l)
        {
            if (!mClickable) mClickable = true;
            mOnClickListener = l;
        }
        public bool HasOnClickListeners => mOnClickListener != null || mClick != null;

        public event EventHandler Click
        {
            add { mClickable = true; mClick += value; }
            remove { mClick -= value; }
        }

        /// <summary>Android's performClick(): calls the click listener and the Click event; true if there was one.</summary>
        public virtual bool PerformClick()
        {
            bool result = false;
            if (mOnClickListener != null) { mOnClickListener.OnClick(this); result = true; }
            if (mClick != null) { mClick(this, EventArgs.Empty); result = true; }
            return result;
        }

        public bool CallOnClick() => PerformClick();

        public void SetOnLongClickListener(IOnLongClickListener l) { mLongClickable = true; mOnLongClickListener = l; }
        public event EventHandler<LongClickEventArgs> LongClick
        {
            add { mLongClickable = true; mLongClick += value; }
            remove { mLongClick -= value; }
        }

        public virtual bool PerformLongClick()
        {
            bool handled = false;
            if (mOnLongClickListener != null) handled = mOnLongClickListener.OnLongClick(this);
            if (!handled && mLongClick != null)
            {
                var args = new LongClickEventArgs(true);
                mLongClick(this, args);
                handled = args.Handled;
            }
            return handled;
        }

        public void SetOnTouchListener(IOnTouchListener l) => mOnTouchListener = l;
        public event EventHandler<TouchEventArgs> Touch { add => mTouch += value; remove => mTouch -= value; }

        public virtual bool DispatchTouchEvent(MotionEvent e)
        {
            if (mEnabled)
            {
                if (mOnTouchListener != null && mOnTouchListener.OnTouch(this, e)) return true;
                if (mTouch != null)
                {
                    var args = new TouchEventArgs(true, e);
                    mTouch(this, args);
                    if (args.Handled) return true;
                }
            }
            return OnTouchEvent(e);
        }

        /// <summary>Android's default touch handling: a clickable view is pressed on DOWN; on UP it takes the focus if it can and
        /// hasn't it, and clicks only when it took none.</summary>
        public virtual bool OnTouchEvent(MotionEvent e)
        {
            // Unlike Android, no long-press timer starts on DOWN, a MOVE outside the view does not
            // clear the pressed state, and the click runs during UP rather than being posted.
            bool clickable = mClickable || mLongClickable;
            if (!mEnabled) return clickable;
            if (!clickable) return false;
            switch (e.ActionMasked)
            {
                case MotionEventActions.Down:
                    Pressed = true;
                    break;
                case MotionEventActions.Up:
                    var wasPressed = mPressed;
                    var focusTaken = wasPressed && mFocusable && mFocusableInTouchMode && !mFocused && RequestFocus();
                    Pressed = false;
                    if (wasPressed && mClickable && !focusTaken) PerformClick();
                    break;
                case MotionEventActions.Cancel:
                    Pressed = false;
                    break;
            }
            return true;
        }

        public virtual bool OnGenericMotionEvent(MotionEvent e) => false;
        public virtual bool DispatchGenericMotionEvent(MotionEvent e) => OnGenericMotionEvent(e);

        /// <summary>A finger tap at the view's centre as the device does it: DOWN then UP through DispatchTouchEvent
        /// (so Touch handlers, OnTouchEvent, pressed state and PerformClick all run). False if the view isn't shown.</summary>
        public bool Tap() => IsShown && Stroke(new[] { (Width / 2f, Height / 2f) });

        /// <summary>A finger on the view as the device does it: DOWN at the first point (in the view's pixels), MOVE at
        /// each next one, UP at the last, 50 ms apart, through DispatchTouchEvent. True if the DOWN was handled.</summary>
        public bool Stroke(IList<(float X, float Y)> pPoints)
        {
            var loc = new int[2];
            GetLocationOnScreen(loc);
            var t = SystemClock.UptimeMillis();
            bool Touch(MotionEventActions action, int i)
            {
                var (x, y) = pPoints[Math.Min(i, pPoints.Count - 1)];
                var e = MotionEvent.Obtain(t, t + i * 50, action, x, y, 0);
                e.SetRaw(loc[0] + x, loc[1] + y);
                return DispatchTouchEvent(e);
            }
            var handled = Touch(MotionEventActions.Down, 0);
            for (int i = 1; i < pPoints.Count; i++)
                Touch(MotionEventActions.Move, i);
            Touch(MotionEventActions.Up, pPoints.Count);
            return handled;
        }

        // ---- keys ----
        public void SetOnKeyListener(IOnKeyListener l) => mOnKeyListener = l;
        public event EventHandler<KeyEventArgs> KeyPress { add => mKeyPress += value; remove => mKeyPress -= value; }

        public virtual bool DispatchKeyEvent(KeyEvent e)
        {
            if (mEnabled)
            {
                if (mOnKeyListener != null && mOnKeyListener.OnKey(this, e.KeyCode, e)) return true;
                if (mKeyPress != null)
                {
                    var args = new KeyEventArgs(true, e.KeyCode, e);
                    mKeyPress(this, args);
                    if (args.Handled) return true;
                }
            }
            return e.Action == KeyEventActions.Down ? OnKeyDown(e.KeyCode, e) : e.Action == KeyEventActions.Up ? OnKeyUp(e.KeyCode, e) : false;
        }

        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            if ((keyCode == Keycode.DpadCenter || keyCode == Keycode.Enter) && mEnabled && (mClickable || mLongClickable))
            {
                Pressed = true;
                return true;
            }
            return false;
        }

        public virtual bool OnKeyUp(Keycode keyCode, KeyEvent e)
        {
            if ((keyCode == Keycode.DpadCenter || keyCode == Keycode.Enter) && mEnabled && mClickable && mPressed)
            {
                Pressed = false;
                PerformClick();
                return true;
            }
            return false;
        }

        public virtual bool OnKeyLongPress(Keycode keyCode, KeyEvent e) => false;
        public virtual bool OnKeyMultiple(Keycode keyCode, int repeatCount, KeyEvent e) => false;
        public virtual bool OnKeyPreIme(Keycode keyCode, KeyEvent e) => false;
        public virtual bool DispatchKeyEventPreIme(KeyEvent e) => OnKeyPreIme(e.KeyCode, e);
        public virtual bool OnCheckIsTextEditor() => false;
        public virtual Android.Views.InputMethods.IInputConnection OnCreateInputConnection(Android.Views.InputMethods.EditorInfo outAttrs) => null;

        // ---- context menu / drag ----
        public void SetOnCreateContextMenuListener(IOnCreateContextMenuListener l) { mLongClickable = true; mOnCreateContextMenuListener = l; }
        public event EventHandler<CreateContextMenuEventArgs> ContextMenuCreated;
        public void SetOnDragListener(IOnDragListener l) => mOnDragListener = l;
        public event EventHandler<DragEventArgs> Drag;
        /// <summary>
        /// Always false, and no context menu is built; Android creates the menu through
        /// OnCreateContextMenu and the listeners, then shows it.
        /// </summary>
        public bool ShowContextMenu() => false;
        protected virtual void OnCreateContextMenu(IContextMenu menu) { }

        // ---- layout params, padding, bounds ----
        public virtual ViewGroup.LayoutParams LayoutParameters
        {
            get => mLayoutParams;
            set
            {
                mLayoutParams = value ?? throw new Java.Lang.NullPointerException("Layout parameters cannot be null");
                RequestLayout();
            }
        }
        internal void SetLayoutParamsSilently(ViewGroup.LayoutParams p) => mLayoutParams = p;

        public int PaddingLeft => mPaddingLeft;
        public int PaddingTop => mPaddingTop;
        public int PaddingRight => mPaddingRight;
        public int PaddingBottom => mPaddingBottom;
        public int PaddingStart => mPaddingLeft;
        public int PaddingEnd => mPaddingRight;
        public virtual void SetPadding(int left, int top, int right, int bottom)
        {
            mPaddingLeft = left; mPaddingTop = top; mPaddingRight = right; mPaddingBottom = bottom;
            RequestLayout();
        }
        public virtual void SetPaddingRelative(int start, int top, int end, int bottom) => SetPadding(start, top, end, bottom);

        public int Left { get => mLeft; set => mLeft = value; }
        public int Top { get => mTop; set => mTop = value; }
        public int Right { get => mRight; set => mRight = value; }
        public int Bottom { get => mBottom; set => mBottom = value; }
        public int Width => mRight - mLeft;
        public int Height => mBottom - mTop;
        public int MeasuredWidth => mMeasuredWidth & 0x00ffffff;
        public int MeasuredHeight => mMeasuredHeight & 0x00ffffff;
        public int MeasuredWidthAndState => mMeasuredWidth;
        public int MeasuredHeightAndState => mMeasuredHeight;
        public int MeasuredState => (mMeasuredWidth & unchecked((int)0xff000000)) | ((mMeasuredHeight >> 16) & 0xff00);
        public const int MeasuredStateTooSmall = 0x01000000;
        public const int MeasuredSizeMask = 0x00ffffff;
        public const int MeasuredStateMask = unchecked((int)0xff000000);

        public int MinimumWidth => mMinWidth;
        public int MinimumHeight => mMinHeight;
        public void SetMinimumWidth(int minWidth) { mMinWidth = minWidth; RequestLayout(); }
        public void SetMinimumHeight(int minHeight) { mMinHeight = minHeight; RequestLayout(); }
        protected int SuggestedMinimumWidth => mBackground == null ? mMinWidth : Math.Max(mMinWidth, mBackground.MinimumWidth);
        protected int SuggestedMinimumHeight => mBackground == null ? mMinHeight : Math.Max(mMinHeight, mBackground.MinimumHeight);

        public bool IsLaidOut { get; private set; }
        public bool IsLayoutRequested => mLayoutRequested;

        public void Measure(int widthMeasureSpec, int heightMeasureSpec)
        {
            // No measure cache is kept and nothing checks that OnMeasure set a size; Android's
            // measure throws IllegalStateException when SetMeasuredDimension was not called.
            OnMeasure(widthMeasureSpec, heightMeasureSpec);
        }

        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            SetMeasuredDimension(GetDefaultSize(SuggestedMinimumWidth, widthMeasureSpec), GetDefaultSize(SuggestedMinimumHeight, heightMeasureSpec));
        }

        protected void SetMeasuredDimension(int measuredWidth, int measuredHeight)
        {
            mMeasuredWidth = measuredWidth;
            mMeasuredHeight = measuredHeight;
        }

        public static int GetDefaultSize(int size, int measureSpec)
        {
            var mode = MeasureSpec.GetMode(measureSpec);
            var specSize = MeasureSpec.GetSize(measureSpec);
            return mode == MeasureSpecMode.Unspecified ? size : specSize;
        }

        public static int ResolveSize(int size, int measureSpec) => ResolveSizeAndState(size, measureSpec, 0) & MeasuredSizeMask;

        public static int ResolveSizeAndState(int size, int measureSpec, int childMeasuredState)
        {
            var mode = MeasureSpec.GetMode(measureSpec);
            var specSize = MeasureSpec.GetSize(measureSpec);
            int result;
            switch (mode)
            {
                case MeasureSpecMode.AtMost: result = specSize < size ? specSize | MeasuredStateTooSmall : size; break;
                case MeasureSpecMode.Exactly: result = specSize; break;
                default: result = size; break;
            }
            return result | (childMeasuredState & MeasuredStateMask);
        }

        public static int CombineMeasuredStates(int curState, int newState) => curState | newState;

        public void Layout(int l, int t, int r, int b)
        {
            int oldL = mLeft, oldT = mTop, oldR = mRight, oldB = mBottom;
            bool changed = SetFrame(l, t, r, b);
            OnLayout(changed, l, t, r, b);
            mLayoutRequested = false;
            IsLaidOut = true;
            if (changed || mLayoutChangeListeners.Count > 0 || LayoutChangeHandlers != null)
            {
                foreach (var li in mLayoutChangeListeners.ToArray())
                    li.OnLayoutChange(this, l, t, r, b, oldL, oldT, oldR, oldB);
                LayoutChangeHandlers?.Invoke(this, new LayoutChangeEventArgs(l, t, r, b, oldL, oldT, oldR, oldB));
            }
        }

        bool SetFrame(int l, int t, int r, int b)
        {
            if (mLeft == l && mTop == t && mRight == r && mBottom == b) return false;
            int oldW = Width, oldH = Height;
            mLeft = l; mTop = t; mRight = r; mBottom = b;
            mBackground?.SetBounds(0, 0, r - l, b - t);
            if (oldW != Width || oldH != Height) OnSizeChanged(Width, Height, oldW, oldH);
            return true;
        }

        protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom) { }
        protected virtual void OnSizeChanged(int w, int h, int oldw, int oldh) { }

        public void AddOnLayoutChangeListener(IOnLayoutChangeListener listener) => mLayoutChangeListeners.Add(listener);
        public void RemoveOnLayoutChangeListener(IOnLayoutChangeListener listener) => mLayoutChangeListeners.Remove(listener);
        EventHandler<LayoutChangeEventArgs> LayoutChangeHandlers;
        public event EventHandler<LayoutChangeEventArgs> LayoutChange { add => LayoutChangeHandlers += value; remove => LayoutChangeHandlers -= value; }

        public virtual void RequestLayout()
        {
            mLayoutRequested = true;
            if (mParent != null)
            {
                if (!mParent.IsLayoutRequested) mParent.RequestLayout();
            }
            else
                mViewRoot?.ScheduleTraversals();
        }

        public void ForceLayout() => mLayoutRequested = true;

        public void Invalidate() { if (mAttached) RootView.mViewRoot?.ScheduleDraw(); }
        public void Invalidate(Rect dirty) => Invalidate();
        public void Invalidate(int l, int t, int r, int b) => Invalidate();
        public void PostInvalidate() => Post(Invalidate);
        public void PostInvalidateDelayed(long delayMilliseconds) => PostDelayed(Invalidate, delayMilliseconds);
        /// <summary>
        /// Runs on the next main-looper message, not at the next display frame as Android's
        /// Choreographer-timed variants do.
        /// </summary>
        public void PostInvalidateOnAnimation() => Post(Invalidate);
        public void PostOnAnimation(Action action) => Post(action);
        public void PostOnAnimationDelayed(Action action, long delayMillis) => PostDelayed(action, delayMillis);

        // ---- position, transforms ----
        public float Alpha { get; set; } = 1f;
        public float Rotation { get; set; }
        public float RotationX { get; set; }
        public float RotationY { get; set; }
        public float ScaleX { get; set; } = 1f;
        public float ScaleY { get; set; } = 1f;
        /// <summary>
        /// Pivots default to 0 here; Android uses the view's centre until a pivot is set.
        /// </summary>
        public float PivotX { get; set; }
        public float PivotY { get; set; }
        public float TranslationX { get; set; }
        public float TranslationY { get; set; }
        public float TranslationZ { get; set; }
        public float Elevation { get; set; }
        public float CameraDistance { get; set; }
        public float GetX() => mLeft + TranslationX;
        public float GetY() => mTop + TranslationY;
        public float GetZ() => Elevation + TranslationZ;
        public void SetX(float x) => TranslationX = x - mLeft;
        public void SetY(float y) => TranslationY = y - mTop;
        public void SetZ(float z) => TranslationZ = z - Elevation;
        /// <summary>
        /// RotationX, RotationY and CameraDistance are left out of this matrix; Android includes
        /// its 3D rotations.
        /// </summary>
        public Matrix Matrix
        {
            get
            {
                var m = new Matrix();
                m.PostScale(ScaleX, ScaleY, PivotX, PivotY);
                m.PostRotate(Rotation, PivotX, PivotY);
                m.PostTranslate(TranslationX, TranslationY);
                return m;
            }
        }

        public virtual int ScrollX { get => mScrollX; set => ScrollTo(value, mScrollY); }
        public virtual int ScrollY { get => mScrollY; set => ScrollTo(mScrollX, value); }
        public virtual void ScrollTo(int x, int y)
        {
            // No redraw is requested here, whereas Android's scrollTo invalidates the view.
            if (mScrollX == x && mScrollY == y) return;
            int ox = mScrollX, oy = mScrollY;
            mScrollX = x; mScrollY = y;
            OnScrollChanged(x, y, ox, oy);
            mOnScrollChangeListener?.OnScrollChange(this, x, y, ox, oy);
            ScrollChange?.Invoke(this, new ScrollChangeEventArgs(this, x, y, ox, oy));
            if (mAttached) RootView.mViewRoot?.TreeObserver.DispatchOnScrollChanged();
        }
        public virtual void ScrollBy(int x, int y) => ScrollTo(mScrollX + x, mScrollY + y);
        protected virtual void OnScrollChanged(int l, int t, int oldl, int oldt) { }
        public void SetOnScrollChangeListener(IOnScrollChangeListener l) => mOnScrollChangeListener = l;
        public event EventHandler<ScrollChangeEventArgs> ScrollChange;
        public virtual bool CanScrollVertically(int direction) => false;
        public virtual bool CanScrollHorizontally(int direction) => false;
        public virtual void ComputeScroll() { }

        /// <summary>
        /// Gives window coordinates; Android adds the window's own offset on the screen.
        /// </summary>
        public void GetLocationOnScreen(int[] outLocation) => GetLocationInWindow(outLocation);

        public void GetLocationInWindow(int[] outLocation)
        {
            if (outLocation == null || outLocation.Length < 2) throw new Java.Lang.IllegalArgumentException("outLocation must be an array of two integers");
            float x = mLeft + TranslationX, y = mTop + TranslationY;
            var p = mParent as View;
            while (p != null)
            {
                x += p.mLeft + p.TranslationX - p.mScrollX;
                y += p.mTop + p.TranslationY - p.mScrollY;
                p = p.mParent as View;
            }
            outLocation[0] = (int)(x + 0.5f);
            outLocation[1] = (int)(y + 0.5f);
        }

        public bool GetGlobalVisibleRect(Rect r)
        {
            var loc = new int[2];
            GetLocationInWindow(loc);
            r.Set(loc[0], loc[1], loc[0] + Width, loc[1] + Height);
            return IsShown && Width > 0 && Height > 0;
        }
        public bool GetGlobalVisibleRect(Rect r, Point globalOffset)
        {
            var ok = GetGlobalVisibleRect(r);
            globalOffset?.Set(r.Left - mLeft, r.Top - mTop);
            return ok;
        }
        public bool GetLocalVisibleRect(Rect r) { r.Set(0, 0, Width, Height); return IsShown && Width > 0 && Height > 0; }
        public void GetHitRect(Rect outRect) => outRect.Set(mLeft, mTop, mRight, mBottom);
        public void GetDrawingRect(Rect outRect) => outRect.Set(mScrollX, mScrollY, mScrollX + Width, mScrollY + Height);
        public void GetWindowVisibleDisplayFrame(Rect outRect)
        {
            var d = Display.Default;
            // Covers the whole display; Android leaves out the system bars and the on-screen
            // keyboard.
            outRect.Set(0, 0, d.Width, d.Height);
        }

        // ---- background & drawing ----
        public Drawable Background
        {
            get => mBackground;
            set => SetBackgroundDrawable(value);
        }
        public void SetBackgroundDrawable(Drawable background)
        {
            if (mBackground != null) mBackground.Callback = null;
            mBackground = background;
            if (background != null)
            {
                background.Callback = this;
                background.SetBounds(0, 0, Width, Height);
                if (background.IsStateful) background.SetState(GetDrawableState());
            }
            RequestLayout();
            Invalidate();
        }
        public virtual void SetBackgroundColor(Color color)
        {
            if (mBackground is ColorDrawable cd) { cd.Color = color; Invalidate(); }
            else SetBackgroundDrawable(new ColorDrawable(color));
        }
        public void SetBackgroundColor(int color) => SetBackgroundColor(new Color(color));
        public virtual void SetBackgroundResource(int resid)
        {
            if (resid == 0) { SetBackgroundDrawable(null); return; }
            SetBackgroundDrawable(Drawable.FromResource(resid));
        }
        public Android.Content.Res.ColorStateList BackgroundTintList { get; set; }
        public PorterDuff.Mode BackgroundTintMode { get; set; }
        public Drawable Foreground { get; set; }

        public virtual void Draw(Canvas canvas)
        {
            if (mVisibility != ViewStates.Visible) return;
            mBackground?.Draw(canvas);
            OnDraw(canvas);
            DispatchDraw(canvas);
            OnDrawForeground(canvas);
        }
        protected virtual void OnDraw(Canvas canvas) { }
        protected virtual void DispatchDraw(Canvas canvas) { }
        public virtual void OnDrawForeground(Canvas canvas) { Foreground?.Draw(canvas); }

        /// <summary>Renders the view (and its children) into a new bitmap of its size (the device can save screens this way).</summary>
        public Bitmap DrawToBitmap()
        {
            var b = Bitmap.CreateBitmap(Math.Max(1, Width), Math.Max(1, Height), Bitmap.Config.Argb8888);
            Draw(new Canvas(b));
            return b;
        }

        /// <summary>
        /// Each call draws a new bitmap and nothing is cached; the Build and Destroy calls below do
        /// nothing.
        /// </summary>
        public Bitmap GetDrawingCache() => DrawToBitmap();
        public Bitmap GetDrawingCache(bool autoScale) => DrawToBitmap();
        public Bitmap DrawingCache => DrawToBitmap();
        public void BuildDrawingCache() { }
        public void BuildDrawingCache(bool autoScale) { }
        public void DestroyDrawingCache() { }

        void Drawable.ICallback.InvalidateDrawable(Drawable who) => Invalidate();
        void Drawable.ICallback.ScheduleDrawable(Drawable who, Java.Lang.IRunnable what, long when) => PostDelayed(what, Math.Max(0, when - SystemClock.UptimeMillis()));
        void Drawable.ICallback.UnscheduleDrawable(Drawable who, Java.Lang.IRunnable what) => RemoveCallbacks(what);
        public virtual void InvalidateDrawable(Drawable drawable) => Invalidate();
        protected virtual bool VerifyDrawable(Drawable who) => who == mBackground;

        // ---- animation ----
        public Animation Animation => mAnimation;
        public void StartAnimation(Animation animation)
        {
            mAnimation = animation;
            animation?.StartOn(this);
        }
        public void SetAnimation(Animation animation) => mAnimation = animation;
        public void ClearAnimation()
        {
            var a = mAnimation;
            mAnimation = null;
            a?.Cancel();
        }
        protected virtual void OnAnimationStart() { }
        protected virtual void OnAnimationEnd() { }
        internal void AnimationEnded(Animation a) { if (mAnimation == a && !a.FillAfter) mAnimation = null; OnAnimationEnd(); }
        public ViewPropertyAnimator Animate() => mAnimator ??= new ViewPropertyAnimator(this);

        // ---- posting ----
        static Handler MainHandler => new Handler(Looper.MainLooper);
        /// <summary>
        /// Always goes straight to the main looper; Android holds actions posted to a detached view
        /// until the view is attached.
        /// </summary>
        public bool Post(Action action) => MainHandler.Post(action);
        public bool Post(Java.Lang.IRunnable action) => MainHandler.Post(action);
        public bool PostDelayed(Action action, long delayMillis) => MainHandler.PostDelayed(action, delayMillis);
        public bool PostDelayed(Java.Lang.IRunnable action, long delayMillis) => MainHandler.PostDelayed(action, delayMillis);
        public bool RemoveCallbacks(Action action) { MainHandler.RemoveCallbacks(action); return true; }
        public bool RemoveCallbacks(Java.Lang.IRunnable action) { MainHandler.RemoveCallbacks(action); return true; }

        // ---- saved state ----
        protected virtual IParcelable OnSaveInstanceState() => null;
        protected virtual void OnRestoreInstanceState(IParcelable state) { }

        // ---- inflation ----
        public static View Inflate(Context context, int resource, ViewGroup root) => LayoutInflater.From(context).Inflate(resource, root);

        public virtual void OnConfigurationChanged(Android.Content.Res.Configuration newConfig) { }

        public override string ToString()
        {
            var n = GetType().FullName;
            var id = IdName;
            return n + "{" + Handle.ToString("x") + (id.Length > 0 ? " id/" + id : "") + "}";
        }
    }

    [Flags]
    public enum FindViewsWith { Text = 1, ContentDescription = 2 }

    public enum SoundEffects { Click = 0, NavigationLeft = 1, NavigationUp = 2, NavigationRight = 3, NavigationDown = 4 }

    public interface IContextMenu : IMenu
    {
        IContextMenu SetHeaderTitle(string title);
        IContextMenu SetHeaderTitle(int titleRes);
        void ClearHeader();
    }

    public interface IContextMenuContextMenuInfo : IJavaObject { }

    [Register("android/view/DragEvent", DoNotGenerateAcw = true)]
    public class DragEvent : Java.Lang.Object
    {
        public DragAction Action { get; internal set; }
        public float GetX() => X;
        public float GetY() => Y;
        internal float X, Y;
        public Java.Lang.Object LocalState { get; internal set; }
        public bool Result { get; internal set; }
    }
}
