// Stand-in for Android's RecyclerView (Mono.Android / Xamarin.Android.Support.v7.RecyclerView): a ViewGroup that shows
// its adapter's items. On its layout pass (posted to the main looper after SetAdapter, SetLayoutManager or a Notify*
// call, as Android lays out on the next frame) it makes one view holder per item (OnCreateViewHolder by view type,
// then OnBindViewHolder) and holds their item views as its children in adapter order, so the device can show and tap
// every item. Holders are kept across layouts: unchanged items are not bound again, changed ones are re-bound, removed
// ones are recycled (OnViewRecycled) and re-used for items of the same view type, as Android's recycler does. Without
// a LayoutManager nothing is laid out (as on Android).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Support.V7.Widget
{
    using View = Android.Views.View;

    [Register("android/support/v7/widget/RecyclerView", DoNotGenerateAcw = true)]
    public class RecyclerView : ViewGroup
    {
        public const int NoPosition = -1;
        public const long NoId = -1;
        public const int Horizontal = 0;
        public const int Vertical = 1;

        Adapter mAdapter;
        LayoutManager mLayout;
        ItemAnimator mItemAnimator;
        readonly List<ItemDecoration> mItemDecorations = new List<ItemDecoration>();
        readonly List<ViewHolder> mHolders = new List<ViewHolder>();          // laid out, in position order
        readonly Dictionary<int, List<ViewHolder>> mRecycled = new Dictionary<int, List<ViewHolder>>();
        bool mLayoutPosted;
        bool mDataSetChanged;
        internal Helper.ItemTouchHelper mItemTouchHelper;

        public RecyclerView(Context context) : base(context) { }
        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected RecyclerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        // ---- adapter and layout manager ----
        public virtual void SetAdapter(Adapter adapter)
        {
            if (mAdapter == adapter)
                return;
            if (mAdapter != null)
            {
                mAdapter.Unregister(this);
                mAdapter.OnDetachedFromRecyclerView(this);
            }
            RecycleAll();
            mRecycled.Clear();
            mAdapter = adapter;
            if (adapter != null)
            {
                adapter.Register(this);
                adapter.OnAttachedToRecyclerView(this);
            }
            mDataSetChanged = true;
            RequestRecyclerLayout();
        }

        public Adapter GetAdapter() => mAdapter;

        public virtual void SetLayoutManager(LayoutManager layout)
        {
            if (layout == mLayout)
                return;
            if (layout != null && layout.mRecyclerView != null && layout.mRecyclerView != this)
                throw new Java.Lang.IllegalArgumentException("LayoutManager " + layout + " is already attached to a RecyclerView: " + layout.mRecyclerView);
            if (mLayout != null)
            {
                RecycleAll();
                mLayout.mRecyclerView = null;
            }
            mLayout = layout;
            if (layout != null)
                layout.mRecyclerView = this;
            RequestRecyclerLayout();
        }

        public LayoutManager GetLayoutManager() => mLayout;

        /// <summary>
        /// Decorations are only kept in this list and are never asked for offsets or drawn. Android
        /// applies each one's item offsets and drawing on every layout and draw pass.
        /// </summary>
        public void AddItemDecoration(ItemDecoration decor) => mItemDecorations.Add(decor);
        public void RemoveItemDecoration(ItemDecoration decor) => mItemDecorations.Remove(decor);

        /// <summary>
        /// Gives null until an animator is set, because this stub installs none. Android's
        /// RecyclerView starts with a DefaultItemAnimator.
        /// </summary>
        public ItemAnimator GetItemAnimator() => mItemAnimator;
        public void SetItemAnimator(ItemAnimator animator) => mItemAnimator = animator;

        // ---- holders ----
        public ViewHolder FindViewHolderForAdapterPosition(int position)
        {
            // Any layout still waiting to run is done here first, when called on the main thread,
            // so holders for fresh adapter data are found at once. Android does not lay out inside
            // this call: until its next layout pass it finds no holder, or an outdated one.
            LayoutNowIfPending();
            return mHolders.FirstOrDefault(h => !h.mRemoved && h.mPosition == position);
        }

        /// <summary>The device's swipe of an item (through the attached ItemTouchHelper); false when not allowed.</summary>
        public bool SwipeItem(int position, int direction)
        {
            var holder = FindViewHolderForAdapterPosition(position);
            return holder != null && mItemTouchHelper != null && mItemTouchHelper.Swipe(holder, direction);
        }

        // ---- layout ----
        internal void RequestRecyclerLayout()
        {
            if (mLayoutPosted)
                return;
            mLayoutPosted = true;
            new Handler(Looper.MainLooper ?? Looper.MyLooper()).Post(() =>
            {
                if (mLayoutPosted)
                    LayoutChildren();
            });
        }

        void LayoutNowIfPending()
        {
            if (mLayoutPosted && (Looper.MainLooper == null || Looper.MainLooper.IsCurrentThread))
                LayoutChildren();
        }

        void LayoutChildren()
        {
            mLayoutPosted = false;
            if (mAdapter == null || mLayout == null)
                return;
            int count = mAdapter.ItemCount;
            var old = mHolders.Where(h => !h.mRemoved).ToList();
            foreach (var h in mHolders.Where(h => h.mRemoved).ToList())
                Recycle(h);
            mHolders.Clear();

            bool stable = mAdapter.HasStableIds;
            var layout = new List<ViewHolder>(count);
            // Every item from 0 to ItemCount - 1 gets a bound holder and a child view, however
            // many there are. On Android the layout manager creates and binds only the items that
            // fit on screen, plus a few extra.
            for (int pos = 0; pos < count; pos++)
            {
                int type = mAdapter.GetItemViewType(pos);
                long id = stable ? mAdapter.GetItemId(pos) : NoId;
                ViewHolder holder = null;
                if (stable)
                    holder = old.FirstOrDefault(h => h.mItemId == id && h.mItemViewType == type);
                else if (!mDataSetChanged)
                    holder = old.FirstOrDefault(h => h.mPosition == pos && h.mItemViewType == type);
                if (holder != null)
                {
                    old.Remove(holder);
                    bool needsBind = holder.mInvalid || mDataSetChanged && !stable || holder.mPosition != pos && !stable;
                    holder.mPosition = pos;
                    if (needsBind || holder.mInvalid)
                        mAdapter.BindViewHolder(holder, pos);
                }
                else
                {
                    holder = TakeRecycled(type, old) ?? mAdapter.CreateViewHolder(this, type);
                    holder.mItemViewType = type;
                    holder.mPosition = pos;
                    mAdapter.BindViewHolder(holder, pos);
                }
                holder.mItemId = id;
                holder.mOwner = this;
                layout.Add(holder);
            }
            foreach (var h in old)
                Recycle(h);
            mDataSetChanged = false;
            mHolders.AddRange(layout);

            // children follow adapter order
            bool same = ChildCount == layout.Count;
            for (int i = 0; same && i < layout.Count; i++)
                same = GetChildAt(i) == layout[i].ItemView;
            if (!same)
            {
                RemoveAllViews();
                foreach (var h in layout)
                {
                    if (h.ItemView.Parent is ViewGroup p && p != this)
                        throw new Java.Lang.IllegalStateException("ViewHolder views must not be attached when created. Ensure that you are not passing 'true' to the attachToRoot parameter of LayoutInflater.inflate(..., boolean attachToRoot)");
                    AddView(h.ItemView);
                }
            }
        }

        ViewHolder TakeRecycled(int type, List<ViewHolder> old)
        {
            // a holder of the same type no longer needed is re-used (bound again)
            var fromOld = old.FirstOrDefault(h => h.mItemViewType == type);
            if (fromOld != null)
            {
                old.Remove(fromOld);
                return fromOld;
            }
            if (mRecycled.TryGetValue(type, out var pool) && pool.Count > 0)
            {
                var h = pool[pool.Count - 1];
                pool.RemoveAt(pool.Count - 1);
                return h;
            }
            return null;
        }

        void Recycle(ViewHolder h)
        {
            if (h.ItemView.Parent == this)
                RemoveView(h.ItemView);
            mAdapter?.OnViewRecycled(h);
            h.mPosition = NoPosition;
            h.mRemoved = false;
            h.mInvalid = true;
            h.mItemId = NoId;
            if (!h.IsRecyclable)
                return;
            if (!mRecycled.TryGetValue(h.mItemViewType, out var pool))
                mRecycled[h.mItemViewType] = pool = new List<ViewHolder>();
            if (pool.Count < 5)
                pool.Add(h);
        }

        void RecycleAll()
        {
            foreach (var h in mHolders.ToList())
                Recycle(h);
            mHolders.Clear();
        }

        // ---- adapter notifications ----
        internal void OnChanged()
        {
            mDataSetChanged = true;
            foreach (var h in mHolders)
                h.mInvalid = true;
            RequestRecyclerLayout();
        }

        internal void OnItemRangeRemoved(int start, int count)
        {
            foreach (var h in mHolders)
            {
                if (h.mRemoved)
                    continue;
                if (h.mPosition >= start + count)
                    h.mPosition -= count;
                else if (h.mPosition >= start)
                    h.mRemoved = true;
            }
            RequestRecyclerLayout();
        }

        // ---- nested types ----
        [Register("android/support/v7/widget/RecyclerView$Adapter", DoNotGenerateAcw = true)]
        public abstract class Adapter : Java.Lang.Object
        {
            readonly List<RecyclerView> mObservers = new List<RecyclerView>();
            bool mHasStableIds;

            protected Adapter() { }
            protected Adapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

            public abstract int ItemCount { get; }
            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);
            public abstract void OnBindViewHolder(ViewHolder holder, int position);
            public virtual void OnBindViewHolder(ViewHolder holder, int position, IList<Java.Lang.Object> payloads) => OnBindViewHolder(holder, position);
            public virtual int GetItemViewType(int position) => 0;
            public virtual long GetItemId(int position) => NoId;
            public virtual void OnViewRecycled(ViewHolder holder) { }
            public virtual void OnAttachedToRecyclerView(RecyclerView recyclerView) { }
            public virtual void OnDetachedFromRecyclerView(RecyclerView recyclerView) { }

            public bool HasStableIds
            {
                get => mHasStableIds;
                set
                {
                    if (mObservers.Count > 0)
                        throw new Java.Lang.IllegalStateException("Cannot change whether this adapter has stable IDs while the adapter has registered observers.");
                    mHasStableIds = value;
                }
            }

            internal void Register(RecyclerView rv) { if (!mObservers.Contains(rv)) mObservers.Add(rv); }
            internal void Unregister(RecyclerView rv) => mObservers.Remove(rv);

            public ViewHolder CreateViewHolder(ViewGroup parent, int viewType)
            {
                var holder = OnCreateViewHolder(parent, viewType);
                if (holder == null)
                    throw new Java.Lang.IllegalStateException("ViewHolder returned by onCreateViewHolder must not be null");
                if (holder.ItemView.Parent != null)
                    throw new Java.Lang.IllegalStateException("ViewHolder views must not be attached when created. Ensure that you are not passing 'true' to the attachToRoot parameter of LayoutInflater.inflate(..., boolean attachToRoot)");
                holder.mItemViewType = viewType;
                return holder;
            }

            public void BindViewHolder(ViewHolder holder, int position)
            {
                holder.mPosition = position;
                if (HasStableIds)
                    holder.mItemId = GetItemId(position);
                holder.mInvalid = false;
                OnBindViewHolder(holder, position, new List<Java.Lang.Object>());
            }

            public void NotifyDataSetChanged() { foreach (var o in mObservers.ToList()) o.OnChanged(); }
            public void NotifyItemRemoved(int position) => NotifyItemRangeRemoved(position, 1);
            public void NotifyItemRangeRemoved(int positionStart, int itemCount) { foreach (var o in mObservers.ToList()) o.OnItemRangeRemoved(positionStart, itemCount); }
        }

        [Register("android/support/v7/widget/RecyclerView$ViewHolder", DoNotGenerateAcw = true)]
        public abstract class ViewHolder : Java.Lang.Object
        {
            internal int mPosition = NoPosition;
            internal long mItemId = NoId;
            internal int mItemViewType;
            internal bool mInvalid = true;
            internal bool mRemoved;
            internal RecyclerView mOwner;
            bool mRecyclable = true;

            protected ViewHolder(View itemView)
            {
                ItemView = itemView ?? throw new Java.Lang.IllegalArgumentException("itemView may not be null");
            }

            protected ViewHolder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

            public View ItemView { get; }

            /// <summary>The item's position in the adapter now (NoPosition once it was removed).</summary>
            public int AdapterPosition => mOwner == null || mRemoved ? NoPosition : mPosition;
            public int LayoutPosition => mPosition;
            [Obsolete("use LayoutPosition or AdapterPosition")]
            public int Position => mPosition;
            /// <summary>
            /// Always NoPosition in this stub. Android gives the position an item had before a
            /// change while that change is being laid out or animated.
            /// </summary>
            public int OldPosition => NoPosition;
            public long ItemId => mItemId;
            public int ItemViewType => mItemViewType;
            public bool IsRecyclable => mRecyclable;
            public void SetIsRecyclable(bool recyclable) => mRecyclable = recyclable;

            public override string ToString() => "ViewHolder{" + GetHashCode().ToString("x") + " position=" + mPosition + " id=" + mItemId + "}";
        }

        /// <summary>
        /// This LayoutManager positions nothing: RecyclerView itself adds every item view in
        /// adapter order, and only checks that some manager is set. Android's RecyclerView hands
        /// measuring, positioning and scrolling to the layout manager's own methods.
        /// </summary>
        [Register("android/support/v7/widget/RecyclerView$LayoutManager", DoNotGenerateAcw = true)]
        public abstract class LayoutManager : Java.Lang.Object
        {
            internal RecyclerView mRecyclerView;

            protected LayoutManager() { }
            protected LayoutManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        }

        [Register("android/support/v7/widget/RecyclerView$ItemDecoration", DoNotGenerateAcw = true)]
        public abstract class ItemDecoration : Java.Lang.Object
        {
            protected ItemDecoration() { }
        }

        [Register("android/support/v7/widget/RecyclerView$ItemAnimator", DoNotGenerateAcw = true)]
        public abstract class ItemAnimator : Java.Lang.Object
        {
            protected ItemAnimator() { }
        }
    }

    [Register("android/support/v7/widget/LinearLayoutManager", DoNotGenerateAcw = true)]
    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public const int Horizontal = RecyclerView.Horizontal;
        public const int Vertical = RecyclerView.Vertical;

        public LinearLayoutManager(Context context) : this(context, Vertical, false) { }

        public LinearLayoutManager(Context context, int orientation, bool reverseLayout)
        {
            // Any int is stored as the orientation, and neither it nor ReverseLayout changes the
            // order of the children. Android's LinearLayoutManager throws IllegalArgumentException
            // for an orientation other than Horizontal or Vertical, and lays items out along that
            // axis, in reverse when asked.
            Orientation = orientation;
            ReverseLayout = reverseLayout;
        }

        public int Orientation { get; set; }
        public bool ReverseLayout { get; set; }
    }
}
