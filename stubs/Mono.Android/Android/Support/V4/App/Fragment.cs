// Stand-in for Android's support-library Fragment (Mono.Android / Xamarin.Android.Support.Fragment): a piece of a
// screen hosted by a FragmentActivity. Its FragmentManager moves it through Android's lifecycle in order
// (OnAttach, OnCreate, OnCreateView, OnViewCreated, OnActivityCreated, OnStart, OnResume and back down through
// OnPause, OnStop, OnDestroyView, OnDestroy, OnDetach), following its host activity and the transactions that add,
// replace or remove it.
using System;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.Support.V4.App
{
    using View = Android.Views.View;

    [Register("android/support/v4/app/Fragment", DoNotGenerateAcw = true)]
    public class Fragment : Java.Lang.Object
    {
        // Lifecycle states, as Android's FragmentManager numbers them.
        internal const int Initializing = 0;
        internal const int Created = 1;
        internal const int ActivityCreated = 2;
        /// <summary>
        /// Android's support FragmentManager also has a Stopped state at 3, so its Started and
        /// Resumed are 4 and 5; this stub has no Stopped state.
        /// </summary>
        internal const int Started = 3;
        internal const int Resumed = 4;

        internal int mState = Initializing;
        internal FragmentManagerImpl mFragmentManager;     // the manager the fragment is added to
        internal FragmentActivity mHost;
        internal int mFragmentId;                          // the container id (or 0)
        internal int mContainerId;
        internal string mTag;
        internal bool mAdded;
        internal bool mRemoving;
        internal bool mHasMenu;
        internal bool mMenuVisible = true;
        internal bool mUserVisibleHint = true;
        internal int mBackStackNesting;
        internal ViewGroup mContainer;
        internal View mView;
        internal Bundle mSavedState;

        public Fragment() { }
        protected Fragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        // ---- identity and host ----
        public FragmentActivity Activity => mHost;
        public Context Context => mHost;
        public Resources Resources
            => (mHost ?? throw new Java.Lang.IllegalStateException("Fragment " + this + " not attached to a context.")).Resources;
        public FragmentManager FragmentManager => mFragmentManager;
        public int Id => mFragmentId;
        public string Tag => mTag;
        public View View => mView;

        public bool IsAdded => mHost != null && mAdded;
        public bool IsRemoving => mRemoving;
        public bool IsResumed => mState >= Resumed;
        /// <summary>
        /// Android also requires that the fragment is not hidden and that its view has a window
        /// token; this stub checks neither.
        /// </summary>
        public bool IsVisible => IsAdded && mView != null && mView.Visibility == ViewStates.Visible;
        public virtual bool UserVisibleHint { get => mUserVisibleHint; set => mUserVisibleHint = value; }
        internal bool IsInBackStack => mBackStackNesting > 0;

        /// <summary>
        /// This stub calls OnGetLayoutInflater on each read, unlike Android, which keeps the
        /// inflater made for the view; for a DialogFragment that shows a dialog, each read here
        /// makes a new dialog.
        /// </summary>
        public LayoutInflater LayoutInflater => OnGetLayoutInflater(mSavedState);

        public virtual LayoutInflater OnGetLayoutInflater(Bundle savedInstanceState)
        {
            if (mHost == null)
                throw new Java.Lang.IllegalStateException("onGetLayoutInflater() cannot be executed until the Fragment is attached to the FragmentManager.");
            return LayoutInflater.From(mHost);
        }

        // ---- strings ----
        public string GetString(int resId) => Resources.GetString(resId);

        // ---- options menu ----
        public bool HasOptionsMenu
        {
            get => mHasMenu;
            set
            {
                if (mHasMenu != value)
                {
                    mHasMenu = value;
                    // Android also skips the menu rebuild while the fragment is hidden; this stub
                    // has no hidden state.
                    if (IsAdded)
                        mHost.SupportInvalidateOptionsMenu();
                }
            }
        }

        public void SetMenuVisibility(bool menuVisible)
        {
            if (mMenuVisible != menuVisible)
            {
                mMenuVisible = menuVisible;
                if (mHasMenu && IsAdded)
                    mHost.SupportInvalidateOptionsMenu();
            }
        }

        public virtual void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater) { }
        public virtual void OnPrepareOptionsMenu(IMenu menu) { }
        public virtual void OnDestroyOptionsMenu() { }
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        // ---- activities: a result comes back to this fragment's OnActivityResult ----
        public void StartActivity(Intent intent)
        {
            if (mHost == null)
                throw new Java.Lang.IllegalStateException("Fragment " + this + " not attached to Activity");
            mHost.StartActivityFromFragment(this, intent, -1);
        }

        public void StartActivityForResult(Intent intent, int requestCode)
        {
            if (mHost == null)
                throw new Java.Lang.IllegalStateException("Fragment " + this + " not attached to Activity");
            mHost.StartActivityFromFragment(this, intent, requestCode);
        }

        public virtual void OnActivityResult(int requestCode, int resultCode, Intent data) { }

        // ---- lifecycle callbacks (overridden by the app) ----
        public virtual void OnAttach(Context context) { }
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

        // ---- driven by the FragmentManager ----
        internal void PerformAttach(FragmentActivity host)
        {
            mHost = host;
            OnAttach((Context)host);
            host.OnAttachFragment(this);
        }

        internal bool PerformCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            // Android also skips hidden fragments and passes the menu on to child fragments; this
            // stub has neither.
            if (!mHasMenu || !mMenuVisible)
                return false;
            OnCreateOptionsMenu(menu, inflater);
            return true;
        }

        internal bool PerformPrepareOptionsMenu(IMenu menu)
        {
            if (!mHasMenu || !mMenuVisible)
                return false;
            OnPrepareOptionsMenu(menu);
            return true;
        }

        internal bool PerformOptionsItemSelected(IMenuItem item)
        {
            return mHasMenu && mMenuVisible && OnOptionsItemSelected(item);
        }

        public override string ToString()
        {
            var s = GetType().Name + "{" + GetHashCode().ToString("x");
            if (mFragmentId != 0)
                s += " id=0x" + mFragmentId.ToString("x");
            if (mTag != null)
                s += " " + mTag;
            return s + "}";
        }

    }
}
