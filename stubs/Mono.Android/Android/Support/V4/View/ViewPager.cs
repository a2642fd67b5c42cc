// Stand-in for Android's support-library ViewPager and PagerAdapter (Mono.Android / Xamarin.Android.Support.Core.UI):
// a ViewGroup that pages through the items of its adapter. It keeps the pages within OffscreenPageLimit of the current
// one instantiated (InstantiateItem / DestroyItem, as Android's populate() does), and tells its listeners and the
// PageSelected event when the page changes, in Android's order (selected, then scrolled to rest; a smooth scroll settles
// on the main looper like the animation). SwipeTo(n) is the device's finger swipe.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Support.V4.View
{
    [Register("android/support/v4/view/PagerAdapter", DoNotGenerateAcw = true)]
    public abstract class PagerAdapter : Java.Lang.Object
    {
        public const int PositionUnchanged = -1;
        public const int PositionNone = -2;

        internal event Action DataSetChanged;

        protected PagerAdapter() { }
        protected PagerAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public abstract int Count { get; }

        public virtual void StartUpdate(ViewGroup container) { }

        public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position)
            => throw new Java.Lang.UnsupportedOperationException("Required method instantiateItem was not overridden");

        public virtual void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
            => throw new Java.Lang.UnsupportedOperationException("Required method destroyItem was not overridden");

        public virtual void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object @object) { }

        public virtual void FinishUpdate(ViewGroup container) { }

        public abstract bool IsViewFromObject(Android.Views.View view, Java.Lang.Object @object);

        public virtual int GetItemPosition(Java.Lang.Object @object) => PositionUnchanged;

        public virtual float GetPageWidth(int position) => 1f;

        public virtual void NotifyDataSetChanged() => DataSetChanged?.Invoke();
    }

    [Register("android/support/v4/view/ViewPager", DoNotGenerateAcw = true)]
    public class ViewPager : ViewGroup
    {
        public const int ScrollStateIdle = 0;
        public const int ScrollStateDragging = 1;
        public const int ScrollStateSettling = 2;

        public interface IOnPageChangeListener : IJavaObject
        {
            void OnPageScrollStateChanged(int state);
            void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels);
            void OnPageSelected(int position);
        }

        public class PageSelectedEventArgs : EventArgs
        {
            public PageSelectedEventArgs(int position) { Position = position; }
            public int Position { get; }
        }

        sealed class ItemInfo
        {
            public Java.Lang.Object Object;
            public int Position;
        }

        readonly List<ItemInfo> mItems = new List<ItemInfo>();
        readonly List<IOnPageChangeListener> mListeners = new List<IOnPageChangeListener>();
        IOnPageChangeListener mListener;
        PagerAdapter mAdapter;
        int mCurItem;
        int mOffscreenPageLimit = 1;
        int mScrollState = ScrollStateIdle;
        int mSettleGeneration;

        public ViewPager(Context context) : base(context) { }
        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected ViewPager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public event EventHandler<PageSelectedEventArgs> PageSelected;

        // ---- adapter ----
        public PagerAdapter Adapter
        {
            get => mAdapter;
            set
            {
                if (mAdapter != null)
                {
                    mAdapter.DataSetChanged -= OnDataSetChanged;
                    mAdapter.StartUpdate(this);
                    foreach (var ii in mItems.ToList())
                        mAdapter.DestroyItem(this, ii.Position, ii.Object);
                    mAdapter.FinishUpdate(this);
                    // Android's setAdapter also removes the pager's remaining non-decor child
                    // views at this point. Here, any child that the old adapter's DestroyItem left
                    // in place stays.
                    mItems.Clear();
                    mCurItem = 0;
                }
                mAdapter = value;
                if (mAdapter != null)
                {
                    mAdapter.DataSetChanged += OnDataSetChanged;
                    // Android populates here only if the pager has already been laid out, and
                    // otherwise waits for the first layout. This stub instantiates the pages at
                    // once.
                    Populate();
                }
            }
        }

        // ---- current page ----
        public int CurrentItem
        {
            get => mCurItem;
            // Android's setCurrentItem(int) smooth-scrolls once the pager has been laid out. This
            // setter never does, so listeners hear selected and scrolled at once, with no settling
            // state.
            set => SetCurrentItemInternal(value, false, false);
        }

        public void SetCurrentItem(int item, bool smoothScroll) => SetCurrentItemInternal(item, smoothScroll, false);

        public int OffscreenPageLimit
        {
            get => mOffscreenPageLimit;
            set
            {
                var limit = value < 1 ? 1 : value;
                if (limit != mOffscreenPageLimit)
                {
                    mOffscreenPageLimit = limit;
                    Populate();
                }
            }
        }

        /// <summary>The view of the page now showing (the one the adapter says belongs to the current item), or null.</summary>
        public Android.Views.View CurrentPageView
        {
            get
            {
                var ii = mItems.FirstOrDefault(i => i.Position == mCurItem);
                if (ii == null || mAdapter == null)
                    return null;
                for (int i = 0; i < ChildCount; i++)
                {
                    var child = GetChildAt(i);
                    if (mAdapter.IsViewFromObject(child, ii.Object))
                        return child;
                }
                return ii.Object as Android.Views.View;
            }
        }

        /// <summary>The device's swipe: the user drags to the page and lets go (dragging, settling, selected, idle).</summary>
        public bool SwipeTo(int item)
        {
            if (mAdapter == null || mAdapter.Count == 0 || !Enabled)
                return false;
            item = Math.Max(0, Math.Min(item, mAdapter.Count - 1));
            if (item == mCurItem)
                return false;
            SetScrollState(ScrollStateDragging);
            DispatchOnPageScrolled(mCurItem, 0f, 0);
            SetScrollState(ScrollStateSettling);
            mCurItem = item;
            Populate();
            DispatchOnPageSelected(item);
            DispatchOnPageScrolled(item, 0f, 0);
            SetScrollState(ScrollStateIdle);
            return true;
        }

        void SetCurrentItemInternal(int item, bool smoothScroll, bool always)
        {
            if (mAdapter == null || mAdapter.Count <= 0)
                return;
            if (!always && mCurItem == item && mItems.Count != 0)
                return;
            if (item < 0)
                item = 0;
            else if (item >= mAdapter.Count)
                item = mAdapter.Count - 1;
            bool dispatchSelected = mCurItem != item;
            mCurItem = item;
            Populate();
            if (smoothScroll)
            {
                SetScrollState(ScrollStateSettling);
                if (dispatchSelected)
                    DispatchOnPageSelected(item);
                // the settle animation ends later, on the main looper
                var gen = ++mSettleGeneration;
                var handler = new Handler(Looper.MainLooper ?? Looper.MyLooper());
                handler.Post(() =>
                {
                    if (gen != mSettleGeneration)
                        return;
                    DispatchOnPageScrolled(mCurItem, 0f, 0);
                    SetScrollState(ScrollStateIdle);
                });
            }
            else
            {
                mSettleGeneration++;
                if (dispatchSelected)
                    DispatchOnPageSelected(item);
                DispatchOnPageScrolled(item, 0f, 0);
                if (mScrollState != ScrollStateIdle)
                    SetScrollState(ScrollStateIdle);
            }
        }

        // ---- listeners ----
        public void AddOnPageChangeListener(IOnPageChangeListener listener)
        {
            // Android's addOnPageChangeListener adds a listener again if it is already present, so
            // that listener hears each event twice. Here a repeated or null listener is ignored.
            if (listener != null && !mListeners.Contains(listener))
                mListeners.Add(listener);
        }

        public void RemoveOnPageChangeListener(IOnPageChangeListener listener) => mListeners.Remove(listener);

        public void ClearOnPageChangeListeners() => mListeners.Clear();

        [Obsolete("use AddOnPageChangeListener")]
        public void SetOnPageChangeListener(IOnPageChangeListener listener) => mListener = listener;

        void DispatchOnPageSelected(int position)
        {
            mListener?.OnPageSelected(position);
            foreach (var l in mListeners.ToList())
                l.OnPageSelected(position);
            PageSelected?.Invoke(this, new PageSelectedEventArgs(position));
        }

        void DispatchOnPageScrolled(int position, float offset, int offsetPixels)
        {
            mListener?.OnPageScrolled(position, offset, offsetPixels);
            foreach (var l in mListeners.ToList())
                l.OnPageScrolled(position, offset, offsetPixels);
        }

        void SetScrollState(int newState)
        {
            if (mScrollState == newState)
                return;
            mScrollState = newState;
            mListener?.OnPageScrollStateChanged(newState);
            foreach (var l in mListeners.ToList())
                l.OnPageScrollStateChanged(newState);
        }

        // ---- pages ----
        void OnDataSetChanged()
        {
            if (mAdapter == null)
                return;
            int count = mAdapter.Count;
            int newCurr = mCurItem;
            bool isUpdating = false;
            for (int i = 0; i < mItems.Count; i++)
            {
                var ii = mItems[i];
                int newPos = mAdapter.GetItemPosition(ii.Object);
                if (newPos == PagerAdapter.PositionUnchanged)
                    continue;
                if (newPos == PagerAdapter.PositionNone)
                {
                    mItems.RemoveAt(i);
                    i--;
                    if (!isUpdating)
                    {
                        mAdapter.StartUpdate(this);
                        isUpdating = true;
                    }
                    mAdapter.DestroyItem(this, ii.Position, ii.Object);
                    if (mCurItem == ii.Position)
                        newCurr = Math.Max(0, Math.Min(mCurItem, count - 1));
                    continue;
                }
                if (ii.Position != newPos)
                {
                    if (ii.Position == mCurItem)
                        newCurr = newPos;
                    ii.Position = newPos;
                }
            }
            if (isUpdating)
                mAdapter.FinishUpdate(this);
            mItems.Sort((a, b) => a.Position.CompareTo(b.Position));
            bool changed = newCurr != mCurItem;
            mCurItem = count == 0 ? 0 : Math.Max(0, Math.Min(newCurr, count - 1));
            Populate();
            if (changed)
                DispatchOnPageSelected(mCurItem);
        }

        void Populate()
        {
            if (mAdapter == null)
                return;
            int n = mAdapter.Count;
            mAdapter.StartUpdate(this);
            // The range counts whole pages only and GetPageWidth is never read. Android's
            // populate() widens or narrows the kept range by the adapter's page widths.
            int start = Math.Max(0, mCurItem - mOffscreenPageLimit);
            int end = Math.Min(n - 1, mCurItem + mOffscreenPageLimit);

            foreach (var ii in mItems.ToList())
            {
                if (ii.Position < start || ii.Position > end)
                {
                    mItems.Remove(ii);
                    mAdapter.DestroyItem(this, ii.Position, ii.Object);
                }
            }
            if (n > 0)
            {
                AddNewItem(mCurItem);
                for (int pos = mCurItem - 1; pos >= start; pos--)
                    AddNewItem(pos);
                for (int pos = mCurItem + 1; pos <= end; pos++)
                    AddNewItem(pos);
            }
            mItems.Sort((a, b) => a.Position.CompareTo(b.Position));
            var cur = mItems.FirstOrDefault(i => i.Position == mCurItem);
            mAdapter.SetPrimaryItem(this, mCurItem, cur?.Object);
            mAdapter.FinishUpdate(this);
        }

        void AddNewItem(int position)
        {
            if (mItems.Any(i => i.Position == position))
                return;
            var ii = new ItemInfo { Position = position };
            mItems.Add(ii);
            ii.Object = mAdapter.InstantiateItem(this, position);
        }
    }

    [Register("android/support/v4/view/MenuItemCompat", DoNotGenerateAcw = true)]
    public sealed class MenuItemCompat : Java.Lang.Object
    {
        MenuItemCompat() { }

        /// <summary>The item's action view (made from its actionLayout / actionViewClass when the menu was inflated).</summary>
        public static Android.Views.View GetActionView(IMenuItem item) => item.ActionView;
    }

    [Register("android/support/v4/view/GravityCompat", DoNotGenerateAcw = true)]
    public sealed class GravityCompat : Java.Lang.Object
    {
        public const int RelativeLayoutDirection = 0x00800000;
        public const int Start = RelativeLayoutDirection | 0x03;
        public const int End = RelativeLayoutDirection | 0x05;
        public const int RelativeHorizontalGravityMask = Start | End;

        GravityCompat() { }

        /// <summary>Start/End to Left/Right for a left-to-right layout.</summary>
        public static int GetAbsoluteGravity(int gravity, int layoutDirection)
        {
            if ((gravity & RelativeLayoutDirection) == 0)
                return gravity;
            int result = gravity & ~RelativeLayoutDirection;
            bool rtl = layoutDirection == 1;
            if ((result & 0x03) == 0x03)
            {
                result &= ~0x03;
                result |= rtl ? 0x05 : 0x03;
            }
            else if ((result & 0x05) == 0x05)
            {
                result &= ~0x05;
                result |= rtl ? 0x03 : 0x05;
            }
            return result;
        }
    }
}
