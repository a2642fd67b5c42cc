// Stand-in for Android's support-library FragmentStatePagerAdapter (Mono.Android / Xamarin.Android.Support.Fragment):
// a PagerAdapter whose pages are fragments (GetItem). The pages the ViewPager keeps are added to the pager (its id is
// the container) in one transaction per update and removed when the pager lets them go, as Android's adapter does.
using System;
using System.Collections.Generic;
using Android.Runtime;
using Android.Views;
using Android.Support.V4.View;

namespace Android.Support.V4.App
{
    using View = Android.Views.View;

    [Register("android/support/v4/app/FragmentStatePagerAdapter", DoNotGenerateAcw = true)]
    public abstract class FragmentStatePagerAdapter : PagerAdapter
    {
        readonly FragmentManager mFragmentManager;
        readonly List<Fragment> mFragments = new List<Fragment>();
        FragmentTransaction mCurTransaction;
        Fragment mCurrentPrimaryItem;

        protected FragmentStatePagerAdapter(FragmentManager fm) { mFragmentManager = fm; }
        protected FragmentStatePagerAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public abstract Fragment GetItem(int position);

        public override void StartUpdate(ViewGroup container)
        {
            if (container.Id == View.NoId || container.Id == 0)
                throw new Java.Lang.IllegalStateException("ViewPager with adapter " + this + " requires a view id");
        }

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            if (mFragments.Count > position && mFragments[position] != null)
                return mFragments[position];
            mCurTransaction ??= mFragmentManager.BeginTransaction();
            var fragment = GetItem(position);
            while (mFragments.Count <= position)
                mFragments.Add(null);
            fragment.SetMenuVisibility(false);
            fragment.UserVisibleHint = false;
            mFragments[position] = fragment;
            mCurTransaction.Add(container.Id, fragment);
            return fragment;
        }

        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            var fragment = (Fragment)@object;
            mCurTransaction ??= mFragmentManager.BeginTransaction();
            // Android's FragmentStatePagerAdapter saves the removed fragment's instance state at
            // this point and hands it back when the page is instantiated again; it also saves and
            // restores that state through SaveState and RestoreState. This stub keeps no state, so
            // a re-created page starts fresh.
            if (position < mFragments.Count)
                mFragments[position] = null;
            mCurTransaction.Remove(fragment);
        }

        public override void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            var fragment = @object as Fragment;
            if (fragment == mCurrentPrimaryItem)
                return;
            if (mCurrentPrimaryItem != null)
            {
                mCurrentPrimaryItem.SetMenuVisibility(false);
                mCurrentPrimaryItem.UserVisibleHint = false;
            }
            if (fragment != null)
            {
                fragment.SetMenuVisibility(true);
                fragment.UserVisibleHint = true;
            }
            mCurrentPrimaryItem = fragment;
        }

        public override void FinishUpdate(ViewGroup container)
        {
            if (mCurTransaction != null)
            {
                var t = mCurTransaction;
                mCurTransaction = null;
                t.CommitNowAllowingStateLoss();
            }
        }

        public override bool IsViewFromObject(View view, Java.Lang.Object @object) => ((Fragment)@object).View == view;
    }
}
