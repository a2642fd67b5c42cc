/*
 * Shows the splash screen layout bound to the locator's SplashScreen view model. While the
 * fragment is resumed, the host MainActivity hides its toolbar and disables the drawer menu.
 * Pausing brings the toolbar back but does not re-enable the drawer.
 */
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using PrideFen.Core.ViewModels;
using PrideFen.Droid.Activities;

namespace PrideFen.Droid
{
	public class SplashScreenFragment : XFragment
	{
        internal override XViewModel __viewModel__ => App.Locator.SplashScreen;

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			return inflater.Inflate(Resource.Layout.SplashScreenFragment, container, false);
		}

        public override void OnResume()
        {
            base.OnResume();
            ((MainActivity)Activity).SetIsToolbarVisible(false);
            ((MainActivity)Activity).DisableDrawerMenu();
        }

        public override void OnPause()
        {
            base.OnPause();
            ((MainActivity)Activity).SetIsToolbarVisible(true);
        }
    }
}
