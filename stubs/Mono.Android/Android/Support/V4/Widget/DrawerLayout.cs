// Stand-in for Android's support-library DrawerLayout (Mono.Android / Xamarin.Android.Support.Core.UI): the first
// child is the content, children laid out with a start/end gravity are drawers. Opening or closing a drawer settles
// on the main looper like the slide animation: listeners hear StateChanged(settling), then Slide, Opened/Closed and
// StateChanged(idle), in Android's order. A closed drawer is INVISIBLE and an open one VISIBLE, as DrawerLayout's layout
// sets them. Lock modes stop the user (UserOpenDrawer, the device's swipe, and Back) but not the app's own calls.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Support.V4.View;

namespace Android.Support.V4.Widget
{
    [Register("android/support/v4/widget/DrawerLayout", DoNotGenerateAcw = true)]
    public class DrawerLayout : ViewGroup
    {
        public const int LockModeUnlocked = 0;
        public const int LockModeLockedClosed = 1;
        public const int LockModeLockedOpen = 2;
        public const int LockModeUndefined = 3;

        public const int StateIdle = 0;
        public const int StateDragging = 1;
        public const int StateSettling = 2;

        const int AbsLeft = 0x03;
        const int AbsRight = 0x05;

        public interface IDrawerListener : IJavaObject
        {
            void OnDrawerClosed(Android.Views.View drawerView);
            void OnDrawerOpened(Android.Views.View drawerView);
            void OnDrawerSlide(Android.Views.View drawerView, float slideOffset);
            void OnDrawerStateChanged(int newState);
        }

        public class DrawerOpenedEventArgs : EventArgs
        {
            public DrawerOpenedEventArgs(Android.Views.View drawerView) { DrawerView = drawerView; }
            public Android.Views.View DrawerView { get; }
        }

        public class DrawerClosedEventArgs : EventArgs
        {
            public DrawerClosedEventArgs(Android.Views.View drawerView) { DrawerView = drawerView; }
            public Android.Views.View DrawerView { get; }
        }

        sealed class DrawerState
        {
            public float OnScreen;
            public bool Opened;
            public int Generation;
        }

        readonly Dictionary<Android.Views.View, DrawerState> mDrawerStates = new Dictionary<Android.Views.View, DrawerState>();
        readonly List<IDrawerListener> mListeners = new List<IDrawerListener>();
        IDrawerListener mListener;
        int mLockModeLeft = LockModeUndefined;
        int mLockModeRight = LockModeUndefined;
        int mLockModeStart = LockModeUndefined;
        int mLockModeEnd = LockModeUndefined;
        int mDrawerState = StateIdle;
        Handler mHandler;

        public DrawerLayout(Context context) : base(context) { }
        public DrawerLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected DrawerLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public event EventHandler<DrawerOpenedEventArgs> DrawerOpened;
        public event EventHandler<DrawerClosedEventArgs> DrawerClosed;

        Handler Handler => mHandler ??= new Handler(Looper.MainLooper ?? Looper.MyLooper());

        // ---- listeners ----
        [Obsolete("use AddDrawerListener")]
        public void SetDrawerListener(IDrawerListener listener)
        {
            if (mListener != null)
                RemoveDrawerListener(mListener);
            if (listener != null)
                AddDrawerListener(listener);
            mListener = listener;
        }

        public void AddDrawerListener(IDrawerListener listener)
        {
            // Android's addDrawerListener adds a listener again when it is already registered.
            // Here duplicates and null are ignored.
            if (listener != null && !mListeners.Contains(listener))
                mListeners.Add(listener);
        }

        public void RemoveDrawerListener(IDrawerListener listener) => mListeners.Remove(listener);

        // ---- drawers ----
        static int ChildGravity(Android.Views.View child) => child.LayoutParameters is LayoutParams dlp ? dlp.Gravity : 0;

        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);

        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p)
            => p is LayoutParams ? p : p is MarginLayoutParams m ? new LayoutParams(m) : new LayoutParams(p);

        /// <summary>The absolute edge (Left or Right) a child slides from, or 0 for content.</summary>
        int DrawerViewAbsoluteGravity(Android.Views.View child)
        {
            int g = ChildGravity(child);
            if (g == 0)
            {
                // gravity not known (the layout could not say): children after the first are drawers from the start edge
                int index = IndexOfChild(child);
                // Android's isDrawerView is false for a child with no left, right, start or end
                // gravity, so such a child is content there. Here its position alone makes it a
                // drawer.
                return index > 0 ? AbsLeft : 0;
            }
            // The layout direction is fixed at left-to-right (0) here, so Start always means Left.
            // Android resolves Start and End with the DrawerLayout's own layout direction.
            return GravityCompat.GetAbsoluteGravity(g, 0) & (AbsLeft | AbsRight);
        }

        public bool IsDrawerView(Android.Views.View child) => child != null && child.Parent == this && DrawerViewAbsoluteGravity(child) != 0;

        IEnumerable<Android.Views.View> Drawers()
        {
            for (int i = 0; i < ChildCount; i++)
            {
                var c = GetChildAt(i);
                if (DrawerViewAbsoluteGravity(c) != 0)
                    yield return c;
            }
        }

        Android.Views.View FindDrawerWithGravity(int gravity)
        {
            int abs = GravityCompat.GetAbsoluteGravity(gravity, 0) & (AbsLeft | AbsRight);
            return Drawers().FirstOrDefault(d => DrawerViewAbsoluteGravity(d) == abs);
        }

        /// <summary>The drawer (direct child) that holds the view.</summary>
        Android.Views.View DrawerFor(Android.Views.View view)
        {
            // Android's openDrawer, closeDrawer, isDrawerOpen and isDrawerVisible expect the
            // drawer child itself and do not search upward. Here any descendant of a drawer is
            // walked up to that child.
            var v = view;
            while (v != null && v.Parent != this)
                v = v.Parent as Android.Views.View;
            if (v == null || DrawerViewAbsoluteGravity(v) == 0)
                throw new Java.Lang.IllegalArgumentException("View " + view + " is not a sliding drawer");
            return v;
        }

        DrawerState StateOf(Android.Views.View drawer)
        {
            if (!mDrawerStates.TryGetValue(drawer, out var s))
            {
                mDrawerStates[drawer] = s = new DrawerState();
                if (drawer.Visibility == ViewStates.Visible)
                    drawer.Visibility = ViewStates.Invisible;
            }
            return s;
        }

        /// <summary>Closed drawers start INVISIBLE, as Android's first layout makes them.</summary>
        protected override void OnFinishInflate()
        {
            base.OnFinishInflate();
            foreach (var d in Drawers().ToList())
                StateOf(d);
        }

        public void OpenDrawer(Android.Views.View drawerView) => OpenDrawer(drawerView, true);

        public void OpenDrawer(Android.Views.View drawerView, bool animate)
        {
            var drawer = DrawerFor(drawerView);
            var s = StateOf(drawer);
            if (s.Opened && s.OnScreen >= 1f)
                return;
            var gen = ++s.Generation;
            drawer.Visibility = ViewStates.Visible;
            if (!animate)
            {
                FinishOpen(drawer, s);
                return;
            }
            UpdateDrawerState(StateSettling, null);
            Handler.Post(() =>
            {
                if (gen == s.Generation)
                    FinishOpen(drawer, s);
            });
        }

        public void OpenDrawer(int gravity) => OpenDrawer(gravity, true);

        public void OpenDrawer(int gravity, bool animate)
        {
            var drawer = FindDrawerWithGravity(gravity)
                ?? throw new Java.Lang.IllegalArgumentException("No drawer view found with gravity " + GravityToString(gravity));
            OpenDrawer(drawer, animate);
        }

        public void CloseDrawer(Android.Views.View drawerView) => CloseDrawer(drawerView, true);

        public void CloseDrawer(Android.Views.View drawerView, bool animate)
        {
            var drawer = DrawerFor(drawerView);
            var s = StateOf(drawer);
            if (!s.Opened && s.OnScreen <= 0f && drawer.Visibility != ViewStates.Visible)
                return;
            var gen = ++s.Generation;
            if (!animate)
            {
                FinishClose(drawer, s);
                return;
            }
            UpdateDrawerState(StateSettling, null);
            Handler.Post(() =>
            {
                if (gen == s.Generation)
                    FinishClose(drawer, s);
            });
        }

        public void CloseDrawer(int gravity) => CloseDrawer(gravity, true);

        public void CloseDrawer(int gravity, bool animate)
        {
            var drawer = FindDrawerWithGravity(gravity)
                ?? throw new Java.Lang.IllegalArgumentException("No drawer view found with gravity " + GravityToString(gravity));
            CloseDrawer(drawer, animate);
        }

        public void CloseDrawers()
        {
            foreach (var d in Drawers().ToList())
            {
                var s = StateOf(d);
                if (s.Opened || s.OnScreen > 0f || d.Visibility == ViewStates.Visible)
                    CloseDrawer(d, true);
            }
        }

        void FinishOpen(Android.Views.View drawer, DrawerState s)
        {
            s.OnScreen = 1f;
            DispatchSlide(drawer, 1f);
            if (!s.Opened)
            {
                s.Opened = true;
                foreach (var l in mListeners.ToList().AsEnumerable().Reverse())
                    l.OnDrawerOpened(drawer);
                DrawerOpened?.Invoke(this, new DrawerOpenedEventArgs(drawer));
            }
            UpdateDrawerState(StateIdle, drawer);
        }

        void FinishClose(Android.Views.View drawer, DrawerState s)
        {
            s.OnScreen = 0f;
            DispatchSlide(drawer, 0f);
            drawer.Visibility = ViewStates.Invisible;
            if (s.Opened)
            {
                s.Opened = false;
                foreach (var l in mListeners.ToList().AsEnumerable().Reverse())
                    l.OnDrawerClosed(drawer);
                DrawerClosed?.Invoke(this, new DrawerClosedEventArgs(drawer));
            }
            UpdateDrawerState(StateIdle, drawer);
        }

        void DispatchSlide(Android.Views.View drawer, float offset)
        {
            foreach (var l in mListeners.ToList().AsEnumerable().Reverse())
                l.OnDrawerSlide(drawer, offset);
        }

        void UpdateDrawerState(int state, Android.Views.View activeDrawer)
        {
            if (state == mDrawerState)
                return;
            mDrawerState = state;
            foreach (var l in mListeners.ToList().AsEnumerable().Reverse())
                l.OnDrawerStateChanged(state);
        }

        public bool IsDrawerOpen(Android.Views.View drawer)
        {
            var d = DrawerFor(drawer);
            return StateOf(d).Opened;
        }

        public bool IsDrawerOpen(int drawerGravity)
        {
            var d = FindDrawerWithGravity(drawerGravity);
            return d != null && StateOf(d).Opened;
        }

        public bool IsDrawerVisible(Android.Views.View drawer)
        {
            var d = DrawerFor(drawer);
            // Android's isDrawerVisible checks only the slide offset. Here VISIBLE also counts, so
            // an animated OpenDrawer reports the drawer visible as soon as it is called, before
            // the settle runs.
            return StateOf(d).OnScreen > 0f || d.Visibility == ViewStates.Visible;
        }

        public bool IsDrawerVisible(int drawerGravity)
        {
            var d = FindDrawerWithGravity(drawerGravity);
            return d != null && IsDrawerVisible(d);
        }

        // ---- lock modes ----
        public void SetDrawerLockMode(int lockMode)
        {
            SetDrawerLockMode(lockMode, AbsLeft);
            SetDrawerLockMode(lockMode, AbsRight);
        }

        public void SetDrawerLockMode(int lockMode, int edgeGravity)
        {
            int abs = GravityCompat.GetAbsoluteGravity(edgeGravity, 0);
            switch (edgeGravity)
            {
                case AbsLeft: mLockModeLeft = lockMode; break;
                case AbsRight: mLockModeRight = lockMode; break;
                case GravityCompat.Start: mLockModeStart = lockMode; break;
                case GravityCompat.End: mLockModeEnd = lockMode; break;
            }
            if (lockMode == LockModeLockedOpen || lockMode == LockModeLockedClosed)
            {
                var drawer = FindDrawerWithGravity(abs);
                if (drawer != null)
                {
                    if (lockMode == LockModeLockedOpen)
                        OpenDrawer(drawer);
                    else
                        CloseDrawer(drawer);
                }
            }
        }

        public int GetDrawerLockMode(int edgeGravity)
        {
            // Start and End are turned into Left and Right first, always left-to-right, so Left's
            // mode wins over Start's even when Start is asked. Android checks the asked edge's own
            // mode first, then maps the other kind with the layout direction.
            int abs = GravityCompat.GetAbsoluteGravity(edgeGravity, 0);
            if (abs == AbsLeft)
            {
                if (mLockModeLeft != LockModeUndefined) return mLockModeLeft;
                if (mLockModeStart != LockModeUndefined) return mLockModeStart;
            }
            else if (abs == AbsRight)
            {
                if (mLockModeRight != LockModeUndefined) return mLockModeRight;
                if (mLockModeEnd != LockModeUndefined) return mLockModeEnd;
            }
            return LockModeUnlocked;
        }

        // ---- the user (the device) ----
        /// <summary>The user's edge swipe: opens the drawer at that edge unless it is locked closed.</summary>
        public bool UserOpenDrawer(int gravity)
        {
            var d = FindDrawerWithGravity(gravity);
            if (d == null || !Enabled || GetDrawerLockMode(gravity) == LockModeLockedClosed)
                return false;
            OpenDrawer(d);
            return true;
        }

        /// <summary>The user's swipe back or a tap on the scrim: closes the open drawers that are not locked open.</summary>
        public bool UserCloseDrawers()
        {
            bool any = false;
            foreach (var d in Drawers().ToList())
            {
                if (!IsDrawerVisible(d))
                    continue;
                if (GetDrawerLockMode(DrawerViewAbsoluteGravity(d)) == LockModeLockedOpen)
                    continue;
                CloseDrawer(d);
                any = true;
            }
            return any;
        }

        /// <summary>Back with a drawer showing closes it (Android's DrawerLayout takes the back key first).</summary>
        public bool HasVisibleDrawer => Drawers().Any(IsDrawerVisible);

        static string GravityToString(int gravity)
        {
            if ((gravity & AbsLeft) == AbsLeft) return "LEFT";
            if ((gravity & AbsRight) == AbsRight) return "RIGHT";
            return "0x" + gravity.ToString("x");
        }

        [Register("android/support/v4/widget/DrawerLayout$LayoutParams", DoNotGenerateAcw = true)]
        public new class LayoutParams : ViewGroup.MarginLayoutParams
        {
            /// <summary>The edge the child slides from (0 for the content).</summary>
            public int Gravity;

            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, int gravity) : base(width, height) { Gravity = gravity; }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
            public LayoutParams(MarginLayoutParams source) : base(source) { }

            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
            {
                var g = attrs?.GetAttributeValue(ResourceTable.AndroidNs, "layout_gravity");
                // Only the words start, end, left and right are read. Others such as center, and
                // numeric values, add nothing, while Android's layout_gravity takes every gravity
                // flag.
                if (g != null)
                    foreach (var part in g.Split('|'))
                        Gravity |= part.Trim() switch
                        {
                            "start" => GravityCompat.Start,
                            "end" => GravityCompat.End,
                            "left" => AbsLeft,
                            "right" => AbsRight,
                            _ => 0,
                        };
            }
        }
    }

    [Register("android/support/v4/widget/SwipeRefreshLayout", DoNotGenerateAcw = true)]
    public class SwipeRefreshLayout : ViewGroup
    {
        public interface IOnRefreshListener : IJavaObject
        {
            void OnRefresh();
        }

        IOnRefreshListener mListener;

        public SwipeRefreshLayout(Context context) : base(context) { }
        public SwipeRefreshLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected SwipeRefreshLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>Raised when the user pulls to refresh (not when the app sets Refreshing).</summary>
        public event EventHandler Refresh;

        /// <summary>Whether the spinner shows; setting it does not raise Refresh.</summary>
        public bool Refreshing { get; set; }

        public void SetOnRefreshListener(IOnRefreshListener listener) => mListener = listener;

        /// <summary>The device's pull-down: shows the spinner and tells the app (unless disabled or already refreshing).</summary>
        public bool Pull()
        {
            if (!Enabled || Refreshing)
                return false;
            Refreshing = true;
            mListener?.OnRefresh();
            Refresh?.Invoke(this, EventArgs.Empty);
            return true;
        }
    }
}
