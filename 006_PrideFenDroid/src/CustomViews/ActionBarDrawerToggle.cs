using Android.Support.V4.App;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Support.V7.Widget.Helper;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace PrideFen.Droid.CustomViews
{
    /// <summary>
    /// Event to Listen if Drawer is Open or Closed
    /// </summary>
    public delegate void ActionBarDrawerChangedEventHandler(object s, ActionBarDrawerEventArgs e);
}
