// Stand-in for Android's AppCompat Toolbar (Mono.Android / Xamarin.Android.Support.v7.AppCompat): a ViewGroup with a
// title and a navigation button. The navigation icon is kept by resource id (or drawable), the content description says
// what the button does, and PerformNavigationClick() is the user's tap on it (the device's), which calls the listener
// set by the app, the action bar or an ActionBarDrawerToggle.
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Support.V7.Widget
{
    using View = Android.Views.View;

    [Register("android/support/v7/widget/Toolbar", DoNotGenerateAcw = true)]
    public class Toolbar : ViewGroup
    {
        /// <summary>Host-side ids of the two built-in navigation icons (the drawer indicator and the up arrow).</summary>
        public const int DrawerIndicator = -0x100;
        public const int UpIndicator = -0x101;

        int mNavigationIconId;
        Drawable mNavigationIcon;
        View.IOnClickListener mNavigationListener;

        public Toolbar(Context context) : base(context) { }

        public Toolbar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // app:title / android:title in the layout
            var t = attrs?.GetAttributeValue(ResourceTable.AppNs, "title") ?? attrs?.GetAttributeValue(ResourceTable.AndroidNs, "title");
            if (t != null)
                Title = ResourceTable.ResolveText(t);
            var icon = attrs?.GetAttributeValue(ResourceTable.AppNs, "navigationIcon");
            if (icon != null)
                mNavigationIconId = ResourceTable.ResolveResource(icon);
        }

        protected Toolbar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public string Title { get; set; }
        public string Subtitle { get; set; }

        public void SetTitle(int resId) => Title = Context.Resources.GetString(resId);

        /// <summary>Says what the navigation button does (set by ActionBarDrawerToggle: its open/close strings).</summary>
        public string NavigationContentDescription { get; set; }

        /// <summary>The navigation icon's drawable resource id (DrawerIndicator/UpIndicator for the built-in ones, 0 for none).</summary>
        public int NavigationIconId => mNavigationIconId;

        public bool HasNavigationIcon => mNavigationIconId != 0 || mNavigationIcon != null;

        public Drawable NavigationIcon
        {
            get
            {
                if (mNavigationIcon == null && mNavigationIconId > 0)
                    mNavigationIcon = Context.Resources.GetDrawable(mNavigationIconId);
                return mNavigationIcon;
            }
            set
            {
                mNavigationIcon = value;
                mNavigationIconId = 0;
            }
        }

        public void SetNavigationIcon(int resId)
        {
            mNavigationIconId = resId;
            mNavigationIcon = null;
        }

        public void SetNavigationIcon(Drawable icon) => NavigationIcon = icon;

        public void SetNavigationOnClickListener(View.IOnClickListener listener) => mNavigationListener = listener;

        /// <summary>The user's tap on the navigation button (nothing happens when there is no button).</summary>
        public bool PerformNavigationClick()
        {
            if (!HasNavigationIcon || mNavigationListener == null || Visibility != ViewStates.Visible)
                return false;
            mNavigationListener.OnClick(this);
            return true;
        }
    }
}
