// Stand-in for Android's AppCompat ActionBarDrawerToggle (Mono.Android / Xamarin.Android.Support.v7.AppCompat): ties
// a DrawerLayout to the action bar's (or a Toolbar's) navigation button. While the drawer indicator is enabled the
// button shows the drawer indicator and toggles the start drawer (respecting its lock mode); otherwise it shows the
// up indicator and calls ToolbarNavigationClickListener. As the DrawerLayout's listener it follows the drawer's slide,
// and its content description says what the button will do ("open"/"close" strings given to the constructor).
using System;
using Android.App;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;
using Android.Support.V4.View;
using Android.Support.V4.Widget;

namespace Android.Support.V7.App
{
    using Toolbar = Android.Support.V7.Widget.Toolbar;
    using View = Android.Views.View;

    [Register("android/support/v7/app/ActionBarDrawerToggle", DoNotGenerateAcw = true)]
    public class ActionBarDrawerToggle : Java.Lang.Object, DrawerLayout.IDrawerListener
    {
        readonly Activity mActivity;
        readonly DrawerLayout mDrawerLayout;
        readonly Toolbar mToolbar;
        readonly int mOpenDrawerContentDescRes;
        readonly int mCloseDrawerContentDescRes;
        bool mDrawerIndicatorEnabled = true;
        bool mDrawerSlideAnimationEnabled = true;
        bool mHasCustomUpIndicator;
        int mHomeAsUpIndicatorRes;
        Drawable mHomeAsUpIndicator;
        /// <summary>
        /// Android keeps this progress in a DrawerArrowDrawable that animates the navigation icon;
        /// this stub only stores the number and draws nothing.
        /// </summary>
        float mPosition;

        public ActionBarDrawerToggle(Activity activity, DrawerLayout drawerLayout, int openDrawerContentDescRes, int closeDrawerContentDescRes)
            : this(activity, null, drawerLayout, openDrawerContentDescRes, closeDrawerContentDescRes) { }

        public ActionBarDrawerToggle(Activity activity, DrawerLayout drawerLayout, Toolbar toolbar, int openDrawerContentDescRes, int closeDrawerContentDescRes)
            : this(activity, toolbar, drawerLayout, openDrawerContentDescRes, closeDrawerContentDescRes) { }

        ActionBarDrawerToggle(Activity activity, Toolbar toolbar, DrawerLayout drawerLayout, int openDrawerContentDescRes, int closeDrawerContentDescRes)
        {
            mActivity = activity;
            mDrawerLayout = drawerLayout;
            mToolbar = toolbar;
            mOpenDrawerContentDescRes = openDrawerContentDescRes;
            mCloseDrawerContentDescRes = closeDrawerContentDescRes;
            if (toolbar != null)
                toolbar.SetNavigationOnClickListener(new NavigationListener(this));
        }

        protected ActionBarDrawerToggle(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        sealed class NavigationListener : Java.Lang.Object, View.IOnClickListener
        {
            readonly ActionBarDrawerToggle mToggle;
            public NavigationListener(ActionBarDrawerToggle toggle) { mToggle = toggle; }
            public void OnClick(View v)
            {
                if (mToggle.mDrawerIndicatorEnabled)
                    mToggle.Toggle();
                else
                    mToggle.ToolbarNavigationClickListener?.OnClick(v);
            }
        }

        /// <summary>Called when the navigation button is pressed while the drawer indicator is disabled.</summary>
        public View.IOnClickListener ToolbarNavigationClickListener { get; set; }

        /// <summary>How far the indicator has turned (0 closed, 1 open).</summary>
        public float Position => mPosition;

        public bool DrawerSlideAnimationEnabled
        {
            get => mDrawerSlideAnimationEnabled;
            set
            {
                mDrawerSlideAnimationEnabled = value;
                if (!value)
                    mPosition = 0;
            }
        }

        public bool DrawerIndicatorEnabled
        {
            get => mDrawerIndicatorEnabled;
            set
            {
                if (value == mDrawerIndicatorEnabled)
                    return;
                if (value)
                    SetActionBarUpIndicator(true, mDrawerLayout.IsDrawerOpen(GravityCompat.Start) ? mCloseDrawerContentDescRes : mOpenDrawerContentDescRes);
                else
                    SetActionBarUpIndicator(false, 0);
                mDrawerIndicatorEnabled = value;
            }
        }

        /// <summary>Brings the indicator in line with the drawer (call from OnPostCreate and after a configuration change).</summary>
        public void SyncState()
        {
            mPosition = mDrawerLayout.IsDrawerOpen(GravityCompat.Start) ? 1f : 0f;
            if (mDrawerIndicatorEnabled)
                SetActionBarUpIndicator(true, mDrawerLayout.IsDrawerOpen(GravityCompat.Start) ? mCloseDrawerContentDescRes : mOpenDrawerContentDescRes);
        }

        public void OnConfigurationChanged(Configuration newConfig)
        {
            // Android reloads the theme's up indicator here when the app set none; this stub
            // clears it to null instead, so SetActionBarUpIndicator falls back to
            // mHomeAsUpIndicatorRes or the default up icon.
            if (!mHasCustomUpIndicator)
                mHomeAsUpIndicator = null;
            SyncState();
        }

        /// <summary>The options item android.R.id.home toggles the drawer while the indicator is enabled.</summary>
        public bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item != null && item.ItemId == Android.Resource.Id.Home && mDrawerIndicatorEnabled)
            {
                Toggle();
                return true;
            }
            return false;
        }

        public void SetHomeAsUpIndicator(int resId)
        {
            mHomeAsUpIndicatorRes = resId;
            mHomeAsUpIndicator = null;
            mHasCustomUpIndicator = resId != 0;
            if (!mDrawerIndicatorEnabled)
                SetActionBarUpIndicator(false, 0);
        }

        public void SetHomeAsUpIndicator(Drawable indicator)
        {
            mHomeAsUpIndicator = indicator;
            mHomeAsUpIndicatorRes = 0;
            // Android replaces a null indicator with the theme's up indicator; this stub keeps
            // null and leaves the fallback to SetActionBarUpIndicator.
            mHasCustomUpIndicator = indicator != null;
            if (!mDrawerIndicatorEnabled)
                SetActionBarUpIndicator(false, 0);
        }

        void Toggle()
        {
            int lockMode = mDrawerLayout.GetDrawerLockMode(GravityCompat.Start);
            if (mDrawerLayout.IsDrawerVisible(GravityCompat.Start) && lockMode != DrawerLayout.LockModeLockedOpen)
                mDrawerLayout.CloseDrawer(GravityCompat.Start);
            else if (lockMode != DrawerLayout.LockModeLockedClosed)
                mDrawerLayout.OpenDrawer(GravityCompat.Start);
        }

        // ---- DrawerLayout.IDrawerListener ----
        public virtual void OnDrawerSlide(View drawerView, float slideOffset)
        {
            mPosition = mDrawerSlideAnimationEnabled ? Math.Min(1f, Math.Max(0f, slideOffset)) : 0f;
        }

        public virtual void OnDrawerOpened(View drawerView)
        {
            mPosition = 1f;
            if (mDrawerIndicatorEnabled)
                SetActionBarDescription(mCloseDrawerContentDescRes);
        }

        public virtual void OnDrawerClosed(View drawerView)
        {
            mPosition = 0f;
            if (mDrawerIndicatorEnabled)
                SetActionBarDescription(mOpenDrawerContentDescRes);
        }

        public virtual void OnDrawerStateChanged(int newState) { }

        // ---- the button ----
        void SetActionBarUpIndicator(bool drawerIndicator, int contentDescRes)
        {
            if (mToolbar != null)
            {
                if (drawerIndicator)
                    mToolbar.SetNavigationIcon(Toolbar.DrawerIndicator);
                else if (mHomeAsUpIndicator != null)
                    mToolbar.NavigationIcon = mHomeAsUpIndicator;
                else
                    mToolbar.SetNavigationIcon(mHomeAsUpIndicatorRes != 0 ? mHomeAsUpIndicatorRes : Toolbar.UpIndicator);
            }
            else if (mActivity is AppCompatActivity a && a.SupportActionBar != null)
            {
                if (drawerIndicator)
                    a.SupportActionBar.SetHomeAsUpIndicator(Toolbar.DrawerIndicator);
                else if (mHomeAsUpIndicator != null)
                    a.SupportActionBar.SetHomeAsUpIndicator(mHomeAsUpIndicator);
                else
                    a.SupportActionBar.SetHomeAsUpIndicator(mHomeAsUpIndicatorRes);
            }
            SetActionBarDescription(contentDescRes);
        }

        void SetActionBarDescription(int contentDescRes)
        {
            var text = contentDescRes == 0 ? null : mActivity.Resources.GetString(contentDescRes);
            if (mToolbar != null)
                mToolbar.NavigationContentDescription = text;
            else if (mActivity is AppCompatActivity a && a.SupportActionBar != null)
                a.SupportActionBar.SetHomeActionContentDescription(contentDescRes);
        }
    }
}
