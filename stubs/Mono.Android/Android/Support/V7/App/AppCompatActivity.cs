// Stand-in for Android's AppCompat activity and action bar (Mono.Android / Xamarin.Android.Support.v7.AppCompat):
// AppCompatActivity is a FragmentActivity whose action bar can be a Toolbar from its layout (SetSupportActionBar):
// the activity's title shows on the toolbar, the display options (home-as-up) decide its navigation button, and the
// toolbar's navigation button selects the options item android.R.id.home, as AppCompat's ToolbarActionBar does.
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Support.V4.App;

namespace Android.Support.V7.App
{
    using Toolbar = Android.Support.V7.Widget.Toolbar;
    using View = Android.Views.View;

    [Register("android/support/v7/app/AppCompatActivity", DoNotGenerateAcw = true)]
    public class AppCompatActivity : FragmentActivity
    {
        ActionBar mActionBar;

        public AppCompatActivity() { }
        protected AppCompatActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>The action bar (set by SetSupportActionBar; the app's themes have no window action bar).</summary>
        public virtual ActionBar SupportActionBar => mActionBar;

        /// <summary>Makes the toolbar this activity's action bar: it shows the title and its navigation button selects Home.</summary>
        public virtual void SetSupportActionBar(Toolbar toolbar)
        {
            if (toolbar == null)
            {
                mActionBar = null;
            }
            else
            {
                var bar = new ToolbarActionBar(toolbar, this);
                mActionBar = bar;
                // Android hands the activity title to the toolbar through the window-title path,
                // which leaves a toolbar that already has a title unchanged; this stub writes the
                // activity title onto the toolbar even then.
                if (Title != null)
                    toolbar.Title = Title;
            }
            SupportInvalidateOptionsMenu();
        }

        protected override void OnTitleChanged(Java.Lang.ICharSequence title, Android.Graphics.Color color)
        {
            base.OnTitleChanged(title, color);
            mActionBar?.SetWindowTitle(title?.ToString());
        }

        public override void SupportInvalidateOptionsMenu() => InvalidateOptionsMenu();

        /// <summary>Up from the action bar's home button (true when handled).</summary>
        public virtual bool OnSupportNavigateUp() => false;

        public override bool OnMenuItemSelected(int featureId, IMenuItem item)
        {
            if (base.OnMenuItemSelected(featureId, item))
                return true;
            // Android's default OnSupportNavigateUp goes to the parent activity named in the
            // manifest; here it returns false unless a subclass overrides it, so a Home press with
            // home-as-up is reported unhandled by default.
            if (item != null && item.ItemId == Android.Resource.Id.Home && mActionBar != null
                && (mActionBar.DisplayOptions & Android.Support.V7.App.ActionBar.DisplayHomeAsUp) != 0)
                return OnSupportNavigateUp();
            return false;
        }
    }

    [Register("android/support/v7/app/ActionBar", DoNotGenerateAcw = true)]
    public abstract class ActionBar : Java.Lang.Object
    {
        public const int DisplayUseLogo = 0x1;
        public const int DisplayShowHome = 0x2;
        public const int DisplayHomeAsUp = 0x4;
        public const int DisplayShowTitle = 0x8;
        public const int DisplayShowCustom = 0x10;

        protected ActionBar() { }
        protected ActionBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public abstract int DisplayOptions { get; set; }
        public abstract string Title { get; set; }
        public abstract bool IsShowing { get; }
        public abstract void Show();
        public abstract void Hide();
        public abstract void SetHomeButtonEnabled(bool enabled);
        public abstract void SetHomeAsUpIndicator(int resId);
        public abstract void SetHomeAsUpIndicator(Drawable indicator);
        public abstract void SetHomeActionContentDescription(int resId);
        internal abstract void SetWindowTitle(string title);

        void SetOption(int option, bool on) => DisplayOptions = on ? DisplayOptions | option : DisplayOptions & ~option;

        public virtual void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) => SetOption(DisplayHomeAsUp, showHomeAsUp);
        public virtual void SetDisplayShowHomeEnabled(bool showHome) => SetOption(DisplayShowHome, showHome);
        public virtual void SetDisplayShowTitleEnabled(bool showTitle) => SetOption(DisplayShowTitle, showTitle);
        public virtual void SetDisplayShowCustomEnabled(bool showCustom) => SetOption(DisplayShowCustom, showCustom);
    }

    /// <summary>AppCompat's action bar over a Toolbar.</summary>
    internal sealed class ToolbarActionBar : ActionBar, View.IOnClickListener
    {
        readonly Toolbar mToolbar;
        readonly Android.App.Activity mActivity;
        /// <summary>
        /// Android also sets DisplayHomeAsUp at the start when the toolbar already has a navigation
        /// icon; this stub starts with only these two options.
        /// </summary>
        int mDisplayOptions = DisplayShowTitle | DisplayShowHome;
        int mUpIndicatorRes;
        Drawable mUpIndicator;
        bool mTitleSet;

        internal ToolbarActionBar(Toolbar toolbar, Android.App.Activity activity)
        {
            mToolbar = toolbar;
            mActivity = activity;
            mTitleSet = toolbar.Title != null;
            toolbar.SetNavigationOnClickListener(this);
        }

        internal Toolbar Toolbar => mToolbar;

        public void OnClick(View v)
        {
            // the navigation button is the options item android.R.id.home
            var item = HomeMenuItem.Create(mActivity);
            if (item != null)
                mActivity.OnMenuItemSelected(0, item);
        }

        public override int DisplayOptions
        {
            get => mDisplayOptions;
            set
            {
                int changed = mDisplayOptions ^ value;
                mDisplayOptions = value;
                if ((changed & DisplayHomeAsUp) != 0)
                    UpdateNavigationIcon();
            }
        }

        void UpdateNavigationIcon()
        {
            if ((mDisplayOptions & DisplayHomeAsUp) != 0)
            {
                if (mUpIndicator != null)
                    mToolbar.NavigationIcon = mUpIndicator;
                else if (mUpIndicatorRes != 0)
                    mToolbar.SetNavigationIcon(mUpIndicatorRes);
                else if (!mToolbar.HasNavigationIcon)
                    mToolbar.SetNavigationIcon(Toolbar.UpIndicator);
            }
            else
            {
                mToolbar.NavigationIcon = null;
            }
        }

        public override string Title
        {
            get => mToolbar.Title;
            set
            {
                mTitleSet = true;
                mToolbar.Title = value;
            }
        }

        internal override void SetWindowTitle(string title)
        {
            if (!mTitleSet)
                mToolbar.Title = title;
        }

        public override bool IsShowing => mToolbar.Visibility == ViewStates.Visible;
        public override void Show() => mToolbar.Visibility = ViewStates.Visible;
        public override void Hide() => mToolbar.Visibility = ViewStates.Gone;
        public override void SetHomeButtonEnabled(bool enabled) { }

        public override void SetHomeAsUpIndicator(int resId)
        {
            mUpIndicatorRes = resId;
            mUpIndicator = null;
            if ((mDisplayOptions & DisplayHomeAsUp) != 0)
                UpdateNavigationIcon();
        }

        public override void SetHomeAsUpIndicator(Drawable indicator)
        {
            mUpIndicator = indicator;
            mUpIndicatorRes = 0;
            if ((mDisplayOptions & DisplayHomeAsUp) != 0)
                UpdateNavigationIcon();
        }

        public override void SetHomeActionContentDescription(int resId)
            => mToolbar.NavigationContentDescription = resId == 0 ? null : mToolbar.Context.Resources.GetString(resId);
    }

    /// <summary>The options item android.R.id.home that the action bar's navigation button selects.</summary>
    internal static class HomeMenuItem
    {
        /// <summary>
        /// Android's navigation item is a single ActionMenuItem made once and titled with the
        /// toolbar's title; this stub builds a new item titled "Home" on every click.
        /// </summary>
        internal static IMenuItem Create(Android.Content.Context context)
            => new MenuBuilder(context).Add(0, Android.Resource.Id.Home, 0, "Home");
    }
}
