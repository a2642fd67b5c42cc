/*
 * Three-page tutorial in a ViewPager whose pages are layouts already present in the inflated view
 * rather than created per page. The fragment localizes the skip and finish labels, picks tutorial
 * images for the current language, and wires both buttons to the view model's FinishedCommand.
 * Page-change callbacks from the circle indicator decide which buttons show on the last page. The
 * hosting MainActivity's toolbar is hidden while the fragment is resumed and shown again on pause.
 */
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Views;
using Android.Widget;
using GalaSoft.MvvmLight.Helpers;
using PrideFen.Core;
using PrideFen.Core.ViewModels;
using PrideFen.Droid.Activities;
using Android.Graphics;
using Android.Runtime;
using System;

namespace PrideFen.Droid
{
    public class TutorialFragment : XFragment, ViewPager.IOnPageChangeListener
    {

        /// <summary>
        /// The adapter shares this page count. The handlers below treat index 2 as the last page,
        /// so that literal must change along with it.
        /// </summary>
        public const int TotalPages = 3;

        private Button FinishTutorialButton;
        private ImageButton NextPageButton;
        private Button SkipTutorialButton;
        private ViewPager mViewPager;

        private TuturialAdapter _viewPagerAdapter;
        private TutorialViewModel _viewModel => __viewModel__ as TutorialViewModel;

        internal override XViewModel __viewModel__ => App.Locator.Tutorial;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.TutorialLayout, container, false);
            mViewPager = view.FindViewById<ViewPager>(Resource.Id.TutorialViewpager);

            // Keeps all three pages within the offscreen limit, so the pager holds every fixed
            // page at once.
            mViewPager.OffscreenPageLimit = TotalPages;
            _viewPagerAdapter = new TuturialAdapter(view);
            mViewPager.Adapter = _viewPagerAdapter;

            LoadTutorialImages(view);

            SkipTutorialButton = view.FindViewById<Button>(Resource.Id.TutorialSkipButton);
            // Labels come from the localization service, and skip and finish run the same
            // FinishedCommand.
            SkipTutorialButton.Text = _viewModel.Localization.GetTextFor(LocalizationConstants.LC.button_tutorial_skip, 1);
            SkipTutorialButton.SetCommand("Click", _viewModel.FinishedCommand);

            FinishTutorialButton = view.FindViewById<Button>(Resource.Id.TutorialFinishButton);
            FinishTutorialButton.Text = _viewModel.Localization.GetTextFor(LocalizationConstants.LC.button_tutorial_finish, 1);
            FinishTutorialButton.SetCommand("Click", _viewModel.FinishedCommand);

            NextPageButton = view.FindViewById<ImageButton>(Resource.Id.TutorialNextButton);
            // Advances one page unless already on index 2; on that page OnPageSelected also hides
            // this button.
            NextPageButton.Click += (sender, e) =>
            {
                if (mViewPager.CurrentItem != 2) mViewPager.CurrentItem++;
            };

            var indicator = view.FindViewById<CirclePageIndicator>(Resource.Id.TutorialCircleIndicator);
            indicator.SetViewPager(mViewPager);
            // Registers this fragment with the indicator as its page-change listener, which is how
            // OnPageSelected is connected.
            indicator.SetOnPageChangeListener(this);

            return view;
        }

        /// <summary>
        /// Picks drawables for pt-PT, en-US or fr-FR by exact string match. Any other language
        /// leaves the three image views as the layout defines them. Each image is decoded at full
        /// size with DecodeResource.
        /// </summary>
        private void LoadTutorialImages(View view)
        {
            var ts_page1 = view.FindViewById<ImageView>(Resource.Id.TUTORIAL1);
            var ts_page2 = view.FindViewById<ImageView>(Resource.Id.TUTORIAL2);
            var ts_page3 = view.FindViewById<ImageView>(Resource.Id.TUTORIAL3);

            if (_viewModel.Localization.CurrentLanguage.Equals("pt-PT"))
            {
                ts_page1.SetImageBitmap(BitmapFactory.DecodeResource(Context.Resources, Resource.Drawable.TUTORIAL1pt));
                ts_page2.SetImageBitmap(BitmapFactory.DecodeResource(Context.Resources, Resource.Drawable.TUTORIAL2pt));
                ts_page3.SetImageBitmap(BitmapFactory.DecodeResource(Context.Resources, Resource.Drawable.TUTORIAL3pt));
            }
            else if (_viewModel.Localization.CurrentLanguage.Equals("en-US"))
            {
                ts_page1.SetImageBitmap(BitmapFactory.DecodeResource(Context.Resources, Resource.Drawable.TUTORIAL1en));
                ts_page2.SetImageBitmap(BitmapFactory.DecodeResource(Context.Resources, Resource.Drawable.TUTORIAL2en));
                ts_page3.SetImageBitmap(BitmapFactory.DecodeResource(Context.Resources, Resource.Drawable.TUTORIAL3en));
            }
            else if (_viewModel.Localization.CurrentLanguage.Equals("fr-FR"))
            {
                ts_page1.SetImageBitmap(BitmapFactory.DecodeResource(Context.Resources, Resource.Drawable.TUTORIAL1fr));
                ts_page2.SetImageBitmap(BitmapFactory.DecodeResource(Context.Resources, Resource.Drawable.TUTORIAL2fr));
                ts_page3.SetImageBitmap(BitmapFactory.DecodeResource(Context.Resources, Resource.Drawable.TUTORIAL3fr));
            }
        }

        /// <summary>
        /// Hides the host toolbar while visible and restores it on pause. Both casts need the host
        /// to be a MainActivity, or they throw InvalidCastException.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            ((MainActivity)Activity).SetIsToolbarVisible(false);
        }
        public override void OnPause()
        {
            base.OnPause();
            ((MainActivity)Activity).SetIsToolbarVisible(true);
        }

        /// <summary>
        /// Tries to turn off the action bar's show/hide animation through reflection. It first
        /// calls a declared setShowHideAnimationEnabled method; if that throws, it sets private
        /// fields on the inner mActionBar object reached through the superclass. Every failure is
        /// swallowed, so the method never throws.
        /// </summary>
        private static void SetABCHideAnimation(Android.App.ActionBar actionBar, bool animate)
        {
            try
            {
                actionBar.Class.GetDeclaredMethod("setShowHideAnimationEnabled", Java.Lang.Boolean.Type).Invoke(actionBar, false);
            }
            catch
            {
                try
                {
                    var fActionBar = actionBar.Class.Superclass.GetDeclaredField("mActionBar");
                    fActionBar.Accessible = true;
                    var vActionBar = fActionBar.Get(actionBar);
                    var fShowHideAnimationEnabled = vActionBar.Class.GetDeclaredField("mShowHideAnimationEnabled");
                    fShowHideAnimationEnabled.Accessible = true;
                    fShowHideAnimationEnabled.Set(vActionBar, animate);
                    var fCurrentShowAnim = vActionBar.Class.GetDeclaredField("mCurrentShowAnim");
                    fCurrentShowAnim.Accessible = true;
                    fCurrentShowAnim.Set(vActionBar, animate);
                }
                catch
                {
                }
            }
        }

        #region IOnPageChangeListener implementation

        public void OnPageScrollStateChanged(int state)
        {
        }

        public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
        {
        }

        /// <summary>
        /// On the last page, index 2, finish appears, next is removed from the layout, and skip
        /// becomes invisible but keeps its space; any other page reverses this. Null checks cover
        /// callbacks that arrive before OnCreateView assigns the buttons.
        /// </summary>
        public void OnPageSelected(int position)
        {
            if (SkipTutorialButton != null)
            {
                SkipTutorialButton.Visibility = position == 2 ? ViewStates.Invisible : ViewStates.Visible;
            }

            if (FinishTutorialButton != null)
            {
                FinishTutorialButton.Visibility = position == 2 ? ViewStates.Visible : ViewStates.Gone;
            }

            if (NextPageButton != null)
            {
                NextPageButton.Visibility = position == 2 ? ViewStates.Gone : ViewStates.Visible;
            }
        }

        #endregion
    }
}

namespace PrideFen.Droid
{
    /// <summary>
    /// Pager adapter that neither creates nor destroys page views. It returns existing children of
    /// the parent view, found by id, and uses each view itself as the page key.
    /// </summary>
    public class TuturialAdapter : PagerAdapter
    {

        private View _parentView;

        public TuturialAdapter(View parentView)
        {
            _parentView = parentView;
        }

        /// <summary>
        /// Maps positions 0, 1 and 2 to the three tutorial layouts in the parent view.
        /// </summary>
        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            var resourceId = 0;

            switch (position)
            {
                case 0:
                    resourceId = Resource.Id.TutorialLayout1;
                    break;
                case 1:
                    resourceId = Resource.Id.TutorialLayout2;
                    break;
                case 2:
                    resourceId = Resource.Id.TutorialLayout3;
                    break;
            }

            return _parentView.FindViewById(resourceId);
        }

        /// <summary>
        /// Nothing is removed here. The page views stay in the layout, and InstantiateItem finds
        /// them again by id.
        /// </summary>
        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
        }

        /// <summary>
        /// Reference equality works because InstantiateItem returns the page view itself as the
        /// key.
        /// </summary>
        public override bool IsViewFromObject(View view, Java.Lang.Object @object)
        {
            return view == @object;
        }

        public override int Count => TutorialFragment.TotalPages;
    }
}
