// Stand-in for Android's Android.Views.ViewTreeObserver (Mono.Android): the listeners of one window's view tree.
// The window's layout pass (ViewRootImpl) dispatches GlobalLayout and PreDraw after each measure/layout.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Views
{
    [Register("android/view/ViewTreeObserver", DoNotGenerateAcw = true)]
    public sealed class ViewTreeObserver : Java.Lang.Object
    {
        public interface IOnGlobalLayoutListener : IJavaObject { void OnGlobalLayout(); }
        public interface IOnPreDrawListener : IJavaObject { bool OnPreDraw(); }
        public interface IOnDrawListener : IJavaObject { void OnDraw(); }
        public interface IOnScrollChangedListener : IJavaObject { void OnScrollChanged(); }
        public interface IOnGlobalFocusChangeListener : IJavaObject { void OnGlobalFocusChanged(View oldFocus, View newFocus); }
        public interface IOnTouchModeChangeListener : IJavaObject { void OnTouchModeChanged(bool isInTouchMode); }
        public interface IOnWindowFocusChangeListener : IJavaObject { void OnWindowFocusChanged(bool hasFocus); }
        public interface IOnWindowAttachListener : IJavaObject { void OnWindowAttached(); void OnWindowDetached(); }

        public class PreDrawEventArgs : EventArgs
        {
            public PreDrawEventArgs(bool handled) { Handled = handled; }
            public bool Handled { get; set; }
        }

        public class GlobalFocusChangeEventArgs : EventArgs
        {
            public GlobalFocusChangeEventArgs(View oldFocus, View newFocus) { OldFocus = oldFocus; NewFocus = newFocus; }
            public View OldFocus { get; }
            public View NewFocus { get; }
        }

        public class TouchModeChangeEventArgs : EventArgs
        {
            public TouchModeChangeEventArgs(bool isInTouchMode) { IsInTouchMode = isInTouchMode; }
            public bool IsInTouchMode { get; }
        }

        readonly List<IOnGlobalLayoutListener> mGlobalLayout = new List<IOnGlobalLayoutListener>();
        readonly List<IOnPreDrawListener> mPreDraw = new List<IOnPreDrawListener>();
        readonly List<IOnDrawListener> mDraw = new List<IOnDrawListener>();
        readonly List<IOnScrollChangedListener> mScroll = new List<IOnScrollChangedListener>();
        readonly List<IOnGlobalFocusChangeListener> mFocus = new List<IOnGlobalFocusChangeListener>();
        readonly List<IOnTouchModeChangeListener> mTouchMode = new List<IOnTouchModeChangeListener>();
        readonly List<IOnWindowFocusChangeListener> mWindowFocus = new List<IOnWindowFocusChangeListener>();
        readonly List<IOnWindowAttachListener> mWindowAttach = new List<IOnWindowAttachListener>();
        EventHandler mGlobalLayoutEvent;
        EventHandler<PreDrawEventArgs> mPreDrawEvent;
        EventHandler mScrollChangedEvent;
        EventHandler<GlobalFocusChangeEventArgs> mGlobalFocusEvent;
        EventHandler mDrawEvent;
        bool mAlive = true;

        internal ViewTreeObserver() { }

        public bool IsAlive => mAlive;
        internal void Kill() => mAlive = false;

        void CheckAlive()
        {
            if (!mAlive) throw new Java.Lang.IllegalStateException("This ViewTreeObserver is not alive, call getViewTreeObserver() again");
        }

        internal void Merge(ViewTreeObserver o)
        {
            mGlobalLayout.AddRange(o.mGlobalLayout);
            mPreDraw.AddRange(o.mPreDraw);
            mDraw.AddRange(o.mDraw);
            mScroll.AddRange(o.mScroll);
            mFocus.AddRange(o.mFocus);
            mTouchMode.AddRange(o.mTouchMode);
            mWindowFocus.AddRange(o.mWindowFocus);
            mWindowAttach.AddRange(o.mWindowAttach);
            mGlobalLayoutEvent += o.mGlobalLayoutEvent;
            mPreDrawEvent += o.mPreDrawEvent;
            mScrollChangedEvent += o.mScrollChangedEvent;
            mGlobalFocusEvent += o.mGlobalFocusEvent;
            mDrawEvent += o.mDrawEvent;
            o.Kill();
        }

        public void AddOnGlobalLayoutListener(IOnGlobalLayoutListener listener) { CheckAlive(); mGlobalLayout.Add(listener); }
        public void RemoveOnGlobalLayoutListener(IOnGlobalLayoutListener victim) { CheckAlive(); mGlobalLayout.Remove(victim); }
        public void RemoveGlobalOnLayoutListener(IOnGlobalLayoutListener victim) => RemoveOnGlobalLayoutListener(victim);
        public void AddOnPreDrawListener(IOnPreDrawListener listener) { CheckAlive(); mPreDraw.Add(listener); }
        public void RemoveOnPreDrawListener(IOnPreDrawListener victim) { CheckAlive(); mPreDraw.Remove(victim); }
        public void AddOnDrawListener(IOnDrawListener listener) { CheckAlive(); mDraw.Add(listener); }
        public void RemoveOnDrawListener(IOnDrawListener victim) { CheckAlive(); mDraw.Remove(victim); }
        public void AddOnScrollChangedListener(IOnScrollChangedListener listener) { CheckAlive(); mScroll.Add(listener); }
        public void RemoveOnScrollChangedListener(IOnScrollChangedListener victim) { CheckAlive(); mScroll.Remove(victim); }
        public void AddOnGlobalFocusChangeListener(IOnGlobalFocusChangeListener listener) { CheckAlive(); mFocus.Add(listener); }
        public void RemoveOnGlobalFocusChangeListener(IOnGlobalFocusChangeListener victim) { CheckAlive(); mFocus.Remove(victim); }
        public void AddOnTouchModeChangeListener(IOnTouchModeChangeListener listener) { CheckAlive(); mTouchMode.Add(listener); }
        public void RemoveOnTouchModeChangeListener(IOnTouchModeChangeListener victim) { CheckAlive(); mTouchMode.Remove(victim); }
        public void AddOnWindowFocusChangeListener(IOnWindowFocusChangeListener listener) { CheckAlive(); mWindowFocus.Add(listener); }
        public void RemoveOnWindowFocusChangeListener(IOnWindowFocusChangeListener victim) { CheckAlive(); mWindowFocus.Remove(victim); }
        public void AddOnWindowAttachListener(IOnWindowAttachListener listener) { CheckAlive(); mWindowAttach.Add(listener); }
        public void RemoveOnWindowAttachListener(IOnWindowAttachListener victim) { CheckAlive(); mWindowAttach.Remove(victim); }

        public event EventHandler GlobalLayout { add => mGlobalLayoutEvent += value; remove => mGlobalLayoutEvent -= value; }
        public event EventHandler<PreDrawEventArgs> PreDraw { add => mPreDrawEvent += value; remove => mPreDrawEvent -= value; }
        public event EventHandler ScrollChanged { add => mScrollChangedEvent += value; remove => mScrollChangedEvent -= value; }
        public event EventHandler<GlobalFocusChangeEventArgs> GlobalFocusChange { add => mGlobalFocusEvent += value; remove => mGlobalFocusEvent -= value; }
        public event EventHandler Draw { add => mDrawEvent += value; remove => mDrawEvent -= value; }
        /// <summary>
        /// Declared but never raised here, and the touch-mode listeners are never dispatched,
        /// unlike Android, which notifies both when touch mode changes.
        /// </summary>
        public event EventHandler<TouchModeChangeEventArgs> TouchModeChange;

        public void DispatchOnGlobalLayout()
        {
            foreach (var l in mGlobalLayout.ToArray()) l.OnGlobalLayout();
            mGlobalLayoutEvent?.Invoke(this, EventArgs.Empty);
        }

        public bool DispatchOnPreDraw()
        {
            bool cancel = false;
            foreach (var l in mPreDraw.ToArray()) cancel |= !l.OnPreDraw();
            if (mPreDrawEvent != null)
            {
                var args = new PreDrawEventArgs(true);
                mPreDrawEvent(this, args);
                cancel |= !args.Handled;
            }
            return cancel;
        }

        public void DispatchOnDraw()
        {
            foreach (var l in mDraw.ToArray()) l.OnDraw();
            mDrawEvent?.Invoke(this, EventArgs.Empty);
        }

        internal void DispatchOnScrollChanged()
        {
            foreach (var l in mScroll.ToArray()) l.OnScrollChanged();
            mScrollChangedEvent?.Invoke(this, EventArgs.Empty);
        }

        internal void DispatchGlobalFocusChange(View oldFocus, View newFocus)
        {
            foreach (var l in mFocus.ToArray()) l.OnGlobalFocusChanged(oldFocus, newFocus);
            mGlobalFocusEvent?.Invoke(this, new GlobalFocusChangeEventArgs(oldFocus, newFocus));
        }

        internal void DispatchWindowAttach(bool attached)
        {
            foreach (var l in mWindowAttach.ToArray()) { if (attached) l.OnWindowAttached(); else l.OnWindowDetached(); }
        }

        internal void DispatchWindowFocus(bool hasFocus)
        {
            foreach (var l in mWindowFocus.ToArray()) l.OnWindowFocusChanged(hasFocus);
        }
    }

    /// <summary>Not public in Android: the root of one window's view tree. Schedules and runs measure/layout on the
    /// main looper when a view requests layout, then dispatches GlobalLayout and PreDraw.</summary>
    public sealed class ViewRootImpl
    {
        readonly View mView;
        readonly Window mWindow;
        bool mTraversalScheduled;
        bool mAttached;

        internal ViewRootImpl(View view, Window window)
        {
            mView = view;
            mWindow = window;
            view.mViewRoot = this;
        }

        public View View => mView;
        public Window Window => mWindow;
        internal readonly ViewTreeObserver TreeObserver = new ViewTreeObserver();
        internal readonly Android.OS.IBinder Token = new Android.OS.Binder();
        public bool IsAttached => mAttached;

        internal void Attach()
        {
            if (mAttached) return;
            mAttached = true;
            mView.MergeFloatingObserverInto(TreeObserver);
            mView.DispatchAttachedToWindow();
            TreeObserver.DispatchWindowAttach(true);
            ScheduleTraversals();
        }

        internal void Detach()
        {
            if (!mAttached) return;
            mAttached = false;
            TreeObserver.DispatchWindowAttach(false);
            mView.DispatchDetachedFromWindow();
        }

        bool mInTraversal;
        bool mFirst = true;

        internal void ScheduleTraversals()
        {
            if (!mAttached || mTraversalScheduled || mInTraversal) return;
            var looper = Android.OS.Looper.MainLooper;
            if (looper == null) return;
            mTraversalScheduled = true;
            new Android.OS.Handler(looper).Post(PerformTraversals);
        }

        internal void ScheduleDraw() { }

        /// <summary>Measures and lays the tree out at the window's size, then dispatches GlobalLayout and PreDraw.
        /// Runs on its own when views request layout; the host may call it to settle sizes at once.</summary>
        public void PerformTraversals()
        {
            mTraversalScheduled = false;
            if (!mAttached || mInTraversal) return;
            mInTraversal = true;
            try { Traverse(); }
            finally { mInTraversal = false; }
            if (mFirst)
            {
                // as ViewRootImpl does on the first traversal: in touch mode the first view focusable in touch mode
                // (an EditText, typically) takes focus, without showing the keyboard
                mFirst = false;
                if (mView.FindFocus() == null) mView.RequestFocus(FocusSearchDirection.Forward);
            }
            TreeObserver.DispatchOnGlobalLayout();
            // The result is ignored and DispatchOnDraw runs anyway, while Android skips the draw
            // and schedules another traversal when a pre-draw listener cancels it.
            TreeObserver.DispatchOnPreDraw();
            TreeObserver.DispatchOnDraw();
        }

        void Traverse()
        {
            var d = Display.Default;
            int w = d.Width, h = d.Height;
            var lp = mWindow?.Attributes;
            int ws, hs;
            if (lp != null && lp.Width == ViewGroup.LayoutParams.WrapContent) ws = View.MeasureSpec.MakeMeasureSpec(w, MeasureSpecMode.AtMost);
            else if (lp != null && lp.Width > 0) ws = View.MeasureSpec.MakeMeasureSpec(Math.Min(w, lp.Width), MeasureSpecMode.Exactly);
            else ws = View.MeasureSpec.MakeMeasureSpec(w, MeasureSpecMode.Exactly);
            if (lp != null && lp.Height == ViewGroup.LayoutParams.WrapContent) hs = View.MeasureSpec.MakeMeasureSpec(h, MeasureSpecMode.AtMost);
            else if (lp != null && lp.Height > 0) hs = View.MeasureSpec.MakeMeasureSpec(Math.Min(h, lp.Height), MeasureSpecMode.Exactly);
            else hs = View.MeasureSpec.MakeMeasureSpec(h, MeasureSpecMode.Exactly);
            mView.Measure(ws, hs);
            int mw = mView.MeasuredWidth, mh = mView.MeasuredHeight;
            // The root is offset here to centre a wrap-content window on the display; in Android
            // the root view is laid out at 0,0 and the window manager places the window itself.
            int left = (w - mw) / 2, top = (h - mh) / 2;
            if (lp == null || (lp.Width != ViewGroup.LayoutParams.WrapContent && lp.Height != ViewGroup.LayoutParams.WrapContent)) { left = 0; top = 0; }
            mView.Layout(left, top, left + mw, top + mh);
        }
    }
}
