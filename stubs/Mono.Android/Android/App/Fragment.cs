// Stand-in for Android's framework fragments (Mono.Android): Android.App.Fragment, DialogFragment, FragmentManager and
// FragmentTransaction. The app uses the support library's fragments for its screens; only a DialogFragment uses these.
// Fragments follow their activity's state: attach, create, create view (into the container), activity-created,
// start, resume; pause, stop, destroy view, destroy, detach.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    [Register("android/app/Fragment", DoNotGenerateAcw = true)]
    public class Fragment : Java.Lang.Object, IComponentCallbacks2
    {
        internal ActivityState State = ActivityState.Initialized;
        internal FragmentManager Manager;
        internal int ContainerId;

        public Fragment() { }
        protected Fragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Activity Activity => Manager?.Activity;
        public Context Context => Activity;
        /// <summary>
        /// Falls back to the application's resources when the fragment has no activity, unlike
        /// Android, whose Fragment.Resources throws IllegalStateException when the fragment is not
        /// attached.
        /// </summary>
        public Resources Resources => (Activity ?? (Context)ActivityThread.Application).Resources;
        public FragmentManager FragmentManager => Manager;
        public Bundle Arguments { get; set; }
        public string Tag { get; internal set; }
        public int Id => ContainerId;
        public View View { get; private set; }
        public bool IsAdded => Manager != null && State != ActivityState.Destroyed;
        public bool IsVisible => IsAdded && View != null && State >= ActivityState.Started && State <= ActivityState.Resumed;
        public bool IsResumed => State == ActivityState.Resumed;
        public bool IsDetached => Manager == null;
        public bool IsRemoving { get; internal set; }
        public bool HasOptionsMenu { get; set; }
        public bool RetainInstance { get; set; }
        public bool UserVisibleHint { get; set; } = true;
        public LayoutInflater LayoutInflater => LayoutInflater.From(Activity);
        public void SetHasOptionsMenu(bool hasMenu) => HasOptionsMenu = hasMenu;

        public string GetString(int resId) => Resources.GetString(resId);
        public string GetString(int resId, params Java.Lang.Object[] args) => Resources.GetString(resId, args);
        public void StartActivity(Intent intent) => Activity.StartActivity(intent);
        public void StartActivityForResult(Intent intent, int requestCode) => Activity.StartActivityForResult(intent, requestCode);

        public virtual void OnAttach(Context context) { OnAttach(context as Activity); }
        [Obsolete] public virtual void OnAttach(Activity activity) { }
        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnViewCreated(View view, Bundle savedInstanceState) { }
        public virtual void OnActivityCreated(Bundle savedInstanceState) { }
        public virtual void OnStart() { }
        public virtual void OnResume() { }
        public virtual void OnPause() { }
        public virtual void OnStop() { }
        public virtual void OnDestroyView() { }
        public virtual void OnDestroy() { }
        public virtual void OnDetach() { }
        public virtual void OnConfigurationChanged(Configuration newConfig) { }
        public virtual void OnLowMemory() { }
        public virtual void OnTrimMemory([GeneratedEnum] TrimMemory level) { }
        public virtual void OnSaveInstanceState(Bundle outState) { }
        public virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data) { }
        public virtual void OnHiddenChanged(bool hidden) { }

        /// <summary>Moves the fragment up to the given state (creating and starting as Android does).</summary>
        internal void MoveTo(ActivityState target)
        {
            if (target == ActivityState.Destroyed) { Destroy(); return; }
            if (State == ActivityState.Initialized)
            {
                // Every lifecycle callback here gets a null saved state, and OnSaveInstanceState
                // is never called, so nothing is restored, unlike Android, which passes the saved
                // bundle when a fragment is recreated.
                OnAttach(Activity);
                OnCreate(null);
                State = ActivityState.Created;
                CreateView();
                OnActivityCreated(null);
            }
            if (target >= ActivityState.Started && target <= ActivityState.Resumed && (State == ActivityState.Created || State == ActivityState.Stopped))
            {
                OnStart();
                State = ActivityState.Started;
            }
            if (target == ActivityState.Resumed && (State == ActivityState.Started || State == ActivityState.Paused))
            {
                OnResume();
                State = ActivityState.Resumed;
            }
            if ((target == ActivityState.Paused || target == ActivityState.Stopped) && State == ActivityState.Resumed)
            {
                OnPause();
                State = ActivityState.Paused;
            }
            if (target == ActivityState.Stopped && (State == ActivityState.Paused || State == ActivityState.Started))
            {
                OnStop();
                State = ActivityState.Stopped;
            }
        }

        protected virtual void CreateView()
        {
            var container = ContainerId == 0 ? null : Activity?.FindViewById(ContainerId) as ViewGroup;
            View = OnCreateView(LayoutInflater, container, null);
            if (View != null)
            {
                container?.AddView(View);
                OnViewCreated(View, null);
            }
        }

        internal void Destroy()
        {
            if (State == ActivityState.Destroyed) return;
            if (State == ActivityState.Resumed) MoveTo(ActivityState.Paused);
            if (State == ActivityState.Paused || State == ActivityState.Started) MoveTo(ActivityState.Stopped);
            if (View != null)
            {
                OnDestroyView();
                (View.Parent as ViewGroup)?.RemoveView(View);
                View = null;
            }
            if (State != ActivityState.Initialized)
            {
                OnDestroy();
                OnDetach();
            }
            State = ActivityState.Destroyed;
        }
    }

    [Register("android/app/DialogFragment", DoNotGenerateAcw = true)]
    public class DialogFragment : Fragment, IDialogInterfaceOnCancelListener, IDialogInterfaceOnDismissListener
    {
        public DialogFragment() { }
        protected DialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Dialog Dialog { get; private set; }
        public bool Cancelable { get; set; } = true;
        public bool ShowsDialog { get; set; } = true;

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity, Theme);
        public int Theme { get; private set; }
        /// <summary>
        /// The style argument is ignored and only the theme is kept, unlike Android, where the
        /// style (for example no title or no frame) shapes the dialog and can choose a theme when
        /// the theme is 0.
        /// </summary>
        public void SetStyle(int style, int theme) => Theme = theme;

        public virtual void Show(FragmentManager manager, string tag)
        {
            manager.BeginTransaction().Add(this, tag).Commit();
        }

        public virtual int Show(FragmentTransaction transaction, string tag) => transaction.Add(this, tag).Commit();

        public virtual void Dismiss() => Manager?.BeginTransaction().Remove(this).Commit();
        public virtual void DismissAllowingStateLoss() => Dismiss();

        /// <summary>
        /// Always builds a dialog because ShowsDialog is never read, unlike Android, where setting
        /// ShowsDialog to false makes a DialogFragment put its view into the layout like a plain
        /// fragment.
        /// </summary>
        protected override void CreateView()
        {
            Dialog = OnCreateDialog(null);
            var v = OnCreateView(LayoutInflater, null, null);
            if (v != null)
            {
                Dialog.SetContentView(v);
                OnViewCreated(v, null);
            }
            Dialog.SetCancelable(Cancelable);
            Dialog.SetOnCancelListener(this);
            Dialog.SetOnDismissListener(this);
        }

        public override void OnStart()
        {
            base.OnStart();
            Dialog?.Show();
        }

        public override void OnStop()
        {
            base.OnStop();
            Dialog?.Hide();
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            var d = Dialog;
            Dialog = null;
            if (d != null && d.IsShowing) { d.SetOnDismissListener(null); d.Dismiss(); }
        }

        public virtual void OnCancel(IDialogInterface dialog) { }
        public virtual void OnDismiss(IDialogInterface dialog)
        {
            if (Manager != null && State != ActivityState.Destroyed)
                Manager.BeginTransaction().Remove(this).Commit();
        }
    }

    [Register("android/app/FragmentManager", DoNotGenerateAcw = true)]
    public class FragmentManager : Java.Lang.Object
    {
        readonly List<Fragment> mAdded = new List<Fragment>();
        readonly List<(string name, List<(char op, Fragment f, int container, string tag)> ops)> mBackStack = new List<(string, List<(char, Fragment, int, string)>)>();

        internal FragmentManager(Activity activity) { Activity = activity; }

        public Activity Activity { get; }
        public IList<Fragment> Fragments => mAdded.ToList();
        public int BackStackEntryCount => mBackStack.Count;
        public string GetBackStackEntryName(int index) => mBackStack[index].name;

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);
        public Fragment FindFragmentByTag(string tag) => mAdded.LastOrDefault(f => f.Tag == tag);
        public Fragment FindFragmentById(int id) => mAdded.LastOrDefault(f => f.ContainerId == id);
        /// <summary>
        /// Always returns false and runs nothing, unlike Android, which runs the posted commits at
        /// once and returns whether any ran.
        /// </summary>
        public bool ExecutePendingTransactions() => false;

        ActivityState Target => Activity.LifecycleState switch
        {
            ActivityState.Initialized => ActivityState.Created,
            _ => Activity.LifecycleState,
        };

        internal void Apply(List<(char op, Fragment f, int container, string tag)> ops, string backStackName, bool addToBackStack)
        {
            foreach (var (op, f, container, tag) in ops)
            {
                switch (op)
                {
                    case 'a': Add(f, container, tag); break;
                    case 'r':
                        foreach (var old in mAdded.Where(x => x.ContainerId == container && x != f).ToList())
                            Remove(old);
                        Add(f, container, tag);
                        break;
                    case 'd': Remove(f); break;
                }
            }
            if (addToBackStack)
                mBackStack.Add((backStackName, ops));
        }

        void Add(Fragment f, int container, string tag)
        {
            f.Manager = this;
            f.ContainerId = container;
            if (tag != null) f.Tag = tag;
            f.State = ActivityState.Initialized;
            mAdded.Add(f);
            Activity.OnAttachFragment(f);
            f.MoveTo(Target);
        }

        void Remove(Fragment f)
        {
            if (!mAdded.Remove(f)) return;
            f.IsRemoving = true;
            f.Destroy();
            f.Manager = null;
        }

        public void PopBackStack() => ActivityThread.Post(() => PopBackStackImmediate());

        public bool PopBackStackImmediate()
        {
            if (mBackStack.Count == 0) return false;
            var (name, ops) = mBackStack[mBackStack.Count - 1];
            mBackStack.RemoveAt(mBackStack.Count - 1);
            for (int i = ops.Count - 1; i >= 0; i--)
            {
                var (op, f, container, tag) = ops[i];
                if (op == 'a' || op == 'r') Remove(f);
                if (op == 'd') Add(f, container, tag);
            }
            return true;
        }

        internal void DispatchCreate() { foreach (var f in mAdded.ToList()) f.MoveTo(ActivityState.Created); }
        internal void DispatchStart() { foreach (var f in mAdded.ToList()) f.MoveTo(ActivityState.Started); }
        internal void DispatchResume() { foreach (var f in mAdded.ToList()) f.MoveTo(ActivityState.Resumed); }
        internal void DispatchPause() { foreach (var f in mAdded.ToList()) f.MoveTo(ActivityState.Paused); }
        internal void DispatchStop() { foreach (var f in mAdded.ToList()) f.MoveTo(ActivityState.Stopped); }
        internal void DispatchDestroy() { foreach (var f in mAdded.ToList()) f.Destroy(); mAdded.Clear(); }
        internal void DispatchConfigurationChanged(Configuration c) { foreach (var f in mAdded.ToList()) f.OnConfigurationChanged(c); }
    }

    [Register("android/app/FragmentTransaction", DoNotGenerateAcw = true)]
    public class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager mManager;
        readonly List<(char op, Fragment f, int container, string tag)> mOps = new List<(char, Fragment, int, string)>();
        bool mAddToBackStack;
        string mName;
        bool mCommitted;

        internal FragmentTransaction(FragmentManager manager) { mManager = manager; }

        public FragmentTransaction Add(Fragment fragment, string tag) { mOps.Add(('a', fragment, 0, tag)); return this; }
        public FragmentTransaction Add(int containerViewId, Fragment fragment) { mOps.Add(('a', fragment, containerViewId, null)); return this; }
        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag) { mOps.Add(('a', fragment, containerViewId, tag)); return this; }
        public FragmentTransaction Replace(int containerViewId, Fragment fragment) { mOps.Add(('r', fragment, containerViewId, null)); return this; }
        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag) { mOps.Add(('r', fragment, containerViewId, tag)); return this; }
        public FragmentTransaction Remove(Fragment fragment) { mOps.Add(('d', fragment, fragment.ContainerId, fragment.Tag)); return this; }
        public FragmentTransaction AddToBackStack(string name) { mAddToBackStack = true; mName = name; return this; }
        /// <summary>
        /// Transitions and custom animations are ignored in this stub, while Android plays them
        /// when the transaction runs.
        /// </summary>
        public FragmentTransaction SetTransition(int transit) => this;
        public FragmentTransaction SetCustomAnimations(int enter, int exit) => this;

        public int Commit()
        {
            if (mCommitted) throw new Java.Lang.IllegalStateException("commit already called");
            mCommitted = true;
            ActivityThread.Post(() => mManager.Apply(mOps, mName, mAddToBackStack));
            return mAddToBackStack ? mManager.BackStackEntryCount : -1;
        }

        public int CommitAllowingStateLoss() => Commit();

        /// <summary>
        /// An earlier AddToBackStack call is not rejected here, unlike Android, whose CommitNow
        /// throws IllegalStateException for a transaction that was added to the back stack.
        /// </summary>
        public void CommitNow()
        {
            mCommitted = true;
            mManager.Apply(mOps, mName, mAddToBackStack);
        }
    }
}
