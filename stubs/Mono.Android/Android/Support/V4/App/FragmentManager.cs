// Stand-in for Android's support-library FragmentManager and FragmentTransaction (Mono.Android /
// Xamarin.Android.Support.Fragment): keeps the fragments of one FragmentActivity, runs committed transactions on the
// main looper (Add, Replace, Remove, AddToBackStack), keeps the back stack and pops it, and moves each fragment through
// its lifecycle to follow the activity's state, the way Android's FragmentManagerImpl does: a Replace removes the
// fragments in that container; removed fragments go down before added ones come up; fragments kept by a back-stack
// entry lose their view but stay created, and come back when the entry is popped.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.Support.V4.App
{
    using View = Android.Views.View;

    [Register("android/support/v4/app/FragmentManager", DoNotGenerateAcw = true)]
    public abstract class FragmentManager : Java.Lang.Object
    {
        public const int PopBackStackInclusive = 1;

        public interface IBackStackEntry : IJavaObject
        {
            int Id { get; }
            string Name { get; }
        }

        internal FragmentManager() { }

        public abstract FragmentTransaction BeginTransaction();
        public abstract bool ExecutePendingTransactions();
        public abstract Fragment FindFragmentById(int id);
        public abstract Fragment FindFragmentByTag(string tag);
        public abstract void PopBackStack();
        public abstract bool PopBackStackImmediate();
        public abstract void PopBackStack(string name, int flags);
        public abstract bool PopBackStackImmediate(string name, int flags);
        public abstract void PopBackStack(int id, int flags);
        public abstract int BackStackEntryCount { get; }
        public abstract IBackStackEntry GetBackStackEntryAt(int index);
        /// <summary>The fragments added now, in the order they were added.</summary>
        public abstract IList<Fragment> Fragments { get; }
        public abstract bool IsDestroyed { get; }
        public abstract bool IsStateSaved { get; }
    }

    /// <summary>The working FragmentManager of one activity.</summary>
    internal sealed class FragmentManagerImpl : FragmentManager
    {
        readonly FragmentActivity mHost;
        readonly List<Fragment> mAdded = new List<Fragment>();
        readonly List<Fragment> mActive = new List<Fragment>();
        readonly List<BackStackRecord> mBackStack = new List<BackStackRecord>();
        readonly List<Func<bool>> mPendingActions = new List<Func<bool>>();
        List<Fragment> mCreatedMenus;
        Handler mHandler;
        bool mPostedExec;
        bool mExecutingActions;
        bool mNeedMenuInvalidate;
        bool mStopped;
        bool mStateSaved;
        bool mDestroyed;
        int mNextIndex;
        internal int mCurState = Fragment.Initializing;

        internal FragmentManagerImpl(FragmentActivity host) { mHost = host; }

        public override bool IsDestroyed => mDestroyed;
        public override bool IsStateSaved => mStateSaved || mStopped;

        public override FragmentTransaction BeginTransaction() => new BackStackRecord(this);

        public override IList<Fragment> Fragments
        {
            get { lock (mAdded) return mAdded.ToList().AsReadOnly(); }
        }

        public override Fragment FindFragmentById(int id)
        {
            for (int i = mAdded.Count - 1; i >= 0; i--)
                if (mAdded[i].mFragmentId == id)
                    return mAdded[i];
            for (int i = mActive.Count - 1; i >= 0; i--)
                if (mActive[i].mFragmentId == id)
                    return mActive[i];
            return null;
        }

        public override Fragment FindFragmentByTag(string tag)
        {
            if (tag == null)
                return null;
            for (int i = mAdded.Count - 1; i >= 0; i--)
                if (tag == mAdded[i].mTag)
                    return mAdded[i];
            for (int i = mActive.Count - 1; i >= 0; i--)
                if (tag == mActive[i].mTag)
                    return mActive[i];
            return null;
        }

        public override int BackStackEntryCount => mBackStack.Count;

        public override IBackStackEntry GetBackStackEntryAt(int index)
        {
            if (index < 0 || index >= mBackStack.Count)
                throw new Java.Lang.IndexOutOfBoundsException("Index: " + index + ", Size: " + mBackStack.Count);
            return mBackStack[index];
        }

        // ---- pending actions (run on the main looper) ----
        void CheckStateLoss()
        {
            if (IsStateSaved)
                throw new Java.Lang.IllegalStateException("Can not perform this action after onSaveInstanceState");
        }

        internal void EnqueueAction(Func<bool> action, bool allowStateLoss)
        {
            if (!allowStateLoss)
                CheckStateLoss();
            lock (mPendingActions)
            {
                if (mDestroyed)
                {
                    if (allowStateLoss)
                        return;
                    throw new Java.Lang.IllegalStateException("Activity has been destroyed");
                }
                mPendingActions.Add(action);
                if (!mPostedExec)
                {
                    mPostedExec = true;
                    mHandler ??= new Handler(Looper.MainLooper ?? Looper.MyLooper());
                    mHandler.Post(() => ExecPendingActions());
                }
            }
        }

        internal bool ExecPendingActions()
        {
            if (mExecutingActions)
                throw new Java.Lang.IllegalStateException("FragmentManager is already executing transactions");
            var looper = Looper.MainLooper;
            if (looper != null && !looper.IsCurrentThread)
                throw new Java.Lang.IllegalStateException("Must be called from main thread of fragment host");
            bool didSomething = false;
            while (true)
            {
                Func<bool>[] actions;
                lock (mPendingActions)
                {
                    mPostedExec = false;
                    if (mPendingActions.Count == 0)
                        break;
                    actions = mPendingActions.ToArray();
                    mPendingActions.Clear();
                }
                mExecutingActions = true;
                try
                {
                    foreach (var a in actions)
                        didSomething |= a();
                }
                finally
                {
                    mExecutingActions = false;
                }
            }
            return didSomething;
        }

        public override bool ExecutePendingTransactions() => ExecPendingActions();

        /// <summary>CommitNow: runs this one transaction at once (not the others waiting).</summary>
        internal void ExecSingleAction(BackStackRecord record, bool allowStateLoss)
        {
            if (mExecutingActions)
                throw new Java.Lang.IllegalStateException("FragmentManager is already executing transactions");
            if (mDestroyed)
            {
                if (allowStateLoss)
                    return;
                throw new Java.Lang.IllegalStateException("Fragment host has been destroyed");
            }
            // Unlike Android's FragmentManager, this stub does not check the thread before a
            // CommitNow. Android's FragmentManager throws "Must be called from main thread of
            // fragment host" when the call comes from another thread; here only ExecPendingActions
            // makes that check.
            if (!allowStateLoss)
                CheckStateLoss();
            mExecutingActions = true;
            try
            {
                RunRecord(record);
            }
            finally
            {
                mExecutingActions = false;
            }
        }

        internal int AllocBackStackIndex() => mNextIndex++;

        internal bool RunRecord(BackStackRecord record)
        {
            if (record.mAddToBackStack)
            {
                record.BumpBackStackNesting(1);
                mBackStack.Add(record);
            }
            record.ExecuteOps();
            return true;
        }

        // ---- back stack ----
        public override void PopBackStack() => EnqueueAction(() => PopBackStackState(null, -1, 0), false);

        public override bool PopBackStackImmediate()
        {
            CheckStateLoss();
            ExecPendingActions();
            bool popped;
            mExecutingActions = true;
            try
            {
                popped = PopBackStackState(null, -1, 0);
            }
            finally
            {
                mExecutingActions = false;
            }
            ExecPendingActions();
            return popped;
        }

        public override void PopBackStack(string name, int flags) => EnqueueAction(() => PopBackStackState(name, -1, flags), false);

        public override bool PopBackStackImmediate(string name, int flags)
        {
            CheckStateLoss();
            ExecPendingActions();
            bool popped;
            mExecutingActions = true;
            try
            {
                popped = PopBackStackState(name, -1, flags);
            }
            finally
            {
                mExecutingActions = false;
            }
            ExecPendingActions();
            return popped;
        }

        public override void PopBackStack(int id, int flags)
        {
            if (id < 0)
                throw new Java.Lang.IllegalArgumentException("Bad id: " + id);
            EnqueueAction(() => PopBackStackState(null, id, flags), false);
        }

        /// <summary>Pops the top entry, or (by name or id) down to that entry — including it with PopBackStackInclusive;
        /// a null name with PopBackStackInclusive pops them all.</summary>
        bool PopBackStackState(string name, int id, int flags)
        {
            if (mBackStack.Count == 0)
                return false;
            int index;
            if (name == null && id < 0 && (flags & PopBackStackInclusive) == 0)
            {
                index = mBackStack.Count - 2;
            }
            else
            {
                index = -1;
                if (name != null || id >= 0)
                {
                    index = mBackStack.Count - 1;
                    while (index >= 0)
                    {
                        var r = mBackStack[index];
                        if ((name != null && name == r.Name) || (id >= 0 && id == r.Id))
                            break;
                        index--;
                    }
                    if (index < 0)
                        return false;
                    if ((flags & PopBackStackInclusive) != 0)
                    {
                        index--;
                        while (index >= 0)
                        {
                            var r = mBackStack[index];
                            if ((name != null && name == r.Name) || (id >= 0 && id == r.Id))
                                index--;
                            else
                                break;
                        }
                    }
                }
                if (index == mBackStack.Count - 1)
                    return false;
            }
            for (int i = mBackStack.Count - 1; i > index; i--)
            {
                var r = mBackStack[i];
                mBackStack.RemoveAt(i);
                r.BumpBackStackNesting(-1);
                r.ExecutePopOps();
            }
            return true;
        }

        // ---- fragment bookkeeping ----
        internal void AddFragment(Fragment f)
        {
            if (!mActive.Contains(f))
                mActive.Add(f);
            lock (mAdded)
            {
                if (mAdded.Contains(f))
                    throw new Java.Lang.IllegalStateException("Fragment already added: " + f);
                mAdded.Add(f);
            }
            f.mAdded = true;
            f.mRemoving = false;
            if (f.mHasMenu && f.mMenuVisible)
                mNeedMenuInvalidate = true;
        }

        internal void RemoveFragment(Fragment f)
        {
            lock (mAdded)
                mAdded.Remove(f);
            if (f.mHasMenu && f.mMenuVisible)
                mNeedMenuInvalidate = true;
            f.mAdded = false;
            f.mRemoving = true;
        }

        // ---- the lifecycle ----
        /// <summary>Moves a fragment to the manager's state (a removed one: created if a back-stack entry keeps it, else gone).</summary>
        internal void MoveFragmentToExpectedState(Fragment f)
        {
            int next = mCurState;
            if (f.mRemoving)
                next = f.IsInBackStack ? Math.Min(next, Fragment.Created) : Fragment.Initializing;
            MoveToState(f, next);
        }

        void MoveToState(Fragment f, int newState)
        {
            if (!f.mAdded && newState > Fragment.Created)
                newState = Fragment.Created;

            if (f.mState < newState)
            {
                if (f.mState == Fragment.Initializing)
                {
                    f.mFragmentManager = this;
                    f.PerformAttach(mHost);
                    f.OnCreate(f.mSavedState);
                    f.mState = Fragment.Created;
                }
                if (f.mState == Fragment.Created && newState > Fragment.Created)
                {
                    ViewGroup container = null;
                    if (f.mContainerId != 0)
                    {
                        container = mHost.FindViewById(f.mContainerId) as ViewGroup;
                        if (container == null)
                            throw new Java.Lang.IllegalArgumentException("No view found for id 0x" + f.mContainerId.ToString("x")
                                + " (" + (ResourceTable.NameOf(f.mContainerId) ?? "unknown") + ") for fragment " + f);
                    }
                    f.mContainer = container;
                    f.mView = f.OnCreateView(f.OnGetLayoutInflater(f.mSavedState), container, f.mSavedState);
                    if (f.mView != null)
                    {
                        container?.AddView(f.mView);
                        f.OnViewCreated(f.mView, f.mSavedState);
                    }
                    f.OnActivityCreated(f.mSavedState);
                    f.mState = Fragment.ActivityCreated;
                }
                if (f.mState == Fragment.ActivityCreated && newState > Fragment.ActivityCreated)
                {
                    f.OnStart();
                    f.mState = Fragment.Started;
                }
                if (f.mState == Fragment.Started && newState > Fragment.Started)
                {
                    f.OnResume();
                    f.mSavedState = null;
                    f.mState = Fragment.Resumed;
                }
            }
            else if (f.mState > newState)
            {
                if (f.mState == Fragment.Resumed && newState < Fragment.Resumed)
                {
                    f.OnPause();
                    f.mState = Fragment.Started;
                }
                if (f.mState == Fragment.Started && newState < Fragment.Started)
                {
                    f.OnStop();
                    f.mState = Fragment.ActivityCreated;
                }
                if (f.mState == Fragment.ActivityCreated && newState < Fragment.ActivityCreated)
                {
                    f.OnDestroyView();
                    if (f.mView != null && f.mContainer != null)
                        f.mContainer.RemoveView(f.mView);
                    f.mView = null;
                    f.mContainer = null;
                    f.mState = Fragment.Created;
                }
                if (f.mState == Fragment.Created && newState < Fragment.Created)
                {
                    f.OnDestroy();
                    f.OnDetach();
                    f.mState = Fragment.Initializing;
                    // gone from the manager
                    mActive.Remove(f);
                    f.mFragmentManager = null;
                    f.mHost = null;
                    f.mAdded = false;
                    f.mRemoving = false;
                    f.mBackStackNesting = 0;
                }
            }
        }

        /// <summary>Moves the manager (and so its fragments) to a state of the activity.</summary>
        internal void MoveToState(int newState, bool always)
        {
            if (!always && newState == mCurState)
                return;
            mCurState = newState;
            foreach (var f in mAdded.ToList())
                MoveFragmentToExpectedState(f);
            foreach (var f in mActive.ToList())
                if (f.mRemoving && !mAdded.Contains(f))
                    MoveFragmentToExpectedState(f);
            InvalidateMenuIfNeeded();
        }

        internal void InvalidateMenuIfNeeded()
        {
            if (mNeedMenuInvalidate && mCurState == Fragment.Resumed)
            {
                mNeedMenuInvalidate = false;
                mHost.SupportInvalidateOptionsMenu();
            }
        }

        // ---- dispatch from the activity ----
        void DispatchStateChange(int state)
        {
            mExecutingActions = true;
            try
            {
                MoveToState(state, false);
            }
            finally
            {
                mExecutingActions = false;
            }
            ExecPendingActions();
        }

        internal void DispatchCreate() { NoteStateNotSaved(); DispatchStateChange(Fragment.Created); }
        internal void DispatchActivityCreated() { NoteStateNotSaved(); DispatchStateChange(Fragment.ActivityCreated); }
        internal void DispatchStart() { NoteStateNotSaved(); DispatchStateChange(Fragment.Started); }
        internal void DispatchResume() { NoteStateNotSaved(); DispatchStateChange(Fragment.Resumed); }
        internal void DispatchPause() => DispatchStateChange(Fragment.Started);

        internal void DispatchStop()
        {
            mStopped = true;
            DispatchStateChange(Fragment.ActivityCreated);
        }

        internal void DispatchDestroy()
        {
            mDestroyed = true;
            DispatchStateChange(Fragment.Initializing);
            lock (mPendingActions)
                mPendingActions.Clear();
        }

        internal void NoteStateNotSaved()
        {
            mStateSaved = false;
            mStopped = false;
        }

        /// <summary>
        /// This stub only sets a flag here; Android's FragmentManager also saves the state of each
        /// active fragment and of the back stack so they can be rebuilt later. Nothing is kept in
        /// this stub, so after the activity is re-created, its fragments and back-stack entries are
        /// not restored.
        /// </summary>
        internal void SaveAllState() => mStateSaved = true;

        internal void DispatchConfigurationChanged(Configuration newConfig)
        {
            foreach (var f in mAdded.ToList())
                f.OnConfigurationChanged(newConfig);
        }

        /// <summary>The added fragments' menu items follow the activity's; a fragment that no longer adds any hears OnDestroyOptionsMenu.</summary>
        internal bool DispatchCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            if (mCurState < Fragment.Created)
                return false;
            bool show = false;
            var created = new List<Fragment>();
            foreach (var f in mAdded.ToList())
            {
                if (f.PerformCreateOptionsMenu(menu, inflater))
                {
                    show = true;
                    created.Add(f);
                }
            }
            if (mCreatedMenus != null)
                foreach (var f in mCreatedMenus)
                    if (!created.Contains(f))
                        f.OnDestroyOptionsMenu();
            mCreatedMenus = created;
            return show;
        }

        internal bool DispatchPrepareOptionsMenu(IMenu menu)
        {
            if (mCurState < Fragment.Created)
                return false;
            bool show = false;
            foreach (var f in mAdded.ToList())
                show |= f.PerformPrepareOptionsMenu(menu);
            return show;
        }

        internal bool DispatchOptionsItemSelected(IMenuItem item)
        {
            if (mCurState < Fragment.Created)
                return false;
            foreach (var f in mAdded.ToList())
                if (f.PerformOptionsItemSelected(item))
                    return true;
            return false;
        }

        public override string ToString() => "FragmentManager{" + GetHashCode().ToString("x") + " in " + mHost?.GetType().Name + "}";
    }

    [Register("android/support/v4/app/FragmentTransaction", DoNotGenerateAcw = true)]
    public abstract class FragmentTransaction : Java.Lang.Object
    {
        internal FragmentTransaction() { }

        /// <summary>
        /// Only Add, Replace, Remove, AddToBackStack and the four commits are offered in this stub.
        /// Android's FragmentTransaction also has Hide, Show, Detach, Attach and custom animations.
        /// </summary>
        public abstract FragmentTransaction Add(Fragment fragment, string tag);
        public abstract FragmentTransaction Add(int containerViewId, Fragment fragment);
        public abstract FragmentTransaction Add(int containerViewId, Fragment fragment, string tag);
        public abstract FragmentTransaction Replace(int containerViewId, Fragment fragment);
        public abstract FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag);
        public abstract FragmentTransaction Remove(Fragment fragment);
        public abstract FragmentTransaction AddToBackStack(string name);
        /// <summary>Runs on the main looper; returns the back-stack entry id (or -1).</summary>
        public abstract int Commit();
        public abstract int CommitAllowingStateLoss();
        public abstract void CommitNow();
        public abstract void CommitNowAllowingStateLoss();
    }

    /// <summary>One transaction: its operations, and (when added to the back stack) the entry that undoes it.</summary>
    internal sealed class BackStackRecord : FragmentTransaction, FragmentManager.IBackStackEntry
    {
        enum Cmd { Add, Replace, Remove }

        sealed class Op
        {
            public Cmd Command;
            public readonly Fragment Fragment;
            public Op(Cmd c, Fragment f) { Command = c; Fragment = f; }
        }

        readonly FragmentManagerImpl mManager;
        readonly List<Op> mOps = new List<Op>();
        internal bool mAddToBackStack;
        bool mAllowAddToBackStack = true;
        bool mCommitted;
        string mName;
        int mIndex = -1;

        internal BackStackRecord(FragmentManagerImpl manager) { mManager = manager; }

        public int Id => mIndex;
        public string Name => mName;

        void DoAddOp(int containerViewId, Fragment fragment, string tag, Cmd cmd)
        {
            if (fragment == null)
                throw new Java.Lang.NullPointerException("fragment");
            fragment.mFragmentManager = mManager;
            if (tag != null)
            {
                if (fragment.mTag != null && tag != fragment.mTag)
                    throw new Java.Lang.IllegalStateException("Can't change tag of fragment " + fragment + ": was " + fragment.mTag + " now " + tag);
                fragment.mTag = tag;
            }
            if (containerViewId != 0)
            {
                if (containerViewId == View.NoId)
                    throw new Java.Lang.IllegalArgumentException("Can't add fragment " + fragment + " with tag " + tag + " to container view with no id");
                if (fragment.mFragmentId != 0 && fragment.mFragmentId != containerViewId)
                    throw new Java.Lang.IllegalStateException("Can't change container ID of fragment " + fragment + ": was " + fragment.mFragmentId + " now " + containerViewId);
                fragment.mContainerId = fragment.mFragmentId = containerViewId;
            }
            mOps.Add(new Op(cmd, fragment));
        }

        public override FragmentTransaction Add(Fragment fragment, string tag) { DoAddOp(0, fragment, tag, Cmd.Add); return this; }
        public override FragmentTransaction Add(int containerViewId, Fragment fragment) { DoAddOp(containerViewId, fragment, null, Cmd.Add); return this; }
        public override FragmentTransaction Add(int containerViewId, Fragment fragment, string tag) { DoAddOp(containerViewId, fragment, tag, Cmd.Add); return this; }
        public override FragmentTransaction Replace(int containerViewId, Fragment fragment) => Replace(containerViewId, fragment, null);

        public override FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag)
        {
            if (containerViewId == 0)
                throw new Java.Lang.IllegalArgumentException("Must use non-zero containerViewId");
            DoAddOp(containerViewId, fragment, tag, Cmd.Replace);
            return this;
        }

        public override FragmentTransaction Remove(Fragment fragment) { mOps.Add(new Op(Cmd.Remove, fragment)); return this; }

        public override FragmentTransaction AddToBackStack(string name)
        {
            if (!mAllowAddToBackStack)
                throw new Java.Lang.IllegalStateException("This FragmentTransaction is not allowed to be added to the back stack.");
            mAddToBackStack = true;
            mName = name;
            return this;
        }

        public override int Commit() => CommitInternal(false);
        public override int CommitAllowingStateLoss() => CommitInternal(true);
        public override void CommitNow() => CommitNowInternal(false);
        public override void CommitNowAllowingStateLoss() => CommitNowInternal(true);

        void MarkCommitted()
        {
            if (mCommitted)
                throw new Java.Lang.IllegalStateException("commit already called");
            mCommitted = true;
        }

        int CommitInternal(bool allowStateLoss)
        {
            MarkCommitted();
            mIndex = mAddToBackStack ? mManager.AllocBackStackIndex() : -1;
            mManager.EnqueueAction(() => mManager.RunRecord(this), allowStateLoss);
            return mIndex;
        }

        void CommitNowInternal(bool allowStateLoss)
        {
            if (mAddToBackStack)
                throw new Java.Lang.IllegalStateException("This transaction is already being added to the back stack");
            mAllowAddToBackStack = false;
            MarkCommitted();
            mManager.ExecSingleAction(this, allowStateLoss);
        }

        internal void BumpBackStackNesting(int amount)
        {
            if (!mAddToBackStack)
                return;
            foreach (var op in mOps)
                op.Fragment.mBackStackNesting += amount;
        }

        /// <summary>Turns each Replace into Remove operations for the fragments now in that container, then an Add.</summary>
        void ExpandOps()
        {
            var added = mManager.Fragments.ToList();
            for (int i = 0; i < mOps.Count; i++)
            {
                var op = mOps[i];
                if (op.Command == Cmd.Add)
                {
                    added.Add(op.Fragment);
                }
                else if (op.Command == Cmd.Remove)
                {
                    added.Remove(op.Fragment);
                }
                else
                {
                    var f = op.Fragment;
                    bool alreadyAdded = false;
                    for (int j = added.Count - 1; j >= 0; j--)
                    {
                        var old = added[j];
                        if (old.mContainerId != f.mContainerId)
                            continue;
                        if (old == f)
                        {
                            alreadyAdded = true;
                            continue;
                        }
                        mOps.Insert(i, new Op(Cmd.Remove, old));
                        added.RemoveAt(j);
                        i++;
                        if (mAddToBackStack)
                            old.mBackStackNesting += 1;     // this entry keeps it too
                    }
                    if (alreadyAdded)
                    {
                        mOps.RemoveAt(i);
                        i--;
                    }
                    else
                    {
                        op.Command = Cmd.Add;
                        added.Add(f);
                    }
                }
            }
        }

        internal void ExecuteOps()
        {
            ExpandOps();
            foreach (var op in mOps)
            {
                if (op.Command == Cmd.Add)
                {
                    mManager.AddFragment(op.Fragment);
                }
                else
                {
                    // a removed fragment goes down at once; added ones come up together at the end
                    mManager.RemoveFragment(op.Fragment);
                    mManager.MoveFragmentToExpectedState(op.Fragment);
                }
            }
            mManager.MoveToState(mManager.mCurState, true);
        }

        internal void ExecutePopOps()
        {
            for (int i = mOps.Count - 1; i >= 0; i--)
            {
                var op = mOps[i];
                if (op.Command == Cmd.Add)
                {
                    mManager.RemoveFragment(op.Fragment);
                    mManager.MoveFragmentToExpectedState(op.Fragment);
                }
                else
                {
                    mManager.AddFragment(op.Fragment);
                }
            }
            mManager.MoveToState(mManager.mCurState, true);
        }

        public override string ToString()
            => "BackStackEntry{" + GetHashCode().ToString("x") + (mIndex >= 0 ? " #" + mIndex : "") + (mName != null ? " " + mName : "") + "}";
    }
}
