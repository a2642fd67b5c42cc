// Stand-in for Android's Android.Database.DataSetObserver (Mono.Android). Written with the adapters (H-UI) because
// adapters and adapter views need it; it belongs to the Android.Database namespace.
using Android.Runtime;

namespace Android.Database
{
    [Register("android/database/DataSetObserver", DoNotGenerateAcw = true)]
    public abstract class DataSetObserver : Java.Lang.Object
    {
        protected DataSetObserver() { }
        protected DataSetObserver(System.IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public virtual void OnChanged() { }
        public virtual void OnInvalidated() { }
    }

    /// <summary>
    /// Derives from Java.Lang.Object here, whereas Android's DataSetObservable extends
    /// Observable&lt;DataSetObserver&gt;, so that base type's members are absent.
    /// </summary>
    [Register("android/database/DataSetObservable", DoNotGenerateAcw = true)]
    public class DataSetObservable : Java.Lang.Object
    {
        readonly System.Collections.Generic.List<DataSetObserver> mObservers = new System.Collections.Generic.List<DataSetObserver>();

        public void RegisterObserver(DataSetObserver observer)
        {
            if (observer == null) throw new Java.Lang.IllegalArgumentException("The observer is null.");
            lock (mObservers)
            {
                if (mObservers.Contains(observer)) throw new Java.Lang.IllegalStateException("Observer " + observer + " is already registered.");
                mObservers.Add(observer);
            }
        }

        public void UnregisterObserver(DataSetObserver observer)
        {
            if (observer == null) throw new Java.Lang.IllegalArgumentException("The observer is null.");
            lock (mObservers)
            {
                if (!mObservers.Remove(observer)) throw new Java.Lang.IllegalStateException("Observer " + observer + " was not registered.");
            }
        }

        public void UnregisterAll() { lock (mObservers) mObservers.Clear(); }

        DataSetObserver[] Snapshot() { lock (mObservers) return mObservers.ToArray(); }

        /// <summary>
        /// Calls observers on a copy, outside the lock; Android holds the lock while it calls them.
        /// </summary>
        public void NotifyChanged() { var a = Snapshot(); for (int i = a.Length - 1; i >= 0; i--) a[i].OnChanged(); }
        public void NotifyInvalidated() { var a = Snapshot(); for (int i = a.Length - 1; i >= 0; i--) a[i].OnInvalidated(); }
    }
}
