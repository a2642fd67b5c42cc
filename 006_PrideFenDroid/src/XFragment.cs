/*
 * Base for fragments backed by an XViewModel that each subclass supplies. Creating the view
 * enables the drawer menu when the current activity is a MainActivity. On resume the view model is
 * told the view appeared and its Title becomes the activity title, or a fixed text when there is
 * no view model; on pause it is told the view disappeared.
 */
using PrideFen.Core.ViewModels;

namespace PrideFen.Droid
{
    using GalaSoft.MvvmLight.Helpers;

    using Android.OS;
    using Android.Runtime;
    using Android.Views;
    using Android.Widget;
    using Android.Content;
    using Android.App;
    using PrideFen.Droid.Activities;

    public abstract class XFragment : Android.Support.V4.App.Fragment
    {
        private Binding _titleBinding;

        internal abstract XViewModel __viewModel__ { get; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            (XActivity.CurrentActivity as MainActivity)?.EnableDrawerMenu();

            return base.OnCreateView(inflater, container, savedInstanceState);
        }

        public override void OnResume()
        {
            base.OnResume();
            if (__viewModel__ != null)
            {
                __viewModel__.ViewAppeared();
                Activity.Title = __viewModel__.Title;
            }
            else Activity.Title = "no view model";
        }

        public override void OnPause()
        {
            base.OnPause();

            if (__viewModel__ != null)
                __viewModel__.ViewDisappeared();
        }
    }
}
