// Stand-in for Android's Android.Widget adapter views (Mono.Android): AdapterView / AdapterView<T>, AbsListView,
// ListView (header and footer views, item views made by the adapter's GetView and kept as children so the device can
// list and tap them, item clicks by touch or PerformItemClick, choice modes), GridView, AbsSpinner and Spinner
// (the selected item's view from GetView, the drop-down's views from GetDropDownView, ItemSelected posted as on
// Android when the selection changes, including the first item when the adapter is set).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Database;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public enum ChoiceMode { None = 0, Single = 1, Multiple = 2, MultipleModal = 3 }

    [Register("android/widget/AdapterView", DoNotGenerateAcw = true)]
    public abstract class AdapterView : ViewGroup
    {
        public const int InvalidPosition = -1;
        public const long InvalidRowId = long.MinValue;
        public const int ItemViewTypeIgnore = -1;
        public const int ItemViewTypeHeaderOrFooter = -2;

        public interface IOnItemClickListener : IJavaObject
        {
            void OnItemClick(AdapterView parent, View view, int position, long id);
        }

        public interface IOnItemLongClickListener : IJavaObject
        {
            bool OnItemLongClick(AdapterView parent, View view, int position, long id);
        }

        public interface IOnItemSelectedListener : IJavaObject
        {
            void OnItemSelected(AdapterView parent, View view, int position, long id);
            void OnNothingSelected(AdapterView parent);
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }

        public class ItemLongClickEventArgs : EventArgs
        {
            public ItemLongClickEventArgs(bool handled, AdapterView parent, View view, int position, long id) { Handled = handled; Parent = parent; View = view; Position = position; Id = id; }
            public bool Handled { get; set; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }

        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }

        public class NothingSelectedEventArgs : EventArgs
        {
            public NothingSelectedEventArgs(AdapterView parent) { Parent = parent; }
            public AdapterView Parent { get; }
        }

        View mEmptyView;

        protected AdapterView(Context context) : base(context) { }
        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AdapterView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected AdapterView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected AdapterView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>The adapter, untyped (Xamarin's RawAdapter).</summary>
        protected abstract IAdapter RawAdapter { get; set; }
        internal IAdapter RawAdapterInternal => RawAdapter;

        public abstract View SelectedView { get; }
        public abstract void SetSelection(int position);

        public IOnItemClickListener OnItemClickListener { get; set; }
        public IOnItemLongClickListener OnItemLongClickListener { get; set; }
        public IOnItemSelectedListener OnItemSelectedListener { get; set; }

        public event EventHandler<ItemClickEventArgs> ItemClick;
        public event EventHandler<ItemLongClickEventArgs> ItemLongClick;
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;
        public event EventHandler<NothingSelectedEventArgs> NothingSelected;

        public virtual int Count => RawAdapter?.Count ?? 0;
        public virtual int FirstVisiblePosition => 0;
        public virtual int LastVisiblePosition => Count - 1;
        public virtual int SelectedItemPosition => InvalidPosition;
        public virtual long SelectedItemId => SelectedItemPosition >= 0 ? GetItemIdAtPosition(SelectedItemPosition) : InvalidRowId;
        public virtual Java.Lang.Object SelectedItem => SelectedItemPosition >= 0 ? GetItemAtPosition(SelectedItemPosition) : null;
        public virtual Java.Lang.Object GetItemAtPosition(int position)
        {
            var a = RawAdapter;
            return a == null || position < 0 || position >= a.Count ? null : a.GetItem(position);
        }
        public virtual long GetItemIdAtPosition(int position)
        {
            var a = RawAdapter;
            return a == null || position < 0 || position >= a.Count ? InvalidRowId : a.GetItemId(position);
        }

        public virtual int GetPositionForView(View view)
        {
            var v = view;
            while (v != null && v.Parent != this) v = v.Parent as View;
            if (v == null) return InvalidPosition;
            return PositionOfChild(v);
        }

        internal virtual int PositionOfChild(View child) => IndexOfChild(child) < 0 ? InvalidPosition : FirstVisiblePosition + IndexOfChild(child);

        public View EmptyView
        {
            get => mEmptyView;
            set { mEmptyView = value; UpdateEmptyStatus(); }
        }

        internal void UpdateEmptyStatus()
        {
            if (mEmptyView == null) return;
            var empty = RawAdapter == null || RawAdapter.IsEmpty;
            mEmptyView.Visibility = empty ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>Android's performItemClick: the click listener and the ItemClick event; true if there was one.</summary>
        public virtual bool PerformItemClick(View view, int position, long id)
        {
            bool result = false;
            if (OnItemClickListener != null) { PlaySoundEffect(SoundEffects.Click); OnItemClickListener.OnItemClick(this, view, position, id); result = true; }
            if (ItemClick != null) { ItemClick(this, new ItemClickEventArgs(this, view, position, id)); result = true; }
            return result;
        }

        internal bool PerformItemLongClick(View view, int position, long id)
        {
            bool handled = false;
            if (OnItemLongClickListener != null) handled = OnItemLongClickListener.OnItemLongClick(this, view, position, id);
            if (!handled && ItemLongClick != null)
            {
                var a = new ItemLongClickEventArgs(true, this, view, position, id);
                ItemLongClick(this, a);
                handled = a.Handled;
            }
            return handled;
        }

        internal void FireItemSelected(View view, int position, long id)
        {
            OnItemSelectedListener?.OnItemSelected(this, view, position, id);
            ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, view, position, id));
        }

        internal void FireNothingSelected()
        {
            OnItemSelectedListener?.OnNothingSelected(this);
            NothingSelected?.Invoke(this, new NothingSelectedEventArgs(this));
        }

        /// <summary>A user tapping item <paramref name="position"/> (adapter position). If the item's view is itself
        /// clickable the tap goes to it; otherwise the adapter view performs an item click. False if no such item.</summary>
        public virtual bool TapItem(int position)
        {
            var view = ItemView(position);
            if (view == null) return false;
            if (view.Clickable && view.Enabled) return view.Tap();
            return PerformItemClick(view, position, GetItemIdAtPosition(position));
        }

        /// <summary>The view shown for adapter position <paramref name="position"/>, or null.</summary>
        public virtual View ItemView(int position)
        {
            var i = position - FirstVisiblePosition;
            return i >= 0 && i < ChildCount ? GetChildAt(i) : null;
        }
    }

    public abstract class AdapterView<T> : AdapterView where T : IAdapter
    {
        protected AdapterView(Context context) : base(context) { }
        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AdapterView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected AdapterView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected AdapterView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public abstract T Adapter { get; set; }

        protected override IAdapter RawAdapter
        {
            get => Adapter;
            set => Adapter = (T)value;
        }
    }

    /// <summary>Shared by ListView, GridView and Spinner: keeps the adapter, watches its data set and (re)creates item
    /// views from GetView, offering the previous view at the same position as the convertView.</summary>
    internal sealed class AdapterHost : DataSetObserver
    {
        readonly Action mOnChanged;
        public IAdapter Adapter;
        public bool Dirty = true;
        public int Generation;   // bumped when the adapter changes: views of another adapter are never recycled
        public AdapterHost(Action onChanged) { mOnChanged = onChanged; }

        public void Set(IAdapter adapter)
        {
            if (Adapter == adapter) return;
            if (Adapter != null) { try { Adapter.UnregisterDataSetObserver(this); } catch (Java.Lang.IllegalStateException) { } }
            Adapter = adapter;
            Adapter?.RegisterDataSetObserver(this);
            Generation++;
            Dirty = true;
        }

        public override void OnChanged() { Dirty = true; mOnChanged(); }
        public override void OnInvalidated() { Dirty = true; mOnChanged(); }
    }

    [Register("android/widget/AbsListView", DoNotGenerateAcw = true)]
    public abstract class AbsListView : AdapterView<IListAdapter>, Android.Text.ITextWatcher
    {
        [Register("android/widget/AbsListView$LayoutParams", DoNotGenerateAcw = true)]
        public new class LayoutParams : ViewGroup.LayoutParams
        {
            public LayoutParams(int w, int h) : base(w, h) { }
            public LayoutParams(int w, int h, int viewType) : base(w, h) { ViewType = viewType; }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs) { }
            public int ViewType { get; set; }
        }

        public interface IOnScrollListener : IJavaObject
        {
            void OnScroll(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount);
            void OnScrollStateChanged(AbsListView view, ScrollState scrollState);
        }

        public class ScrollEventArgs : EventArgs
        {
            public ScrollEventArgs(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount)
            { View = view; FirstVisibleItem = firstVisibleItem; VisibleItemCount = visibleItemCount; TotalItemCount = totalItemCount; }
            public AbsListView View { get; }
            public int FirstVisibleItem { get; }
            public int VisibleItemCount { get; }
            public int TotalItemCount { get; }
        }

        public class ScrollStateChangedEventArgs : EventArgs
        {
            public ScrollStateChangedEventArgs(AbsListView view, ScrollState scrollState) { View = view; ScrollState = scrollState; }
            public AbsListView View { get; }
            public ScrollState ScrollState { get; }
        }

        AdapterHost mHostField;
        internal AdapterHost mHost => mHostField ??= new AdapterHost(OnDataChanged);
        internal readonly List<View> mItemViews = new List<View>();
        ChoiceMode mChoiceMode = ChoiceMode.None;
        readonly SortedSet<int> mChecked = new SortedSet<int>();
        int mTouchPosition = InvalidPosition;
        int mSelectedPosition = InvalidPosition;
        IOnScrollListener mScrollListener;

        protected AbsListView(Context context) : base(context) { Init(); }
        protected AbsListView(Context context, IAttributeSet attrs) : base(context, attrs) { Init(); }
        protected AbsListView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { Init(); }
        protected AbsListView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { Init(); }
        protected AbsListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { Init(); }

        void Init()
        {
            Focusable = true;
            FocusableInTouchMode = false;
            VerticalScrollBarEnabled = true;
            DescendantFocusability = DescendantFocusability.AfterDescendants;
        }

        internal override void ApplyAttributes(IAttributeSet attrs)
        {
            base.ApplyAttributes(attrs);
            switch (attrs.GetAttributeValue(ResourceTable.AndroidNs, "choiceMode"))
            {
                case "singleChoice": mChoiceMode = ChoiceMode.Single; break;
                case "multipleChoice": mChoiceMode = ChoiceMode.Multiple; break;
                case "multipleChoiceModal": mChoiceMode = ChoiceMode.MultipleModal; break;
            }
        }

        public override IListAdapter Adapter
        {
            get => mHost.Adapter as IListAdapter;
            set
            {
                mHost.Set(value);
                mChecked.Clear();
                mSelectedPosition = InvalidPosition;
                OnDataChanged();
            }
        }

        void OnDataChanged()
        {
            UpdateEmptyStatus();
            RequestLayout();
            Invalidate();
        }

        /// <summary>
        /// The text-watcher methods do nothing, so TextFilterEnabled filters nothing. Android's
        /// AbsListView feeds typed text to a Filterable adapter's filter.
        /// </summary>
        public virtual void AfterTextChanged(Android.Text.IEditable s) { }
        public virtual void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after) { }
        public virtual void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count) { }

        public ChoiceMode ChoiceMode { get => mChoiceMode; set { mChoiceMode = value; mChecked.Clear(); } }
        public int CheckedItemCount => mChecked.Count;
        public int CheckedItemPosition => mChoiceMode == ChoiceMode.Single && mChecked.Count == 1 ? mChecked.Min : InvalidPosition;
        public SparseBooleanArray CheckedItemPositions
        {
            get
            {
                var a = new SparseBooleanArray();
                foreach (var p in mChecked) a.Put(p, true);
                return a;
            }
        }
        /// <summary>
        /// This maps every checked position to an id. Android's getCheckedItemIds returns an empty
        /// array unless a choice mode is set and the adapter has stable ids.
        /// </summary>
        public long[] GetCheckedItemIds() => mChecked.Select(p => GetItemIdAtPosition(p)).ToArray();
        public bool IsItemChecked(int position) => mChecked.Contains(position);
        public void SetItemChecked(int position, bool value)
        {
            if (mChoiceMode == ChoiceMode.None) return;
            if (mChoiceMode == ChoiceMode.Single && value) mChecked.Clear();
            if (value) mChecked.Add(position); else mChecked.Remove(position);
            SyncChecked();
        }
        public void ClearChoices() { mChecked.Clear(); SyncChecked(); }

        void SyncChecked()
        {
            for (int i = 0; i < mItemViews.Count; i++)
                if (mItemViews[i] is ICheckable c) c.Checked = mChecked.Contains(i);
                else mItemViews[i].Activated = mChecked.Contains(i);
        }

        public bool FastScrollEnabled { get; set; }
        public bool SmoothScrollbarEnabled { get; set; } = true;
        public bool StackFromBottom { get; set; }
        public bool TextFilterEnabled { get; set; }
        public bool ScrollingCacheEnabled { get; set; }
        public TranscriptMode TranscriptMode { get; set; }
        public int CacheColorHint { get; set; }
        public Android.Graphics.Drawables.Drawable Selector { get; set; }
        public void SetSelector(int resID) => Selector = Android.Graphics.Drawables.Drawable.FromResource(resID);
        public bool DrawSelectorOnTop { get; set; }
        public int ListPaddingTop => PaddingTop;
        public int ListPaddingBottom => PaddingBottom;

        public void SetOnScrollListener(IOnScrollListener l) => mScrollListener = l;
        public event EventHandler<ScrollEventArgs> Scroll;
        public event EventHandler<ScrollStateChangedEventArgs> ScrollStateChanged;

        /// <summary>
        /// These scroll calls do nothing here. Android's AbsListView moves the list toward the
        /// given position or by the given distance.
        /// </summary>
        public void SmoothScrollToPosition(int position) { }
        public void SmoothScrollToPosition(int position, int boundPosition) { }
        public void SmoothScrollToPositionFromTop(int position, int offset) { }
        public void SmoothScrollBy(int distance, int duration) { }
        public void ScrollListBy(int y) { }
        public override int SelectedItemPosition => mSelectedPosition;
        public override View SelectedView => mSelectedPosition >= 0 && mSelectedPosition < mItemViews.Count ? mItemViews[mSelectedPosition] : null;
        /// <summary>
        /// This only records the position, so nothing scrolls and no layout is requested. Android's
        /// ListView brings the item into view.
        /// </summary>
        public override void SetSelection(int position) => mSelectedPosition = position;

        /// <summary>The item views made from the adapter, in adapter order (headers and footers excluded).</summary>
        public IReadOnlyList<View> ItemViews { get { EnsurePopulated(); return mItemViews.ToArray(); } }

        internal virtual int HeaderCount => 0;
        internal virtual IEnumerable<View> HeaderViews => Enumerable.Empty<View>();
        internal virtual IEnumerable<View> FooterViews => Enumerable.Empty<View>();

        /// <summary>Makes the item views now if the adapter or its data changed (normally done by the layout pass).</summary>
        public void EnsurePopulated()
        {
            if (!mHost.Dirty) return;
            mHost.Dirty = false;
            var adapter = mHost.Adapter;
            // Each rebuild gives every adapter item a view, not just the rows on screen as in
            // Android's ListView. The scroll callbacks at the end report all n items as visible
            // from position 0.
            var previous = mItemViews.ToList();
            var recyclable = mItemViewsGeneration == mHost.Generation ? previous : new List<View>();
            mItemViewsGeneration = mHost.Generation;
            // like ListView's recycler: the old item views leave the list without detach callbacks, so a view the
            // adapter hands back keeps its focus and window state
            foreach (var v in previous) if (v.Parent == this) DetachViewFromParent(v);
            mItemViews.Clear();
            int n = adapter?.Count ?? 0;
            int insertAt = HeaderViews.Count(h => h.Parent == this);
            var reused = new HashSet<View>();
            for (int i = 0; i < n; i++)
            {
                View convert = null;
                if (i < recyclable.Count && !reused.Contains(recyclable[i]) && (adapter.ViewTypeCount <= 1
                    || recyclable[i].GetTag(ViewTypeKey) is Java.Lang.Integer t && t.IntValue() == adapter.GetItemViewType(i)))
                    convert = recyclable[i];
                var v = adapter.GetView(i, convert, this);
                if (v == null) throw new Java.Lang.NullPointerException("Adapter.GetView returned null for position " + i);
                v.SetTag(ViewTypeKey, new Java.Lang.Integer(adapter.GetItemViewType(i)));
                var lp = v.LayoutParameters ?? new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                if (previous.Contains(v) && v.Parent == null && !reused.Contains(v))
                {
                    AttachViewToParent(v, insertAt + i, lp);
                    reused.Add(v);
                }
                else
                {
                    if (v.Parent is ViewGroup p) p.RemoveView(v);
                    AddViewInLayout(v, insertAt + i, lp, true);
                }
                mItemViews.Add(v);
            }
            foreach (var v in previous) if (!reused.Contains(v) && !mItemViews.Contains(v)) RemoveDetachedView(v, false);
            SyncChecked();
            UpdateEmptyStatus();
            mScrollListener?.OnScroll(this, 0, n, n);
            Scroll?.Invoke(this, new ScrollEventArgs(this, 0, n, n));
        }

        const int ViewTypeKey = 0x7eadbee0;
        int mItemViewsGeneration = -1;

        internal override int PositionOfChild(View child)
        {
            var i = mItemViews.IndexOf(child);
            return i < 0 ? InvalidPosition : HeaderCount + i;
        }

        public override int Count => (mHost.Adapter?.Count ?? 0) + HeaderCount + FooterViews.Count();
        public override int FirstVisiblePosition => 0;
        public override int LastVisiblePosition => Count - 1;

        public override View ItemView(int position) { EnsurePopulated(); return position >= 0 && position < mItemViews.Count ? mItemViews[position] : null; }

        public override bool TapItem(int position)
        {
            var view = ItemView(position);
            if (view == null) return false;
            if (view.Clickable && view.Enabled) return view.Tap();
            return PerformItemClick(view, HeaderCount + position, mHost.Adapter.GetItemId(position));
        }

        public override Java.Lang.Object GetItemAtPosition(int position)
        {
            var p = position - HeaderCount;
            var a = mHost.Adapter;
            return a == null || p < 0 || p >= a.Count ? null : a.GetItem(p);
        }

        public override long GetItemIdAtPosition(int position)
        {
            var p = position - HeaderCount;
            var a = mHost.Adapter;
            return a == null || p < 0 || p >= a.Count ? InvalidRowId : a.GetItemId(p);
        }

        public override bool PerformItemClick(View view, int position, long id)
        {
            var p = position - HeaderCount;
            // Checked positions are kept as adapter positions with the headers subtracted. Android
            // keys them by list position with headers included, so when headers exist
            // CheckedItemPosition and IsItemChecked differ from Android's by HeaderCount.
            if (mChoiceMode == ChoiceMode.Single) { mChecked.Clear(); mChecked.Add(p); SyncChecked(); }
            else if (mChoiceMode == ChoiceMode.Multiple || mChoiceMode == ChoiceMode.MultipleModal)
            {
                if (!mChecked.Remove(p)) mChecked.Add(p);
                SyncChecked();
            }
            return base.PerformItemClick(view, position, id);
        }

        // touching an item (a non-clickable item view) performs an item click, as AbsListView's onTouchEvent does
        public override bool OnTouchEvent(MotionEvent e)
        {
            if (!Enabled) return Clickable || LongClickable;
            // Only taps are handled. A moving finger does not scroll the list and a held touch
            // never long-clicks an item, unlike Android's AbsListView.
            switch (e.ActionMasked)
            {
                case MotionEventActions.Down:
                    mTouchPosition = ChildIndexAt(e.GetX(), e.GetY());
                    return true;
                case MotionEventActions.Up:
                    var idx = ChildIndexAt(e.GetX(), e.GetY());
                    if (idx >= 0 && idx == mTouchPosition)
                    {
                        var child = GetChildAt(idx);
                        var pos = PositionOfChild(child);
                        if (pos != InvalidPosition)
                        {
                            var adapter = mHost.Adapter;
                            var ap = pos - HeaderCount;
                            if (!(adapter is IListAdapter la) || la.IsEnabled(ap)) PerformItemClick(child, pos, adapter?.GetItemId(ap) ?? pos);
                        }
                    }
                    mTouchPosition = InvalidPosition;
                    return true;
                case MotionEventActions.Cancel:
                    mTouchPosition = InvalidPosition;
                    return true;
            }
            return true;
        }

        int ChildIndexAt(float x, float y)
        {
            x += ScrollX; y += ScrollY;
            for (int i = ChildCount - 1; i >= 0; i--)
            {
                var c = GetChildAt(i);
                if (c.Visibility == ViewStates.Visible && x >= c.Left && x < c.Right && y >= c.Top && y < c.Bottom) return i;
            }
            return -1;
        }

        public override void ScrollTo(int x, int y)
        {
            int content = 0;
            for (int i = 0; i < ChildCount; i++) content = Math.Max(content, GetChildAt(i).Bottom);
            if (IsLaidOut) y = Math.Clamp(y, 0, Math.Max(0, content - Height + PaddingBottom));
            base.ScrollTo(x, y);
        }

        public override bool CanScrollVertically(int direction)
        {
            int content = 0;
            for (int i = 0; i < ChildCount; i++) content = Math.Max(content, GetChildAt(i).Bottom);
            return direction > 0 ? ScrollY < content - Height : ScrollY > 0;
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            EnsurePopulated();
            MeasureItems(widthMeasureSpec, heightMeasureSpec);
        }

        internal virtual void MeasureItems(int widthMeasureSpec, int heightMeasureSpec)
        {
            int used = 0, maxW = 0;
            int childW = GetChildMeasureSpec(widthMeasureSpec, PaddingLeft + PaddingRight, ViewGroup.LayoutParams.MatchParent);
            for (int i = 0; i < ChildCount; i++)
            {
                var c = GetChildAt(i);
                if (c.Visibility == ViewStates.Gone) continue;
                var lp = c.LayoutParameters ?? new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                var hs = lp.Height >= 0 ? MeasureSpec.MakeMeasureSpec(lp.Height, MeasureSpecMode.Exactly) : MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified);
                c.Measure(childW, hs);
                used += c.MeasuredHeight + DividerSpace;
                maxW = Math.Max(maxW, c.MeasuredWidth);
            }
            int w = ResolveSize(Math.Max(maxW + PaddingLeft + PaddingRight, SuggestedMinimumWidth), widthMeasureSpec);
            int h = ResolveSize(Math.Max(used + PaddingTop + PaddingBottom, SuggestedMinimumHeight), heightMeasureSpec);
            SetMeasuredDimension(w, h);
        }

        internal virtual int DividerSpace => 0;

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            EnsurePopulated();
            LayoutItems(r - l);
        }

        internal virtual void LayoutItems(int width)
        {
            int y = PaddingTop;
            for (int i = 0; i < ChildCount; i++)
            {
                var c = GetChildAt(i);
                if (c.Visibility == ViewStates.Gone) continue;
                c.Layout(PaddingLeft, y, PaddingLeft + c.MeasuredWidth, y + c.MeasuredHeight);
                y += c.MeasuredHeight + DividerSpace;
            }
        }
    }

    public enum ScrollState { Idle = 0, TouchScroll = 1, Fling = 2 }
    public enum TranscriptMode { Disabled = 0, Normal = 1, AlwaysScroll = 2 }

    [Register("android/util/SparseBooleanArray", DoNotGenerateAcw = true)]
    public class SparseBooleanArray : Java.Lang.Object
    {
        readonly SortedDictionary<int, bool> mMap = new SortedDictionary<int, bool>();
        public bool Get(int key) => mMap.TryGetValue(key, out var v) && v;
        public bool Get(int key, bool valueIfKeyNotFound) => mMap.TryGetValue(key, out var v) ? v : valueIfKeyNotFound;
        public void Put(int key, bool value) => mMap[key] = value;
        public void Delete(int key) => mMap.Remove(key);
        public int Size() => mMap.Count;
        public int KeyAt(int index) => mMap.Keys.ElementAt(index);
        public bool ValueAt(int index) => mMap.Values.ElementAt(index);
        public void Clear() => mMap.Clear();
    }

    [Register("android/widget/ListView", DoNotGenerateAcw = true)]
    public class ListView : AbsListView
    {
        public class FixedViewInfo : Java.Lang.Object
        {
            public View View;
            public Java.Lang.Object Data;
            public bool IsSelectable;
        }

        readonly List<FixedViewInfo> mHeaders = new List<FixedViewInfo>();
        readonly List<FixedViewInfo> mFooters = new List<FixedViewInfo>();

        public ListView(Context context) : base(context) { }
        public ListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ListView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public ListView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected ListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        internal override void ApplyAttributes(IAttributeSet attrs)
        {
            base.ApplyAttributes(attrs);
            var dh = attrs.GetAttributeValue(ResourceTable.AndroidNs, "dividerHeight");
            if (dh != null) DividerHeight = ResourceTable.ParseDimension(dh);
            var entries = attrs.GetAttributeValue(ResourceTable.AndroidNs, "entries");
            if (entries != null)
            {
                var id = ResourceTable.ResolveResource(entries);
                var items = id == 0 ? null : ResourceTable.GetStringArray(id);
                if (items != null)
                {
                    var layout = ResourceTable.IdOf("Layout", "SimpleListItem1", true);
                    Adapter = new ArrayAdapter<string>(Context, layout, items);
                }
            }
        }

        public Android.Graphics.Drawables.Drawable Divider { get; set; }
        public int DividerHeight { get; set; }
        public bool HeaderDividersEnabled { get; set; } = true;
        public bool FooterDividersEnabled { get; set; } = true;
        public bool ItemsCanFocus { get; set; }
        public Android.Graphics.Drawables.Drawable OverscrollHeader { get; set; }
        public Android.Graphics.Drawables.Drawable OverscrollFooter { get; set; }
        internal override int DividerSpace => DividerHeight;

        internal override int HeaderCount => mHeaders.Count;
        internal override IEnumerable<View> HeaderViews => mHeaders.Select(h => h.View);
        internal override IEnumerable<View> FooterViews => mFooters.Select(f => f.View);
        public int HeaderViewsCount => mHeaders.Count;
        public int FooterViewsCount => mFooters.Count;

        public void AddHeaderView(View v) => AddHeaderView(v, null, true);
        /// <summary>
        /// Headers and footers are only added as children; Adapter still returns the adapter that
        /// was set. Android's ListView instead returns that adapter wrapped in a
        /// HeaderViewListAdapter once headers or footers exist.
        /// </summary>
        public void AddHeaderView(View v, Java.Lang.Object data, bool isSelectable)
        {
            if (v.Parent is ViewGroup p && p != this) p.RemoveView(v);
            mHeaders.Add(new FixedViewInfo { View = v, Data = data, IsSelectable = isSelectable });
            AddViewInLayout(v, mHeaders.Count - 1, v.LayoutParameters ?? new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent), true);
            RequestLayout();
        }

        public bool RemoveHeaderView(View v)
        {
            var i = mHeaders.FindIndex(h => h.View == v);
            if (i < 0) return false;
            mHeaders.RemoveAt(i);
            if (v.Parent == this) RemoveViewInLayout(v);
            RequestLayout();
            return true;
        }

        public void AddFooterView(View v) => AddFooterView(v, null, true);
        public void AddFooterView(View v, Java.Lang.Object data, bool isSelectable)
        {
            if (v.Parent is ViewGroup p && p != this) p.RemoveView(v);
            mFooters.Add(new FixedViewInfo { View = v, Data = data, IsSelectable = isSelectable });
            AddViewInLayout(v, ChildCount, v.LayoutParameters ?? new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent), true);
            RequestLayout();
        }

        public bool RemoveFooterView(View v)
        {
            var i = mFooters.FindIndex(f => f.View == v);
            if (i < 0) return false;
            mFooters.RemoveAt(i);
            if (v.Parent == this) RemoveViewInLayout(v);
            RequestLayout();
            return true;
        }

        public override Java.Lang.Object GetItemAtPosition(int position)
        {
            if (position < mHeaders.Count) return position >= 0 ? mHeaders[position].Data : null;
            var count = Adapter?.Count ?? 0;
            if (position >= mHeaders.Count + count)
            {
                var f = position - mHeaders.Count - count;
                return f < mFooters.Count ? mFooters[f].Data : null;
            }
            return base.GetItemAtPosition(position);
        }

        internal override int PositionOfChild(View child)
        {
            var h = mHeaders.FindIndex(x => x.View == child);
            if (h >= 0) return h;
            var f = mFooters.FindIndex(x => x.View == child);
            if (f >= 0) return mHeaders.Count + (Adapter?.Count ?? 0) + f;
            return base.PositionOfChild(child);
        }

        /// <summary>
        /// The y offset is ignored here. Android's ListView places the item that many pixels below
        /// the top of the list.
        /// </summary>
        public void SetSelectionFromTop(int position, int y) => SetSelection(position);
        public void SetSelectionAfterHeaderView() => SetSelection(mHeaders.Count);
    }

    [Register("android/widget/GridView", DoNotGenerateAcw = true)]
    public class GridView : AbsListView
    {
        public const int AutoFit = -1;
        public const int NoStretch = 0, StretchSpacing = 1, StretchColumnWidth = 2, StretchSpacingUniform = 3;

        public GridView(Context context) : base(context) { }
        public GridView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public GridView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected GridView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        internal override void ApplyAttributes(IAttributeSet attrs)
        {
            base.ApplyAttributes(attrs);
            string A(string n) => attrs.GetAttributeValue(ResourceTable.AndroidNs, n);
            if (A("numColumns") is string nc) NumColumns = nc == "auto_fit" ? AutoFit : int.TryParse(nc, out var n) ? n : 1;
            if (A("columnWidth") is string cw) ColumnWidth = ResourceTable.ParseDimension(cw);
            if (A("horizontalSpacing") is string hs) HorizontalSpacing = ResourceTable.ParseDimension(hs);
            if (A("verticalSpacing") is string vs) VerticalSpacing = ResourceTable.ParseDimension(vs);
        }

        public int NumColumns { get; set; } = AutoFit;
        public int ColumnWidth { get; set; }
        public int HorizontalSpacing { get; set; }
        public int VerticalSpacing { get; set; }
        public int StretchMode { get; set; } = StretchColumnWidth;
        public GravityFlags Gravity { get; set; }
        public void SetNumColumns(int numColumns) { NumColumns = numColumns; RequestLayout(); }
        public void SetColumnWidth(int columnWidth) { ColumnWidth = columnWidth; RequestLayout(); }
        public void SetHorizontalSpacing(int spacing) { HorizontalSpacing = spacing; RequestLayout(); }
        public void SetVerticalSpacing(int spacing) { VerticalSpacing = spacing; RequestLayout(); }

        int Columns(int width)
        {
            if (NumColumns > 0) return NumColumns;
            // With auto_fit and no column width, this assumes 100 dp columns. Android's GridView
            // falls back to two columns in that case.
            var cw = ColumnWidth > 0 ? ColumnWidth : (int)(100 * ResourceTable.Density);
            return Math.Max(1, (width - PaddingLeft - PaddingRight + HorizontalSpacing) / (cw + HorizontalSpacing));
        }

        internal override void MeasureItems(int widthMeasureSpec, int heightMeasureSpec)
        {
            int width = MeasureSpec.GetMode(widthMeasureSpec) == MeasureSpecMode.Unspecified ? (int)(320 * ResourceTable.Density) : MeasureSpec.GetSize(widthMeasureSpec);
            int cols = Columns(width);
            // Columns always split the free width evenly, so StretchMode and Gravity have no
            // effect here. Android's GridView honours NoStretch and the spacing stretch modes.
            int cw = Math.Max(0, (width - PaddingLeft - PaddingRight - HorizontalSpacing * (cols - 1)) / cols);
            int total = 0, rowH = 0;
            for (int i = 0; i < ChildCount; i++)
            {
                var c = GetChildAt(i);
                var lp = c.LayoutParameters;
                c.Measure(MeasureSpec.MakeMeasureSpec(cw, MeasureSpecMode.Exactly),
                    lp != null && lp.Height >= 0 ? MeasureSpec.MakeMeasureSpec(lp.Height, MeasureSpecMode.Exactly) : MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
                rowH = Math.Max(rowH, c.MeasuredHeight);
                if (i % cols == cols - 1 || i == ChildCount - 1) { total += rowH + VerticalSpacing; rowH = 0; }
            }
            SetMeasuredDimension(ResolveSize(width, widthMeasureSpec), ResolveSize(total + PaddingTop + PaddingBottom, heightMeasureSpec));
        }

        internal override void LayoutItems(int width)
        {
            int cols = Columns(width);
            int cw = Math.Max(0, (width - PaddingLeft - PaddingRight - HorizontalSpacing * (cols - 1)) / cols);
            int y = PaddingTop, rowH = 0;
            for (int i = 0; i < ChildCount; i++)
            {
                var c = GetChildAt(i);
                int col = i % cols;
                int x = PaddingLeft + col * (cw + HorizontalSpacing);
                c.Layout(x, y, x + c.MeasuredWidth, y + c.MeasuredHeight);
                rowH = Math.Max(rowH, c.MeasuredHeight);
                if (col == cols - 1) { y += rowH + VerticalSpacing; rowH = 0; }
            }
        }
    }

    [Register("android/widget/AbsSpinner", DoNotGenerateAcw = true)]
    public abstract class AbsSpinner : AdapterView<ISpinnerAdapter>
    {
        AdapterHost mHostField;
        internal AdapterHost mHost => mHostField ??= new AdapterHost(OnDataChanged);
        internal int mSelected = InvalidPosition;
        int mFiredPosition = InvalidPosition;
        bool mFirePosted;
        View mSelectedView;

        protected AbsSpinner(Context context) : base(context) { }
        protected AbsSpinner(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AbsSpinner(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected AbsSpinner(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected AbsSpinner(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        internal override void ApplyAttributes(IAttributeSet attrs)
        {
            base.ApplyAttributes(attrs);
            var entries = attrs.GetAttributeValue(ResourceTable.AndroidNs, "entries");
            if (entries != null)
            {
                var id = ResourceTable.ResolveResource(entries);
                var items = id == 0 ? null : ResourceTable.GetStringArray(id);
                if (items != null)
                {
                    var a = new ArrayAdapter<string>(Context, ResourceTable.IdOf("Layout", "SimpleSpinnerItem", true), items);
                    a.SetDropDownViewResource(ResourceTable.IdOf("Layout", "SimpleSpinnerDropDownItem", true));
                    PendingEntries = a;
                }
            }
        }

        internal ISpinnerAdapter PendingEntries;

        public override ISpinnerAdapter Adapter
        {
            get => (mHost.Adapter as ISpinnerAdapter) ?? PendingEntries;
            set
            {
                PendingEntries = null;
                mHost.Set(value);
                var count = value?.Count ?? 0;
                SetSelectionInternal(count > 0 ? 0 : InvalidPosition, true);
                OnDataChanged();
            }
        }

        void OnDataChanged()
        {
            var count = mHost.Adapter?.Count ?? 0;
            if (mSelected >= count) SetSelectionInternal(count > 0 ? count - 1 : InvalidPosition, true);
            else if (mSelected < 0 && count > 0) SetSelectionInternal(0, true);
            RefreshSelectedView();
            UpdateEmptyStatus();
            RequestLayout();
        }

        void RefreshSelectedView()
        {
            var a = mHost.Adapter;
            var old = mSelectedView;
            if (a == null || mSelected < 0 || mSelected >= a.Count)
            {
                if (old != null && old.Parent == this) RemoveViewInLayout(old);
                mSelectedView = null;
                return;
            }
            var v = a.GetView(mSelected, null, this);
            if (old != null && old != v && old.Parent == this) RemoveViewInLayout(old);
            if (v != null && v.Parent != this)
            {
                if (v.Parent is ViewGroup p) p.RemoveView(v);
                AddViewInLayout(v, 0, v.LayoutParameters ?? new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent), true);
            }
            mSelectedView = v;
        }

        public override int Count => mHost.Adapter?.Count ?? 0;
        public override int SelectedItemPosition => mSelected;
        public override View SelectedView => mSelectedView;

        public override void SetSelection(int position) => SetSelection(position, false);
        public virtual void SetSelection(int position, bool animate)
        {
            SetSelectionInternal(position, false);
            RefreshSelectedView();
            RequestLayout();
        }

        internal void SetSelectionInternal(int position, bool fromData)
        {
            var count = mHost.Adapter?.Count ?? 0;
            if (position >= count) position = count - 1;
            if (position < 0 && count > 0 && !fromData) return;
            mSelected = position;
            ScheduleSelectionNotify();
        }

        // Android notifies OnItemSelected from layout, i.e. after the current message, and only on change
        void ScheduleSelectionNotify()
        {
            if (mFirePosted) return;
            mFirePosted = true;
            var looper = Android.OS.Looper.MainLooper;
            if (looper == null) { mFirePosted = false; FireSelection(); return; }
            new Android.OS.Handler(looper).Post(() => { mFirePosted = false; FireSelection(); });
        }

        void FireSelection()
        {
            if (mSelected == mFiredPosition) return;
            mFiredPosition = mSelected;
            if (mSelected >= 0) FireItemSelected(mSelectedView, mSelected, GetItemIdAtPosition(mSelected));
            else FireNothingSelected();
        }

        public override Java.Lang.Object GetItemAtPosition(int position)
        {
            var a = mHost.Adapter;
            return a == null || position < 0 || position >= a.Count ? null : a.GetItem(position);
        }

        public override long GetItemIdAtPosition(int position)
        {
            var a = mHost.Adapter;
            return a == null || position < 0 || position >= a.Count ? InvalidRowId : a.GetItemId(position);
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            if (mHost.Dirty) { mHost.Dirty = false; RefreshSelectedView(); }
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
            var min = (int)(48 * ResourceTable.Density);
            if (MeasureSpec.GetMode(heightMeasureSpec) != MeasureSpecMode.Exactly && MeasuredHeight < min)
                SetMeasuredDimension(MeasuredWidth, Math.Min(min, MeasureSpec.GetMode(heightMeasureSpec) == MeasureSpecMode.AtMost ? MeasureSpec.GetSize(heightMeasureSpec) : min));
        }

        public override View ItemView(int position) => position == mSelected ? mSelectedView : null;

        /// <summary>The user picks item <paramref name="position"/> (the drop-down closes, the selection changes).</summary>
        public override bool TapItem(int position)
        {
            if (position < 0 || position >= Count) return false;
            SetSelection(position);
            return true;
        }
    }

    public enum SpinnerMode { Dialog = 0, Dropdown = 1 }

    [Register("android/widget/Spinner", DoNotGenerateAcw = true)]
    public class Spinner : AbsSpinner
    {
        public const int ModeDialog = 0, ModeDropdown = 1, ModeThemed = -1;

        readonly List<View> mDropDownViews = new List<View>();
        string mPrompt;

        public Spinner(Context context) : base(context) { Init(); }
        public Spinner(Context context, SpinnerMode mode) : base(context) { Mode = mode; Init(); }
        public Spinner(Context context, IAttributeSet attrs) : base(context, attrs) { Init(); }
        public Spinner(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { Init(); }
        public Spinner(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { Init(); }
        protected Spinner(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { Init(); }

        void Init()
        {
            Clickable = true;
            Focusable = true;
            if (PendingEntries != null) Adapter = PendingEntries;
        }

        internal override void ApplyAttributes(IAttributeSet attrs)
        {
            base.ApplyAttributes(attrs);
            string A(string n) => attrs.GetAttributeValue(ResourceTable.AndroidNs, n);
            if (A("prompt") is string p) mPrompt = ResourceTable.ResolveText(p);
            if (A("spinnerMode") == "dialog") Mode = SpinnerMode.Dialog;
        }

        public SpinnerMode Mode { get; private set; } = SpinnerMode.Dropdown;
        public string Prompt { get => mPrompt; set => mPrompt = value; }
        public Java.Lang.ICharSequence PromptFormatted { get => mPrompt == null ? null : new Java.Lang.String(mPrompt); set => mPrompt = value?.ToString(); }
        public void SetPromptId(int promptId) => mPrompt = ResourceTable.GetString(promptId);
        public int DropDownWidth { get; set; } = ViewGroup.LayoutParams.WrapContent;
        public int DropDownHorizontalOffset { get; set; }
        public int DropDownVerticalOffset { get; set; }
        public GravityFlags Gravity { get; set; } = GravityFlags.Center;
        public void SetGravity(GravityFlags gravity) => Gravity = gravity;
        /// <summary>
        /// Both popup background setters ignore their arguments here. Android's Spinner applies the
        /// background to its drop-down or dialog.
        /// </summary>
        public void SetPopupBackgroundDrawable(Android.Graphics.Drawables.Drawable background) { }
        public void SetPopupBackgroundResource(int resId) { }

        /// <summary>True while the drop-down (or dialog) list is open.</summary>
        public bool IsDropDownShowing { get; private set; }

        /// <summary>The drop-down's item views (from the adapter's GetDropDownView), made when it opens.</summary>
        public IReadOnlyList<View> DropDownViews => mDropDownViews.ToArray();

        /// <summary>Tapping the spinner opens its list of items, as Android's Spinner.performClick does.</summary>
        public override bool PerformClick()
        {
            var handled = base.PerformClick();
            if (!handled) ShowDropDown();
            return true;
        }

        public void ShowDropDown()
        {
            mDropDownViews.Clear();
            var a = Adapter;
            if (a == null) return;
            // No popup or dialog appears here; the views are only built and kept in DropDownViews,
            // and Prompt is not shown. This ListView is only the parent argument for
            // GetDropDownView and is never attached. Android's Spinner shows the items in a popup
            // window or dialog.
            var parent = new ListView(Context);
            for (int i = 0; i < a.Count; i++)
            {
                var v = a.GetDropDownView(i, null, parent);
                if (v is ICheckable c) c.Checked = i == SelectedItemPosition;
                mDropDownViews.Add(v);
            }
            IsDropDownShowing = true;
        }

        public void DismissDropDown() { IsDropDownShowing = false; mDropDownViews.Clear(); }

        public override bool TapItem(int position)
        {
            var ok = base.TapItem(position);
            DismissDropDown();
            return ok;
        }

        public override string ToString() => base.ToString() + " selected=" + SelectedItemPosition;
    }
}
