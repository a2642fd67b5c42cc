// Stand-in for Android's Android.Views.ViewGroup (Mono.Android): a view holding child views, with Android's
// add/remove/index API, layout params (LayoutParams, MarginLayoutParams, from layout XML attributes), focus
// bookkeeping, touch dispatch to the child under the finger, attach/detach propagation and a default
// measure/layout that stacks children like a FrameLayout (subclasses refine it).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    [Register("android/view/ViewGroup", DoNotGenerateAcw = true)]
    public partial class ViewGroup : View, IViewParent, IViewManager
    {
        [Register("android/view/ViewGroup$LayoutParams", DoNotGenerateAcw = true)]
        public class LayoutParams : Java.Lang.Object
        {
            public const int FillParent = -1;
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public LayoutParams(LayoutParams source) { Width = source.Width; Height = source.Height; }
            public LayoutParams(Context c, IAttributeSet attrs)
            {
                // A missing layout_width or layout_height silently becomes WrapContent in this
                // stub, whereas Android throws a RuntimeException demanding the attribute.
                Width = ResourceTable.ParseDimension(attrs?.GetAttributeValue(ResourceTable.AndroidNs, "layout_width"), WrapContent);
                Height = ResourceTable.ParseDimension(attrs?.GetAttributeValue(ResourceTable.AndroidNs, "layout_height"), WrapContent);
            }
            protected LayoutParams(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

            public int Width { get; set; }
            public int Height { get; set; }
            public Android.Views.Animations.LayoutAnimationController.AnimationParameters LayoutAnimationParameters { get; set; }

            protected static string SizeToString(int size) => size == WrapContent ? "wrap-content" : size == MatchParent ? "match-parent" : size.ToString();
            public override string ToString() => GetType().Name + "{width=" + SizeToString(Width) + ", height=" + SizeToString(Height) + "}";
        }

        [Register("android/view/ViewGroup$MarginLayoutParams", DoNotGenerateAcw = true)]
        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height) { }
            public MarginLayoutParams(LayoutParams source) : base(source) { }
            public MarginLayoutParams(MarginLayoutParams source) : base(source)
            {
                LeftMargin = source.LeftMargin; TopMargin = source.TopMargin; RightMargin = source.RightMargin; BottomMargin = source.BottomMargin;
            }
            public MarginLayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
            {
                string A(string n) => attrs?.GetAttributeValue(ResourceTable.AndroidNs, n);
                var m = A("layout_margin");
                // In Android a set layout_margin takes precedence and the per-side margin
                // attributes are then ignored; in this stub the later per-side, horizontal and
                // vertical attributes still overwrite it.
                if (m != null) LeftMargin = TopMargin = RightMargin = BottomMargin = ResourceTable.ParseDimension(m);
                if (A("layout_marginHorizontal") is string mh) LeftMargin = RightMargin = ResourceTable.ParseDimension(mh);
                if (A("layout_marginVertical") is string mv) TopMargin = BottomMargin = ResourceTable.ParseDimension(mv);
                if (A("layout_marginLeft") is string ml) LeftMargin = ResourceTable.ParseDimension(ml);
                // Start and end margins always land on left and right here, while Android keeps
                // them apart and resolves them against the layout direction, so right-to-left
                // layouts differ.
                if (A("layout_marginStart") is string ms) LeftMargin = ResourceTable.ParseDimension(ms);
                if (A("layout_marginTop") is string mt) TopMargin = ResourceTable.ParseDimension(mt);
                if (A("layout_marginRight") is string mr) RightMargin = ResourceTable.ParseDimension(mr);
                if (A("layout_marginEnd") is string me) RightMargin = ResourceTable.ParseDimension(me);
                if (A("layout_marginBottom") is string mb) BottomMargin = ResourceTable.ParseDimension(mb);
            }
            protected MarginLayoutParams(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

            public int LeftMargin { get; set; }
            public int TopMargin { get; set; }
            public int RightMargin { get; set; }
            public int BottomMargin { get; set; }
            /// <summary>
            /// MarginStart and MarginEnd are plain aliases of LeftMargin and RightMargin in this
            /// stub; Android stores relative margins separately and maps them by layout direction.
            /// </summary>
            public int MarginStart { get => LeftMargin; set => LeftMargin = value; }
            public int MarginEnd { get => RightMargin; set => RightMargin = value; }
            public void SetMargins(int left, int top, int right, int bottom) { LeftMargin = left; TopMargin = top; RightMargin = right; BottomMargin = bottom; }
            public void SetMarginsRelative(int start, int top, int end, int bottom) => SetMargins(start, top, end, bottom);
        }

        public interface IOnHierarchyChangeListener : IJavaObject
        {
            void OnChildViewAdded(View parent, View child);
            void OnChildViewRemoved(View parent, View child);
        }

        public class ChildViewAddedEventArgs : EventArgs
        {
            public ChildViewAddedEventArgs(View parent, View child) { Parent = parent; Child = child; }
            public View Parent { get; }
            public View Child { get; }
        }

        public class ChildViewRemovedEventArgs : EventArgs
        {
            public ChildViewRemovedEventArgs(View parent, View child) { Parent = parent; Child = child; }
            public View Parent { get; }
            public View Child { get; }
        }

        readonly List<View> mChildren = new List<View>();
        View mFocusedChild;
        View mTouchTarget;
        bool mDisallowIntercept;
        IOnHierarchyChangeListener mHierarchyListener;

        public ViewGroup(Context context) : base(context) { }
        public ViewGroup(Context context, IAttributeSet attrs) : this(context, attrs, 0) { }
        public ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0) { }
        public ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            if (attrs != null)
            {
                switch (attrs.GetAttributeValue(ResourceTable.AndroidNs, "descendantFocusability"))
                {
                    case "blocksDescendants": DescendantFocusability = DescendantFocusability.BlockDescendants; break;
                    case "beforeDescendants": DescendantFocusability = DescendantFocusability.BeforeDescendants; break;
                    case "afterDescendants": DescendantFocusability = DescendantFocusability.AfterDescendants; break;
                }
            }
        }
        protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public DescendantFocusability DescendantFocusability { get; set; } = DescendantFocusability.BeforeDescendants;
        public bool ClipChildren { get; set; } = true;
        public bool ClipToPadding { get; set; } = true;
        public void SetClipChildren(bool clipChildren) => ClipChildren = clipChildren;
        public void SetClipToPadding(bool clipToPadding) => ClipToPadding = clipToPadding;
        public bool MotionEventSplittingEnabled { get; set; } = true;
        public Android.Animation.LayoutTransition LayoutTransition { get; set; }
        public bool AlwaysDrawnWithCacheEnabled { get; set; }
        public bool AnimationCacheEnabled { get; set; }
        public Android.Views.Animations.LayoutAnimationController LayoutAnimation { get; set; }
        /// <summary>
        /// Does nothing in this stub, unlike Android, which runs the layout animation on the next
        /// layout pass.
        /// </summary>
        public void ScheduleLayoutAnimation() { }
        public bool TouchscreenBlocksFocus { get; set; }

        // ---- children ----
        public int ChildCount => mChildren.Count;
        public View GetChildAt(int index) => index >= 0 && index < mChildren.Count ? mChildren[index] : null;
        public int IndexOfChild(View child) => mChildren.IndexOf(child);
        public View FocusedChild => mFocusedChild;

        /// <summary>A snapshot of the children (for the device's screen listing).</summary>
        public IReadOnlyList<View> Children => mChildren.ToArray();

        public virtual void AddView(View child) => AddView(child, -1);

        public virtual void AddView(View child, int index)
        {
            if (child == null) throw new Java.Lang.IllegalArgumentException("Cannot add a null child view to a ViewGroup");
            var p = child.LayoutParameters;
            if (p == null)
            {
                p = GenerateDefaultLayoutParams();
                if (p == null) throw new Java.Lang.IllegalArgumentException("generateDefaultLayoutParams() cannot return null");
            }
            AddView(child, index, p);
        }

        public virtual void AddView(View child, int width, int height)
        {
            var p = GenerateDefaultLayoutParams();
            p.Width = width;
            p.Height = height;
            AddView(child, -1, p);
        }

        public virtual void AddView(View child, LayoutParams @params) => AddView(child, -1, @params);

        public virtual void AddView(View child, int index, LayoutParams @params)
        {
            RequestLayout();
            Invalidate();
            AddViewInner(child, index, @params, false);
        }

        protected bool AddViewInLayout(View child, int index, LayoutParams @params) => AddViewInLayout(child, index, @params, false);

        protected bool AddViewInLayout(View child, int index, LayoutParams @params, bool preventRequestLayout)
        {
            AddViewInner(child, index, @params, preventRequestLayout);
            return true;
        }

        void AddViewInner(View child, int index, LayoutParams @params, bool preventRequestLayout)
        {
            if (child.mParent != null)
                throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            if (!CheckLayoutParams(@params)) @params = GenerateLayoutParams(@params);
            child.SetLayoutParamsSilently(@params);
            if (index < 0 || index > mChildren.Count) index = mChildren.Count;
            mChildren.Insert(index, child);
            child.mParent = this;
            var root = RootView;
            if (root.mViewRoot != null) child.MergeFloatingObserverInto(root.mViewRoot.TreeObserver);
            if (child.IsFocused || child.HasFocus)
            {
                // a subtree arriving with focus gives up focus elsewhere in the new tree
                var f = child.FindFocus();
                var other = (root as ViewGroup)?.FindFocusExcept(child);
                if (other != null) f?.ClearFocusInternal(false);
                else mFocusedChild = child;
            }
            if (IsAttachedToWindow) child.DispatchAttachedToWindow();
            OnViewAdded(child);
            mHierarchyListener?.OnChildViewAdded(this, child);
            ChildViewAdded?.Invoke(this, new ChildViewAddedEventArgs(this, child));
        }

        View FindFocusExcept(View exclude)
        {
            if (this == exclude) return null;
            if (IsFocused) return this;
            foreach (var c in mChildren)
            {
                if (c == exclude) continue;
                var f = c is ViewGroup g ? g.FindFocusExcept(exclude) : (c.IsFocused ? c : null);
                if (f != null) return f;
            }
            return null;
        }

        public virtual void OnViewAdded(View child) { }
        public virtual void OnViewRemoved(View child) { }

        public virtual void RemoveView(View view)
        {
            var i = mChildren.IndexOf(view);
            if (i >= 0) RemoveViewAt(i);
        }

        /// <summary>
        /// Unlike Android's removeViewInLayout, this goes through RemoveView and so still requests
        /// a layout and invalidates; the same holds for RemoveViewsInLayout and
        /// RemoveAllViewsInLayout below.
        /// </summary>
        public virtual void RemoveViewInLayout(View view) => RemoveView(view);

        public virtual void RemoveViewAt(int index)
        {
            if (index < 0 || index >= mChildren.Count) return;
            var child = mChildren[index];
            if (child.IsFocused || child.HasFocus) child.FindFocus()?.ClearFocusInternal(true);
            if (mFocusedChild == child) mFocusedChild = null;
            if (mTouchTarget == child) mTouchTarget = null;
            if (child.IsAttachedToWindow) child.DispatchDetachedFromWindow();
            mChildren.RemoveAt(index);
            child.mParent = null;
            OnViewRemoved(child);
            mHierarchyListener?.OnChildViewRemoved(this, child);
            ChildViewRemoved?.Invoke(this, new ChildViewRemovedEventArgs(this, child));
            RequestLayout();
            Invalidate();
        }

        public virtual void RemoveViews(int start, int count)
        {
            for (int i = start + count - 1; i >= start; i--) RemoveViewAt(i);
        }

        public virtual void RemoveViewsInLayout(int start, int count) => RemoveViews(start, count);

        public virtual void RemoveAllViews()
        {
            for (int i = mChildren.Count - 1; i >= 0; i--) RemoveViewAt(i);
        }

        public virtual void RemoveAllViewsInLayout() => RemoveAllViews();

        /// <summary>Android's detachViewFromParent: takes the child out of the list without detach callbacks or focus
        /// changes (the child keeps its window state); follow with AttachViewToParent or RemoveDetachedView.</summary>
        protected void DetachViewFromParent(View child)
        {
            var i = mChildren.IndexOf(child);
            if (i < 0) return;
            mChildren.RemoveAt(i);
            child.mParent = null;
            if (mTouchTarget == child) mTouchTarget = null;
        }

        protected void DetachViewFromParent(int index) { if (index >= 0 && index < mChildren.Count) DetachViewFromParent(mChildren[index]); }

        protected void DetachAllViewsFromParent()
        {
            foreach (var c in mChildren.ToArray()) DetachViewFromParent(c);
        }

        /// <summary>Android's attachViewToParent: puts a detached child back without attach callbacks (unless it
        /// was never attached to this window).</summary>
        protected void AttachViewToParent(View child, int index, LayoutParams @params)
        {
            if (child.mParent != null) throw new Java.Lang.IllegalStateException("The specified child already has a parent.");
            if (!CheckLayoutParams(@params)) @params = GenerateLayoutParams(@params);
            child.SetLayoutParamsSilently(@params);
            if (index < 0 || index > mChildren.Count) index = mChildren.Count;
            mChildren.Insert(index, child);
            child.mParent = this;
            if (child.IsFocused || child.HasFocus) mFocusedChild = child;
            if (IsAttachedToWindow && !child.IsAttachedToWindow) child.DispatchAttachedToWindow();
            else if (!IsAttachedToWindow && child.IsAttachedToWindow) child.DispatchDetachedFromWindow();
        }

        /// <summary>Android's removeDetachedView: finishes removing a detached child (focus cleared, detached from the window).</summary>
        protected void RemoveDetachedView(View child, bool animate)
        {
            if (child.IsFocused || child.HasFocus) child.FindFocus()?.ClearFocusInternal(true);
            if (mFocusedChild == child) mFocusedChild = null;
            if (child.IsAttachedToWindow) child.DispatchDetachedFromWindow();
            OnViewRemoved(child);
        }

        public virtual void UpdateViewLayout(View view, LayoutParams @params)
        {
            if (!CheckLayoutParams(@params)) throw new Java.Lang.IllegalArgumentException("Invalid LayoutParams supplied to " + this);
            view.LayoutParameters = @params;
        }

        void IViewManager.AddView(View view, LayoutParams @params) => AddView(view, @params);

        public void SetOnHierarchyChangeListener(IOnHierarchyChangeListener listener) => mHierarchyListener = listener;
        public event EventHandler<ChildViewAddedEventArgs> ChildViewAdded;
        public event EventHandler<ChildViewRemovedEventArgs> ChildViewRemoved;

        public virtual void BringChildToFront(View child)
        {
            var i = mChildren.IndexOf(child);
            if (i < 0 || i == mChildren.Count - 1) return;
            mChildren.RemoveAt(i);
            mChildren.Add(child);
            RequestLayout();
        }

        /// <summary>
        /// Empty in this stub; Android refreshes its own drawable state here when it adds states
        /// from children.
        /// </summary>
        public virtual void ChildDrawableStateChanged(View child) { }
        public virtual void RequestDisallowInterceptTouchEvent(bool disallowIntercept)
        {
            mDisallowIntercept = disallowIntercept;
            (Parent as ViewGroup)?.RequestDisallowInterceptTouchEvent(disallowIntercept);
        }
        /// <summary>
        /// Empty in this stub; Android passes the notice up to its parent.
        /// </summary>
        public virtual void FocusableViewAvailable(View v) { }
        public virtual View FocusSearch(View focused, FocusSearchDirection direction) => focused?.FocusSearch(direction);
        public virtual void RequestChildFocus(View child, View focused)
        {
            mFocusedChild = child;
            (Parent as ViewGroup)?.RequestChildFocus(this, focused);
        }
        public virtual void ClearChildFocus(View child)
        {
            mFocusedChild = null;
            (Parent as ViewGroup)?.ClearChildFocus(this);
        }
        bool IViewParent.IsLayoutRequested => IsLayoutRequested;
        IViewParent IViewParent.Parent => Parent;

        // ---- attach / detach ----
        internal override void DispatchAttachedToWindow()
        {
            base.DispatchAttachedToWindow();
            foreach (var c in mChildren.ToArray()) c.DispatchAttachedToWindow();
        }

        internal override void DispatchDetachedFromWindow()
        {
            foreach (var c in mChildren.ToArray()) c.DispatchDetachedFromWindow();
            base.DispatchDetachedFromWindow();
        }

        // ---- lookups ----
        protected internal override View FindViewTraversal(int id)
        {
            if (id == Id) return this;
            foreach (var c in mChildren.ToArray())
            {
                var v = c.FindViewTraversal(id);
                if (v != null) return v;
            }
            return null;
        }

        protected internal override View FindViewWithTagTraversal(Java.Lang.Object tag)
        {
            var me = base.FindViewWithTagTraversal(tag);
            if (me != null) return me;
            foreach (var c in mChildren.ToArray())
            {
                var v = c.FindViewWithTagTraversal(tag);
                if (v != null) return v;
            }
            return null;
        }

        public override void FindViewsWithText(IList<View> outViews, Java.Lang.ICharSequence searched, FindViewsWith flags)
        {
            base.FindViewsWithText(outViews, searched, flags);
            foreach (var c in mChildren.ToArray())
                if (c.Visibility == ViewStates.Visible) c.FindViewsWithText(outViews, searched, flags);
        }

        public override View FindFocus()
        {
            if (IsFocused) return this;
            foreach (var c in mChildren.ToArray())
            {
                var f = c.FindFocus();
                if (f != null) return f;
            }
            return null;
        }

        public override bool HasFocus => IsFocused || mFocusedChild != null || FindFocus() != null;

        public override bool RequestFocus(FocusSearchDirection direction, Rect previouslyFocusedRect)
        {
            switch (DescendantFocusability)
            {
                case DescendantFocusability.BlockDescendants:
                    return base.RequestFocus(direction, previouslyFocusedRect);
                case DescendantFocusability.BeforeDescendants:
                    return base.RequestFocus(direction, previouslyFocusedRect) || OnRequestFocusInDescendants(direction, previouslyFocusedRect);
                default:
                    return OnRequestFocusInDescendants(direction, previouslyFocusedRect) || base.RequestFocus(direction, previouslyFocusedRect);
            }
        }

        protected virtual bool OnRequestFocusInDescendants(FocusSearchDirection direction, Rect previouslyFocusedRect)
        {
            foreach (var c in mChildren.ToArray())
                if (c.Visibility == ViewStates.Visible && c.RequestFocus(direction, previouslyFocusedRect))
                    return true;
            return false;
        }

        public override void ClearFocus()
        {
            if (IsFocused) base.ClearFocus();
            else FindFocus()?.ClearFocus();
        }

        // ---- state propagation ----
        public override bool Enabled { get => base.Enabled; set => base.Enabled = value; }

        /// <summary>
        /// The flag is ignored in this stub, so a group's drawable state never merges its
        /// children's states as it does in Android.
        /// </summary>
        public virtual void SetAddStatesFromChildren(bool addsStates) { }

        // ---- touch ----
        public virtual bool OnInterceptTouchEvent(MotionEvent ev) => false;

        /// <summary>
        /// Only one touch target and one pointer stream are tracked, MotionEventSplittingEnabled is
        /// never read, and hit testing offsets by position, scroll and translation only. Android
        /// keeps a target per pointer and maps points through each child's full transform,
        /// including scale and rotation.
        /// </summary>
        public override bool DispatchTouchEvent(MotionEvent ev)
        {
            var action = ev.ActionMasked;
            if (action == MotionEventActions.Down) mTouchTarget = null;
            bool intercepted = !mDisallowIntercept && (action == MotionEventActions.Down || mTouchTarget != null) && OnInterceptTouchEvent(ev);
            if (action == MotionEventActions.Up || action == MotionEventActions.Cancel) mDisallowIntercept = false;
            if (!intercepted)
            {
                if (action == MotionEventActions.Down)
                {
                    for (int i = mChildren.Count - 1; i >= 0; i--)
                    {
                        var c = mChildren[i];
                        if (c.Visibility != ViewStates.Visible) continue;
                        float x = ev.GetX() + ScrollX - c.Left - c.TranslationX, y = ev.GetY() + ScrollY - c.Top - c.TranslationY;
                        if (x < 0 || y < 0 || x >= c.Width || y >= c.Height) continue;
                        var local = ev.CopyWithOffset(ScrollX - c.Left - c.TranslationX, ScrollY - c.Top - c.TranslationY);
                        if (c.DispatchTouchEvent(local))
                        {
                            mTouchTarget = c;
                            return true;
                        }
                    }
                }
                else if (mTouchTarget != null)
                {
                    var c = mTouchTarget;
                    var local = ev.CopyWithOffset(ScrollX - c.Left - c.TranslationX, ScrollY - c.Top - c.TranslationY);
                    var r = c.DispatchTouchEvent(local);
                    if (action == MotionEventActions.Up || action == MotionEventActions.Cancel) mTouchTarget = null;
                    return r;
                }
            }
            else if (mTouchTarget != null)
            {
                var cancel = ev.CopyWithAction(MotionEventActions.Cancel);
                mTouchTarget.DispatchTouchEvent(cancel);
                mTouchTarget = null;
            }
            return base.DispatchTouchEvent(ev);
        }

        public override bool DispatchKeyEvent(KeyEvent e)
        {
            var f = mFocusedChild;
            if (f != null && f.DispatchKeyEvent(e)) return true;
            return base.DispatchKeyEvent(e);
        }

        // ---- layout params ----
        internal LayoutParams GenerateLayoutParamsFor(int width, int height)
        {
            var p = GenerateDefaultLayoutParams();
            p.Width = width;
            p.Height = height;
            return p;
        }

        protected virtual LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
        public virtual LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);
        protected virtual LayoutParams GenerateLayoutParams(LayoutParams p) => p;
        protected virtual bool CheckLayoutParams(LayoutParams p) => p != null;

        // ---- measure / layout ----
        public static int GetChildMeasureSpec(int spec, int padding, int childDimension)
        {
            var specMode = MeasureSpec.GetMode(spec);
            var specSize = MeasureSpec.GetSize(spec);
            int size = Math.Max(0, specSize - padding);
            int resultSize = 0;
            MeasureSpecMode resultMode = MeasureSpecMode.Unspecified;
            switch (specMode)
            {
                case MeasureSpecMode.Exactly:
                    if (childDimension >= 0) { resultSize = childDimension; resultMode = MeasureSpecMode.Exactly; }
                    else if (childDimension == LayoutParams.MatchParent) { resultSize = size; resultMode = MeasureSpecMode.Exactly; }
                    else if (childDimension == LayoutParams.WrapContent) { resultSize = size; resultMode = MeasureSpecMode.AtMost; }
                    break;
                case MeasureSpecMode.AtMost:
                    if (childDimension >= 0) { resultSize = childDimension; resultMode = MeasureSpecMode.Exactly; }
                    else if (childDimension == LayoutParams.MatchParent) { resultSize = size; resultMode = MeasureSpecMode.AtMost; }
                    else if (childDimension == LayoutParams.WrapContent) { resultSize = size; resultMode = MeasureSpecMode.AtMost; }
                    break;
                default:
                    if (childDimension >= 0) { resultSize = childDimension; resultMode = MeasureSpecMode.Exactly; }
                    else { resultSize = 0; resultMode = MeasureSpecMode.Unspecified; }
                    break;
            }
            return MeasureSpec.MakeMeasureSpec(resultSize, resultMode);
        }

        protected virtual void MeasureChildren(int widthMeasureSpec, int heightMeasureSpec)
        {
            foreach (var c in mChildren.ToArray())
                if (c.Visibility != ViewStates.Gone) MeasureChild(c, widthMeasureSpec, heightMeasureSpec);
        }

        protected virtual void MeasureChild(View child, int parentWidthMeasureSpec, int parentHeightMeasureSpec)
        {
            var lp = child.LayoutParameters ?? GenerateDefaultLayoutParams();
            child.Measure(GetChildMeasureSpec(parentWidthMeasureSpec, PaddingLeft + PaddingRight, lp.Width),
                GetChildMeasureSpec(parentHeightMeasureSpec, PaddingTop + PaddingBottom, lp.Height));
        }

        protected virtual void MeasureChildWithMargins(View child, int parentWidthMeasureSpec, int widthUsed, int parentHeightMeasureSpec, int heightUsed)
        {
            var lp = child.LayoutParameters ?? GenerateDefaultLayoutParams();
            var m = lp as MarginLayoutParams;
            child.Measure(
                GetChildMeasureSpec(parentWidthMeasureSpec, PaddingLeft + PaddingRight + (m?.LeftMargin ?? 0) + (m?.RightMargin ?? 0) + widthUsed, lp.Width),
                GetChildMeasureSpec(parentHeightMeasureSpec, PaddingTop + PaddingBottom + (m?.TopMargin ?? 0) + (m?.BottomMargin ?? 0) + heightUsed, lp.Height));
        }

        internal static GravityFlags ChildGravity(LayoutParams lp)
        {
            switch (lp)
            {
                case Android.Widget.FrameLayout.LayoutParams f: return f.Gravity;
                case Android.Widget.LinearLayout.LayoutParams l: return l.Gravity;
                default: return GravityFlags.NoGravity;
            }
        }

        /// <summary>Default measuring for a ViewGroup that doesn't override OnMeasure: like FrameLayout (children overlap, size is the largest child).</summary>
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            int maxW = 0, maxH = 0;
            foreach (var c in mChildren.ToArray())
            {
                if (c.Visibility == ViewStates.Gone) continue;
                MeasureChildWithMargins(c, widthMeasureSpec, 0, heightMeasureSpec, 0);
                var m = c.LayoutParameters as MarginLayoutParams;
                maxW = Math.Max(maxW, c.MeasuredWidth + (m?.LeftMargin ?? 0) + (m?.RightMargin ?? 0));
                maxH = Math.Max(maxH, c.MeasuredHeight + (m?.TopMargin ?? 0) + (m?.BottomMargin ?? 0));
            }
            maxW = Math.Max(maxW + PaddingLeft + PaddingRight, SuggestedMinimumWidth);
            maxH = Math.Max(maxH + PaddingTop + PaddingBottom, SuggestedMinimumHeight);
            SetMeasuredDimension(ResolveSize(maxW, widthMeasureSpec), ResolveSize(maxH, heightMeasureSpec));
            // children that fill the parent get the final size
            foreach (var c in mChildren.ToArray())
            {
                if (c.Visibility == ViewStates.Gone) continue;
                var lp = c.LayoutParameters;
                if (lp != null && (lp.Width == LayoutParams.MatchParent || lp.Height == LayoutParams.MatchParent))
                {
                    var m = lp as MarginLayoutParams;
                    int hm = (m?.LeftMargin ?? 0) + (m?.RightMargin ?? 0), vm = (m?.TopMargin ?? 0) + (m?.BottomMargin ?? 0);
                    var ws = lp.Width == LayoutParams.MatchParent
                        ? MeasureSpec.MakeMeasureSpec(Math.Max(0, MeasuredWidth - PaddingLeft - PaddingRight - hm), MeasureSpecMode.Exactly)
                        : GetChildMeasureSpec(widthMeasureSpec, PaddingLeft + PaddingRight + hm, lp.Width);
                    var hs = lp.Height == LayoutParams.MatchParent
                        ? MeasureSpec.MakeMeasureSpec(Math.Max(0, MeasuredHeight - PaddingTop - PaddingBottom - vm), MeasureSpecMode.Exactly)
                        : GetChildMeasureSpec(heightMeasureSpec, PaddingTop + PaddingBottom + vm, lp.Height);
                    c.Measure(ws, hs);
                }
            }
        }

        /// <summary>Default layout: each child at its gravity (top-left by default) inside the padding, like FrameLayout.</summary>
        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            // Android's ViewGroup is abstract and leaves onLayout and measuring to subclasses.
            // This stub instead places children itself. Only FrameLayout and LinearLayout params
            // contribute a gravity through ChildGravity.
            var container = new Rect(PaddingLeft, PaddingTop, (r - l) - PaddingRight, (b - t) - PaddingBottom);
            var outRect = new Rect();
            foreach (var c in mChildren.ToArray())
            {
                if (c.Visibility == ViewStates.Gone) continue;
                var lp = c.LayoutParameters;
                var m = lp as MarginLayoutParams;
                var g = ChildGravity(lp);
                if (g == GravityFlags.NoGravity) g = GravityFlags.Top | GravityFlags.Left;
                var inner = new Rect(container.Left + (m?.LeftMargin ?? 0), container.Top + (m?.TopMargin ?? 0),
                    container.Right - (m?.RightMargin ?? 0), container.Bottom - (m?.BottomMargin ?? 0));
                Gravity.Apply(g, c.MeasuredWidth, c.MeasuredHeight, inner, outRect);
                c.Layout(outRect.Left, outRect.Top, outRect.Right, outRect.Bottom);
            }
        }

        public override void RequestLayout()
        {
            base.RequestLayout();
        }

        // ---- drawing ----
        protected override void DispatchDraw(Canvas canvas)
        {
            foreach (var c in mChildren.ToArray())
            {
                if (c.Visibility != ViewStates.Visible) continue;
                var save = canvas.Save();
                canvas.Translate(c.Left + c.TranslationX - ScrollX, c.Top + c.TranslationY - ScrollY);
                // ClipToPadding is never consulted here, so children are not clipped to the
                // padding box as Android does when it is true.
                if (ClipChildren) canvas.ClipRect(0, 0, c.Width, c.Height);
                DrawChild(canvas, c, 0);
                canvas.RestoreToCount(save);
            }
        }

        protected virtual bool DrawChild(Canvas canvas, View child, long drawingTime)
        {
            child.Draw(canvas);
            return false;
        }

        /// <summary>
        /// Both layout-animation methods are empty in this stub. Android starts the animation, and
        /// attachLayoutAnimationParameters fills the params' animation parameters with the index
        /// and count.
        /// </summary>
        public void StartLayoutAnimation() { }
        public void AttachLayoutAnimationParameters(View child, LayoutParams @params, int index, int count) { }
    }
}
