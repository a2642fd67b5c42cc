using Android.App;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Views;
using Toolbar = Android.Support.V7.Widget.Toolbar;

namespace PrideFen.Droid.CustomViews
{
    /// <summary>
    /// Drawer toggle of the main screen's toolbar that reports the drawer's moves as C# events,
    /// so the activity can react to opening and closing without subclassing the toggle itself.
    /// </summary>
    public class MyActionBarDrawerToggle : ActionBarDrawerToggle
    {
        public event ActionBarDrawerChangedEventHandler DrawerOpened;

        public event ActionBarDrawerChangedEventHandler DrawerClosed;

        public event ActionBarDrawerChangedEventHandler DrawerSlide;

        public event ActionBarDrawerChangedEventHandler DrawerStateChanged;

        /// <summary>
        /// drawerImageRes is the icon of the drawer button; the two description strings are read
        /// out for accessibility when the drawer opens and closes.
        /// </summary>
        public MyActionBarDrawerToggle(Activity activity, DrawerLayout drawerLayout, Toolbar toolbar, int drawerImageRes, int openDrawerContentDescRes, int closeDrawerContentDescRes)
            : base(activity, drawerLayout, toolbar, openDrawerContentDescRes, closeDrawerContentDescRes)
        {
            DrawerImageResource = drawerImageRes;
        }

        /// <summary>
        /// The drawable resource of the drawer button.
        /// </summary>
        public int DrawerImageResource { get; private set; }

        public override void OnDrawerOpened(View drawerView)
        {
            base.OnDrawerOpened(drawerView);
            DrawerOpened?.Invoke(this, new ActionBarDrawerEventArgs { DrawerView = drawerView });
        }

        public override void OnDrawerClosed(View drawerView)
        {
            base.OnDrawerClosed(drawerView);
            DrawerClosed?.Invoke(this, new ActionBarDrawerEventArgs { DrawerView = drawerView });
        }

        public override void OnDrawerSlide(View drawerView, float slideOffset)
        {
            base.OnDrawerSlide(drawerView, slideOffset);
            DrawerSlide?.Invoke(this, new ActionBarDrawerEventArgs { DrawerView = drawerView, SlideOffset = slideOffset });
        }

        public override void OnDrawerStateChanged(int newState)
        {
            base.OnDrawerStateChanged(newState);
            DrawerStateChanged?.Invoke(this, new ActionBarDrawerEventArgs { NewState = newState });
        }
    }
}
