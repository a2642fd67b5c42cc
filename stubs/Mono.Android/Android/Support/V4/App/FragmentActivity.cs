// Stand-in for Android's support-library FragmentActivity (Mono.Android / Xamarin.Android.Support.Fragment): an
// Activity that hosts support fragments. It forwards its lifecycle to the fragments of its SupportFragmentManager in
// Android's order (created with the activity, views and start in OnStart, resume after the activity's own OnResume,
// pause/stop/destroy inside its own), pops the fragment back stack on Back, routes the result of an activity a fragment
// started back to that fragment, and adds the fragments' items to the options menu.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.Support.V4.App
{
    using View = Android.Views.View;

    [Register("android/support/v4/app/FragmentActivity", DoNotGenerateAcw = true)]
    public class FragmentActivity : Android.App.Activity
    {
        FragmentManagerImpl mFragments;
        bool mCreated;
        // requests made by fragments: index -> fragment (Android puts the index in the request code's upper 16 bits)
        readonly Dictionary<int, Fragment> mPendingFragmentRequests = new Dictionary<int, Fragment>();
        int mNextRequestIndex;

        public FragmentActivity() { }
        protected FragmentActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        internal FragmentManagerImpl Fragments => mFragments ??= new FragmentManagerImpl(this);

        public virtual FragmentManager SupportFragmentManager => Fragments;

        /// <summary>Called when a fragment is attached to this activity (before its OnCreate).</summary>
        public virtual void OnAttachFragment(Fragment fragment) { }

        // ---- lifecycle ----
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Fragments.DispatchCreate();
        }

        protected override void OnStart()
        {
            base.OnStart();
            if (!mCreated)
            {
                mCreated = true;
                Fragments.DispatchActivityCreated();
            }
            Fragments.NoteStateNotSaved();
            Fragments.ExecPendingActions();
            Fragments.DispatchStart();
        }

        protected override void OnResume()
        {
            base.OnResume();
            Fragments.NoteStateNotSaved();
            Fragments.ExecPendingActions();
        }

        protected override void OnPostResume()
        {
            base.OnPostResume();
            OnResumeFragments();
            Fragments.ExecPendingActions();
        }

        /// <summary>Resumes the fragments (Android calls it from OnPostResume, after the activity's own OnResume).</summary>
        protected virtual void OnResumeFragments() => Fragments.DispatchResume();

        protected override void OnPause()
        {
            base.OnPause();
            Fragments.DispatchPause();
        }

        protected override void OnStop()
        {
            base.OnStop();
            Fragments.DispatchStop();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            Fragments.DispatchDestroy();
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            Fragments.SaveAllState();
        }

        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            Fragments.DispatchConfigurationChanged(newConfig);
        }

        // ---- back ----
        public override void OnBackPressed()
        {
            var fm = Fragments;
            bool isStateSaved = fm.IsStateSaved;
            if (isStateSaved)
                return;
            if (!fm.PopBackStackImmediate())
                base.OnBackPressed();
        }

        // ---- options menu: the fragments' items follow the activity's ----
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            bool show = base.OnCreateOptionsMenu(menu);
            show |= Fragments.DispatchCreateOptionsMenu(menu, MenuInflater);
            return show;
        }

        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            bool show = base.OnPrepareOptionsMenu(menu);
            show |= Fragments.DispatchPrepareOptionsMenu(menu);
            return show;
        }

        public override bool OnMenuItemSelected(int featureId, IMenuItem item)
        {
            if (base.OnMenuItemSelected(featureId, item))
                return true;
            return featureId == 0 && Fragments.DispatchOptionsItemSelected(item);
        }

        /// <summary>Rebuilds the options menu (Android's supportInvalidateOptionsMenu).</summary>
        public virtual void SupportInvalidateOptionsMenu() => InvalidateOptionsMenu();

        // ---- results of requests made by fragments ----
        int AllocRequestIndex(Fragment fragment)
        {
            foreach (var kv in mPendingFragmentRequests)
                if (kv.Value == fragment)
                    return kv.Key;
            var index = ++mNextRequestIndex;
            mPendingFragmentRequests[index] = fragment;
            return index;
        }

        /// <summary>Starts an activity for a fragment; the request code carries the fragment's index in its upper 16 bits
        /// (as Android does), so the result goes to that fragment's OnActivityResult.</summary>
        public void StartActivityFromFragment(Fragment fragment, Intent intent, int requestCode)
        {
            if (requestCode == -1)
            {
                StartActivity(intent);
                return;
            }
            CheckForValidRequestCode(requestCode);
            var index = AllocRequestIndex(fragment);
            base.StartActivityForResult(intent, (index << 16) + (requestCode & 0xffff));
        }

        static void CheckForValidRequestCode(int requestCode)
        {
            if ((requestCode & 0xffff0000) != 0)
                throw new Java.Lang.IllegalArgumentException("Can only use lower 16 bits for requestCode");
        }

        /// <summary>The app's own request codes must fit in 16 bits (the upper ones name a fragment).</summary>
        public override void StartActivityForResult(Intent intent, int requestCode)
        {
            if (requestCode != -1)
                CheckForValidRequestCode(requestCode);
            base.StartActivityForResult(intent, requestCode);
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Android.App.Result resultCode, Intent data)
        {
            Fragments.NoteStateNotSaved();
            int index = requestCode >> 16;
            if (index != 0)
            {
                if (mPendingFragmentRequests.TryGetValue(index, out var fragment))
                {
                    mPendingFragmentRequests.Remove(index);
                    fragment.OnActivityResult(requestCode & 0xffff, (int)resultCode, data);
                }
                return;
            }
            base.OnActivityResult(requestCode, resultCode, data);
        }

        /// <summary>Android's check that a permission request code fits in 16 bits.</summary>
        public void ValidateRequestPermissionsRequestCode(int requestCode)
        {
            if ((requestCode & 0xffff0000) != 0)
                throw new Java.Lang.IllegalArgumentException("Can only use lower 16 bits for requestCode");
        }

    }
}
