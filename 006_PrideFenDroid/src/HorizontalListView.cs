/*
 * Shows an adapter's items as child views in one row and turns taps on them into item clicks.
 * Setting Adapter, or a change or invalidation reported by the adapter through its observer, runs
 * Populate. Populate rebuilds every child from the adapter and offers each position the view that
 * held it before. A tap on a child is passed to PerformItemClick with the child's index and the
 * adapter's id for it.
 */
using System;
using Android.Content;
using Android.Database;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace PrideFen.Droid
{
    /// <summary>
    /// A one-row list that lays its items out left to right, as the photo strips of the e-form
    /// rows use it. It makes one child view per adapter item, rebuilds them when the adapter
    /// reports a change, and raises ItemClick when an item is tapped.
    /// </summary>
    public class HorizontalListView : AdapterView<IListAdapter>
    {
        private IListAdapter _adapter;
        /// <summary>
        /// Created in each constructor, so the same instance can later be unregistered from an
        /// adapter that is being replaced.
        /// </summary>
        private readonly AdapterObserver _observer;
        /// <summary>
        /// -1 means no selection, and SelectedView treats any value outside 0 to ChildCount-1 the
        /// same way.
        /// </summary>
        private int _selectedPosition = -1;

        public HorizontalListView(Context context) : base(context)
        {
            _observer = new AdapterObserver(this);
        }

        public HorizontalListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _observer = new AdapterObserver(this);
        }

        public override IListAdapter Adapter
        {
            get { return _adapter; }
            set
            {
                // Unregistering first stops a replaced adapter's later notifications from
                // rebuilding this view.
                if (_adapter != null)
                {
                    _adapter.UnregisterDataSetObserver(_observer);
                }

                _adapter = value;

                if (_adapter != null)
                {
                    _adapter.RegisterDataSetObserver(_observer);
                }

                _selectedPosition = -1;
                Populate();
            }
        }

        public override View SelectedView
        {
            get
            {
                if (_selectedPosition < 0 || _selectedPosition >= ChildCount)
                {
                    return null;
                }
                return GetChildAt(_selectedPosition);
            }
        }

        public override void SetSelection(int position)
        {
            // Only stores the index: no range check and no redraw, so SetSelection(5) with 3
            // children makes SelectedView return null.
            _selectedPosition = position;
        }

        /// <summary>
        /// Replaces the children with fresh item views; each child's old view is handed back to
        /// the adapter for reuse.
        /// </summary>
        private void Populate()
        {
            int oldCount = ChildCount;
            var oldViews = new View[oldCount];
            for (int i = 0; i < oldCount; i++)
            {
                oldViews[i] = GetChildAt(i);
            }
            RemoveAllViews();

            if (_adapter == null)
            {
                return;
            }

            int count = _adapter.Count;
            for (int i = 0; i < count; i++)
            {
                // With 3 old children and 5 items, items 0 to 2 get their old views and items 3
                // and 4 get null, so the adapter must create those.
                View convertView = i < oldCount ? oldViews[i] : null;
                View child = _adapter.GetView(i, convertView, this);
                if (child == null)
                {
                    continue;
                }

                // A reused view already has OnChildClick from an earlier Populate, so subscribing
                // only new views keeps one tap from raising ItemClick twice.
                if (child != convertView)
                {
                    child.Click += OnChildClick;
                }
                AddView(child);
            }

            RequestLayout();
            Invalidate();
        }

        private void OnChildClick(object sender, EventArgs e)
        {
            var child = sender as View;
            if (child == null || _adapter == null)
            {
                return;
            }

            // The index is read at tap time, so it reflects the latest rebuild.
            int position = IndexOfChild(child);
            if (position < 0)
            {
                return;
            }

            PerformItemClick(child, position, _adapter.GetItemId(position));
        }

        private class AdapterObserver : DataSetObserver
        {
            private readonly HorizontalListView _owner;

            public AdapterObserver(HorizontalListView owner)
            {
                _owner = owner;
            }

            public override void OnChanged()
            {
                base.OnChanged();
                _owner.Populate();
            }

            public override void OnInvalidated()
            {
                base.OnInvalidated();
                _owner.Populate();
            }
        }
    }
}
