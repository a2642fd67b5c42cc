// Stand-in for Android's Android.Widget adapters (Mono.Android): IAdapter/IListAdapter/ISpinnerAdapter, BaseAdapter
// (data-set observers), Xamarin's BaseAdapter<T>, ArrayAdapter / ArrayAdapter<T> (a copy of the items; GetView inflates
// the item layout and sets the TextView's text; prefix filtering like Android's ArrayFilter) and Filter.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Database;
using Android.Runtime;
using Android.Views;
using Java.Lang;

namespace Android.Widget
{
    public interface IAdapter : IJavaObject
    {
        int Count { get; }
        bool HasStableIds { get; }
        bool IsEmpty { get; }
        int ViewTypeCount { get; }
        Java.Lang.Object GetItem(int position);
        long GetItemId(int position);
        int GetItemViewType(int position);
        View GetView(int position, View convertView, ViewGroup parent);
        void RegisterDataSetObserver(DataSetObserver observer);
        void UnregisterDataSetObserver(DataSetObserver observer);
    }

    public interface IListAdapter : IAdapter
    {
        bool AreAllItemsEnabled();
        bool IsEnabled(int position);
    }

    public interface ISpinnerAdapter : IAdapter
    {
        View GetDropDownView(int position, View convertView, ViewGroup parent);
    }

    public interface IFilterable : IJavaObject
    {
        Filter Filter { get; }
    }

    public interface IWrapperListAdapter : IListAdapter
    {
        IListAdapter WrappedAdapter { get; }
    }

    internal static class JavaConvert
    {
        public static Java.Lang.Object ToJava(object o)
        {
            switch (o)
            {
                case null: return null;
                case Java.Lang.Object jo: return jo;
                case string s: return new Java.Lang.String(s);
                case int i: return new Integer(i);
                case long l: return new Long(l);
                case bool b: return new Java.Lang.Boolean(b);
                case double d: return new Java.Lang.Double(d);
                case float f: return new Float(f);
                default: return new JavaObject(o);
            }
        }

        public static object FromJava(Java.Lang.Object o, Type target)
        {
            if (o == null) return null;
            if (target.IsInstanceOfType(o)) return o;
            if (o is JavaObject w) return w.Instance;
            if (target == typeof(string)) return o.ToString();
            if (o is Number n)
            {
                if (target == typeof(int)) return n.IntValue();
                if (target == typeof(long)) return n.LongValue();
                if (target == typeof(double)) return n.DoubleValue();
                if (target == typeof(float)) return n.FloatValue();
            }
            if (o is Java.Lang.Boolean bo && target == typeof(bool)) return bo.BooleanValue();
            return o;
        }

        public static string ToText(object o)
        {
            switch (o)
            {
                case null: return "";
                case JavaObject w: return w.Instance?.ToString() ?? "";
                default: return o.ToString();
            }
        }
    }

    [Register("android/widget/BaseAdapter", DoNotGenerateAcw = true)]
    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        readonly DataSetObservable mObservable = new DataSetObservable();

        public BaseAdapter() { }
        protected BaseAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);

        public virtual bool HasStableIds => false;
        public virtual bool IsEmpty => Count == 0;
        public virtual int ViewTypeCount => 1;
        public virtual int GetItemViewType(int position) => 0;
        public virtual bool AreAllItemsEnabled() => true;
        public virtual bool IsEnabled(int position) => true;
        public virtual View GetDropDownView(int position, View convertView, ViewGroup parent) => GetView(position, convertView, parent);

        public virtual void RegisterDataSetObserver(DataSetObserver observer) => mObservable.RegisterObserver(observer);
        public virtual void UnregisterDataSetObserver(DataSetObserver observer) => mObservable.UnregisterObserver(observer);
        public virtual void NotifyDataSetChanged() => mObservable.NotifyChanged();
        public virtual void NotifyDataSetInvalidated() => mObservable.NotifyInvalidated();
    }

    /// <summary>Xamarin's typed BaseAdapter: the item comes from the indexer; GetItem wraps it as a Java object.</summary>
    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public BaseAdapter() { }
        protected BaseAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public abstract T this[int position] { get; }

        public override Java.Lang.Object GetItem(int position) => JavaConvert.ToJava(this[position]);
    }

    [Register("android/widget/ArrayAdapter", DoNotGenerateAcw = true)]
    public class ArrayAdapter : BaseAdapter, IFilterable
    {
        protected readonly Context mContext;
        readonly int mResource;
        int mDropDownResource;
        readonly int mFieldId;
        internal List<object> mObjects;
        List<object> mOriginalValues;
        bool mNotifyOnChange = true;
        ArrayFilter mFilter;
        readonly object mLock = new object();

        public ArrayAdapter(Context context, int resource) : this(context, resource, 0, (IEnumerable)null) { }
        public ArrayAdapter(Context context, int resource, int textViewResourceId) : this(context, resource, textViewResourceId, (IEnumerable)null) { }
        public ArrayAdapter(Context context, int textViewResourceId, Java.Lang.Object[] objects) : this(context, textViewResourceId, 0, (IEnumerable)objects) { }
        public ArrayAdapter(Context context, int resource, int textViewResourceId, Java.Lang.Object[] objects) : this(context, resource, textViewResourceId, (IEnumerable)objects) { }
        public ArrayAdapter(Context context, int textViewResourceId, IList objects) : this(context, textViewResourceId, 0, (IEnumerable)objects) { }
        public ArrayAdapter(Context context, int resource, int textViewResourceId, IList objects) : this(context, resource, textViewResourceId, (IEnumerable)objects) { }
        protected ArrayAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { mObjects = new List<object>(); }

        internal ArrayAdapter(Context context, int resource, int textViewResourceId, IEnumerable objects)
        {
            mContext = context;
            mResource = mDropDownResource = resource;
            mFieldId = textViewResourceId;
            mObjects = objects == null ? new List<object>() : objects.Cast<object>().ToList();
        }

        public static ArrayAdapter CreateFromResource(Context context, int textArrayResId, int textViewResId)
        {
            // When the lookup gives null, the adapter is left empty here; Android throws
            // Resources.NotFoundException for an array id it cannot find.
            var strings = ResourceTable.GetStringArray(textArrayResId) ?? new string[0];
            return new ArrayAdapter<Java.Lang.ICharSequence>(context, textViewResId, strings.Select(s => (Java.Lang.ICharSequence)new Java.Lang.String(s)).ToList());
        }

        public Context Context => mContext;
        public LayoutInflater LayoutInflater => LayoutInflater.From(mContext);
        public void SetNotifyOnChange(bool notifyOnChange) => mNotifyOnChange = notifyOnChange;
        public void SetDropDownViewResource(int resource) => mDropDownResource = resource;
        /// <summary>
        /// The theme is only stored: GetDropDownView inflates with the adapter's own context, while
        /// Android inflates drop-down views through an inflater themed with it.
        /// </summary>
        public Android.Content.Res.Resources.Theme DropDownViewTheme { get; set; }

        void Changed() { if (mNotifyOnChange) NotifyDataSetChanged(); }

        internal void AddRaw(object o) { lock (mLock) (mOriginalValues ?? mObjects).Add(o); Changed(); }
        internal void AddAllRaw(IEnumerable items) { lock (mLock) (mOriginalValues ?? mObjects).AddRange(items.Cast<object>()); Changed(); }
        internal void InsertRaw(object o, int index) { lock (mLock) (mOriginalValues ?? mObjects).Insert(index, o); Changed(); }
        internal void RemoveRaw(object o) { lock (mLock) (mOriginalValues ?? mObjects).Remove(o); Changed(); }

        public void Add(Java.Lang.Object @object) => AddRaw(@object);
        public void AddAll(ICollection collection) => AddAllRaw(collection);
        public void AddAll(params Java.Lang.Object[] items) => AddAllRaw(items);
        public void Insert(Java.Lang.Object @object, int index) => InsertRaw(@object, index);
        public void Remove(Java.Lang.Object @object) => RemoveRaw(@object);
        /// <summary>
        /// Both the unfiltered and the shown list are emptied here; Android clears only the
        /// unfiltered list while a filter is active, leaving the shown items until the next filter
        /// pass.
        /// </summary>
        public void Clear() { lock (mLock) { mOriginalValues?.Clear(); mObjects.Clear(); } Changed(); }

        public override void NotifyDataSetChanged()
        {
            base.NotifyDataSetChanged();
            mNotifyOnChange = true;
        }

        public override int Count => mObjects.Count;
        public override Java.Lang.Object GetItem(int position) => JavaConvert.ToJava(mObjects[position]);
        internal object RawItem(int position) => mObjects[position];
        public int GetPosition(Java.Lang.Object item) => mObjects.FindIndex(o => Equals(o, item) || Equals(JavaConvert.ToJava(o), item));
        public override long GetItemId(int position) => position;

        public override View GetView(int position, View convertView, ViewGroup parent) => CreateViewFromResource(position, convertView, parent, mResource);
        public override View GetDropDownView(int position, View convertView, ViewGroup parent) => CreateViewFromResource(position, convertView, parent, mDropDownResource);

        View CreateViewFromResource(int position, View convertView, ViewGroup parent, int resource)
        {
            var view = convertView ?? LayoutInflater.From(mContext).Inflate(resource, parent, false);
            TextView text;
            if (mFieldId == 0)
            {
                text = view as TextView ?? throw new IllegalStateException("ArrayAdapter requires the resource ID to be a TextView");
            }
            else
            {
                text = view.FindViewById<TextView>(mFieldId) ?? throw new IllegalStateException("Failed to find view with ID " + ResourceTable.NameOf(mFieldId) + " in item layout");
            }
            var item = mObjects[position];
            if (item is ICharSequence cs) text.TextFormatted = cs;
            else text.Text = JavaConvert.ToText(item);
            return view;
        }

        public Filter Filter => mFilter ??= new ArrayFilter(this);

        sealed class ArrayFilter : Filter
        {
            readonly ArrayAdapter mAdapter;
            public ArrayFilter(ArrayAdapter a) { mAdapter = a; }

            protected override FilterResults PerformFiltering(ICharSequence prefix)
            {
                var results = new FilterResults();
                List<object> values;
                lock (mAdapter.mLock)
                {
                    mAdapter.mOriginalValues ??= new List<object>(mAdapter.mObjects);
                    values = new List<object>(mAdapter.mOriginalValues);
                }
                if (prefix == null || prefix.Length() == 0)
                {
                    results.Values = new JavaObject(values);
                    results.Count = values.Count;
                    return results;
                }
                // Lower-cases with the invariant culture; Android's ArrayFilter lower-cases both
                // the prefix and the item text with the default locale.
                var p = prefix.ToString().ToLowerInvariant();
                var matched = new List<object>();
                foreach (var v in values)
                {
                    var text = JavaConvert.ToText(v).ToLowerInvariant();
                    if (text.StartsWith(p, StringComparison.Ordinal)) matched.Add(v);
                    else if (text.Split(' ').Any(w => w.StartsWith(p, StringComparison.Ordinal))) matched.Add(v);
                }
                results.Values = new JavaObject(matched);
                results.Count = matched.Count;
                return results;
            }

            protected override void PublishResults(ICharSequence constraint, FilterResults results)
            {
                mAdapter.mObjects = (List<object>)((JavaObject)results.Values).Instance;
                if (results.Count > 0) mAdapter.NotifyDataSetChanged();
                else mAdapter.NotifyDataSetInvalidated();
            }
        }
    }

    /// <summary>Xamarin's typed ArrayAdapter: items of type T (a copy of the given list, as Xamarin converts it).</summary>
    public class ArrayAdapter<T> : ArrayAdapter
    {
        public ArrayAdapter(Context context, int textViewResourceId) : base(context, textViewResourceId, 0, (IEnumerable)null) { }
        public ArrayAdapter(Context context, int resource, int textViewResourceId) : base(context, resource, textViewResourceId, (IEnumerable)null) { }
        public ArrayAdapter(Context context, int textViewResourceId, T[] objects) : base(context, textViewResourceId, 0, (IEnumerable)objects) { }
        public ArrayAdapter(Context context, int resource, int textViewResourceId, T[] objects) : base(context, resource, textViewResourceId, (IEnumerable)objects) { }
        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects) : base(context, textViewResourceId, 0, (IEnumerable)objects) { }
        public ArrayAdapter(Context context, int resource, int textViewResourceId, IList<T> objects) : base(context, resource, textViewResourceId, (IEnumerable)objects) { }
        protected ArrayAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public void Add(T @object) => AddRaw(@object);
        public void AddAll(ICollection<T> collection) => AddAllRaw(collection);
        public void AddAll(params T[] items) => AddAllRaw(items);
        public void Insert(T @object, int index) => InsertRaw(@object, index);
        public void Remove(T @object) => RemoveRaw(@object);
        public new T GetItem(int position) => (T)JavaConvert.FromJava(JavaConvert.ToJava(RawItem(position)), typeof(T));
        public int GetPosition(T item) => mObjects.FindIndex(o => Equals(o, item));
        /// <summary>
        /// Sorts only the shown list and always notifies; Android sorts the unfiltered list while a
        /// filter is active and notifies only when notify-on-change is set.
        /// </summary>
        public void Sort(IComparer<T> comparer) { mObjects.Sort((a, b) => comparer.Compare((T)a, (T)b)); NotifyDataSetChanged(); }
    }

    [Register("android/widget/Filter", DoNotGenerateAcw = true)]
    public abstract class Filter : Java.Lang.Object
    {
        [Register("android/widget/Filter$FilterResults", DoNotGenerateAcw = true)]
        public class FilterResults : Java.Lang.Object
        {
            public int Count { get; set; }
            public Java.Lang.Object Values { get; set; }
        }

        public interface IFilterListener : IJavaObject
        {
            void OnFilterComplete(int count);
        }

        int mGeneration;

        protected Filter() { }
        protected Filter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        protected abstract FilterResults PerformFiltering(ICharSequence constraint);
        protected abstract void PublishResults(ICharSequence constraint, FilterResults results);

        public virtual ICharSequence ConvertResultToStringFormatted(Java.Lang.Object resultValue)
            => resultValue == null ? new Java.Lang.String("") : resultValue as ICharSequence ?? new Java.Lang.String(JavaConvert.ToText(resultValue));

        public string ConvertResultToString(Java.Lang.Object resultValue) => ConvertResultToStringFormatted(resultValue)?.ToString();

        public void InvokeFilter(string constraint) => InvokeFilter(constraint == null ? null : new Java.Lang.String(constraint), null);
        public void InvokeFilter(ICharSequence constraint) => InvokeFilter(constraint, null);

        /// <summary>Filters on the next main-looper turn (Android filters on a worker and publishes on the UI thread);
        /// only the latest request publishes.</summary>
        public void InvokeFilter(ICharSequence constraint, IFilterListener listener)
        {
            var gen = ++mGeneration;
            var copy = constraint == null ? null : new Java.Lang.String(constraint.ToString());
            var looper = Android.OS.Looper.MainLooper;
            void Run()
            {
                if (gen != mGeneration) return;
                var results = PerformFiltering(copy) ?? new FilterResults();
                if (gen != mGeneration) return;
                PublishResults(copy, results);
                listener?.OnFilterComplete(results.Count);
            }
            // Without a main looper the filter runs at once on the calling thread, so results are
            // published before InvokeFilter returns; on Android publishing always happens later,
            // on the UI thread.
            if (looper == null) Run();
            else new Android.OS.Handler(looper).Post(Run);
        }
    }
}
