/*
 * Shows a modal image-capture tutorial: a dialog whose ViewPager pages through six tutorial images
 * with localized titles and HTML descriptions. The page views already exist inside the inflated
 * dialog layout. The nested PagerAdapter returns them by ID and loads each page's drawable on a
 * background task, then sets it on the UI thread. Selecting a page updates the title, the
 * description and the highlighted entry in a row of title labels. The dialog's height depends on
 * display rotation and is applied on resume and again whenever the configuration changes.
 */
using Android.Content;
using Android.OS;
using Android.Support.V4.View;
using Android.Views;
using Android.Widget;
using Android.App;
using PrideFen.Core.Services.Interfaces;
using Xamarin;
using System.Threading.Tasks;
using PrideFen.Droid.Activities;
using Android.Graphics;

#pragma warning disable CS0618

namespace PrideFen.Droid.CustomViews
{
    public class ImageCaptureTutorialDialogFragment : DialogFragment
    {
        /// <summary>
        /// Either supplied through the context constructor or created from the hosting Activity in
        /// OnCreateDialog.
        /// </summary>
        public AlertDialog.Builder DialogBuilder;

        public ImageCaptureTutorialDialogFragment(Context context)
        {
            DialogBuilder = new AlertDialog.Builder(context);
        }

        /// <summary>
        /// With this constructor, DialogBuilder stays null until OnCreateDialog creates it.
        /// </summary>
        public ImageCaptureTutorialDialogFragment()
        {
        }

        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            // The layout is inflated from App.CurrentActivity, not from this fragment's own
            // Activity.
            View dialogView = LayoutInflater.FromContext(App.CurrentActivity).Inflate(Resource.Layout.ImageCaptureTutorialDialog, null);

            View okButton = dialogView.FindViewById(Resource.Id.tutorialOkButton);
            TextView titleTextView = dialogView.FindViewById<TextView>(Resource.Id.titleTextView);
            TextView descriptionTextView = dialogView.FindViewById<TextView>(Resource.Id.descriptionTextView);
            ViewPager viewPager = dialogView.FindViewById<ViewPager>(Resource.Id.viewPager);
            LinearLayout titlesLinearLayout = dialogView.FindViewById<LinearLayout>(Resource.Id.titlesLinearLayout);
            // One slot per child of the title row; slots stay null for children that are not
            // TextViews.
            TextView[] titleTexvViews = new TextView[titlesLinearLayout.ChildCount];

            ILocalizationService localization = GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<ILocalizationService>();

            // Both arrays are indexed by page position and by title-row child index, so each needs
            // an entry for every page and every child.
            string[] descriptions = localization.GetTextArrayFor(LocalizationConstants.LC.image_capture_tutorial_descriptions);
            string[] titles = localization.GetTextArrayFor(LocalizationConstants.LC.image_capture_tutorial_titles);

            for (int i = 0; i < titlesLinearLayout.ChildCount; i++) {
                titleTexvViews[i] = titlesLinearLayout.GetChildAt(i) as TextView;
                if (titleTexvViews[i] != null) {
                    titleTexvViews[i].Text = titles[i];
                }
            }

            viewPager.Adapter = new ImageCaptureTutorialAdapter(dialogView);

            // On each page change, the title and HTML description come from that page's entries.
            // Every title label is reset to the border color, then the selected one gets the
            // highlight color.
            viewPager.PageSelected += new System.EventHandler<ViewPager.PageSelectedEventArgs>((object sender, ViewPager.PageSelectedEventArgs args) => {
                titleTextView.Text = titles[args.Position];
                descriptionTextView.TextFormatted = Android.Text.Html.FromHtml(descriptions[args.Position]);

                foreach (TextView titleTextVIew in titleTexvViews)
                {
                    titleTextVIew.SetTextColor(this.Resources.GetColor(Resource.Color.defaultBorderColor));
                }

                titleTexvViews[args.Position].SetTextColor(this.Resources.GetColor(Resource.Color.tutorialBarColor));
            });
            
            // A limit of 6 keeps every page the adapter creates alive, so pages are not destroyed
            // and rebuilt while swiping.
            viewPager.OffscreenPageLimit = 6;
            // The handler fires only on page changes, so page 0's title, highlight and description
            // are set here by hand.
            titleTextView.Text = titles[0];
            titleTexvViews[0].SetTextColor(this.Resources.GetColor(Resource.Color.tutorialBarColor));
            descriptionTextView.TextFormatted = Android.Text.Html.FromHtml(descriptions[0]);
            
            CirclePageIndicator pageIndicator = dialogView.FindViewById<CirclePageIndicator>(Resource.Id.pageIndicator);
            pageIndicator.SetViewPager(viewPager);

            okButton.Click += new System.EventHandler((object sender, System.EventArgs args) => {
                Dismiss();
            });
            
            // Covers the parameterless constructor and recreation of the fragment, where no
            // builder was created beforehand.
            if (this.DialogBuilder == null)
            {
                this.DialogBuilder = new AlertDialog.Builder(Activity);
            }
            this.DialogBuilder.SetView(dialogView);
            
            return this.DialogBuilder.Create();
        }

        public override void OnResume()
        {
            // Rotations of 90 and 270 degrees count as landscape; 0 and 180 count as portrait.
            var orientation = Activity.WindowManager.DefaultDisplay.Rotation;

            if (orientation == SurfaceOrientation.Rotation90 || orientation == SurfaceOrientation.Rotation270)
            {
                SetDialogSize(Android.Content.Res.Orientation.Landscape);
            }
            else
            {
                SetDialogSize(Android.Content.Res.Orientation.Portrait);
            }

            // Turning off cancel-on-outside-touch makes the OK button or back navigation the way
            // out.
            this.Dialog.SetCanceledOnTouchOutside(false);
            base.OnResume();
        }

        /// <summary>
        /// Sets the dialog window to wrap its width. Fixed heights are set on the pager, the
        /// indicator area and the window. Landscape uses smaller values (350, 150, 120 dp instead
        /// of 400, 200, 150).
        /// </summary>
        private void SetDialogSize(Android.Content.Res.Orientation orientation)
        {
            var params_ = Dialog.Window.Attributes;
            params_.Width = ViewGroup.LayoutParams.WrapContent;

            float scale = Resources.DisplayMetrics.Density;

            // Convert the dps to pixels, based on density scale
            int viewPagerHigh = (int)(200 * scale + 0.5);
            // Adding 0.5 before the int cast rounds to the nearest pixel; at density 2.0, 150 dp
            // gives 300.5 and then 300 px.
            int indicatorHigh = (int)(150 * scale + 0.5);
            int dialogHigh = (int)(400 * scale + 0.5);

            if (orientation == Android.Content.Res.Orientation.Landscape)
            {
                dialogHigh = (int)(350 * scale + 0.5);
                viewPagerHigh = (int)(150 * scale + 0.5);
                indicatorHigh = (int)(120 * scale + 0.5);
            }

            // Layout parameters are read, changed and assigned back so the view picks up the new
            // height.
            var viewPager = Dialog.FindViewById<View>(Resource.Id.viewPager);
            var layoutParamsATP = viewPager.LayoutParameters;
            layoutParamsATP.Height = viewPagerHigh;
            viewPager.LayoutParameters = layoutParamsATP;

            var titlesLinearLayout = Dialog.FindViewById(Resource.Id.indicatorLayout);
            var layoutParamsTLL = titlesLinearLayout.LayoutParameters;
            layoutParamsTLL.Height = indicatorHigh;
            titlesLinearLayout.LayoutParameters = layoutParamsTLL;

            params_.Height = dialogHigh;
            Dialog.Window.Attributes = params_;
        }

        /// <summary>
        /// Re-sizes from the new configuration's orientation value rather than from display
        /// rotation as OnResume does.
        /// </summary>
        public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            SetDialogSize(newConfig.Orientation);
        }

        /// <summary>
        /// Serves six pages that already live inside the parent dialog view instead of inflating
        /// new ones.
        /// </summary>
        class ImageCaptureTutorialAdapter : PagerAdapter
        {
            private View _parentView;
                        
            public ImageCaptureTutorialAdapter (View parentView)
            {
                _parentView = parentView;
            }

            /// <summary>
            /// Each position maps to one existing image view ID and one drawable, and the image
            /// load starts without waiting for it. A position outside 0 to 5 leaves resId at 0.
            /// </summary>
            public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
            {
                int resId = 0;

                switch (position)
                {
                    case 0:
                        resId = Resource.Id.frontImageCargo;
                        SetImage(resId, Resource.Drawable.tutorial_image_cargo);

                        break;
                    case 1:
                        resId = Resource.Id.leftImageCargo;
                        SetImage(resId, Resource.Drawable.tutorial_image_left);
                        break;
                    case 2:
                        resId = Resource.Id.rightImageCargo;
                        SetImage(resId, Resource.Drawable.tutorial_image_right);
                        break;
                    case 3:
                        resId = Resource.Id.backImageCargo;
                        SetImage(resId, Resource.Drawable.tutorial_image_back);
                        break;
                    case 4:
                        resId = Resource.Id.topImageCargo;
                        SetImage(resId, Resource.Drawable.tutorial_image_top);
                        break;
                    case 5:
                        resId = Resource.Id.bottomImageCargo;
                        SetImage(resId, Resource.Drawable.tutorial_image_bottom);
                        break;
                }
                               
                return _parentView.FindViewById(resId);
            }

            /// <summary>
            /// Loads the drawable on a worker thread at no more than 250 by 250. Setting the bitmap
            /// and invalidating happen on the UI thread, because views may only be touched there.
            /// </summary>
            private async Task SetImage(int resId, int drawableResId)
            {
                await Task.Run(async () =>
                {
                    ImageView image = null;
                    Bitmap btmp = null;

                    try
                    {
                        btmp = await BitmapExtensions.LoadScaledDownBitmapForDisplayAsync(_parentView.Context.Resources, drawableResId, 250, 250);

                        PrideFen.Droid.Activities.XActivity.CurrentActivity.RunOnUiThread(() => {
                            image = (ImageView)_parentView.FindViewById(resId);
                            image.SetImageBitmap(btmp);
                            image.Invalidate();
                        });
                    }
                    catch(System.Exception ex)
                    {
                        var attributes = new System.Collections.Generic.Dictionary<string, string>();
                        attributes.Add("DeveloperMessage", "Exception was handled, user might have seen an image capture tutorial page with no image though.");
                        attributes.Add("CodeLocation", "ImageCaptureTutorialDialogFragment.SetImage(int restId, int drawableResId)");
                        attributes.Add("ScopeVariableValues", $"image is null: {image == null} | btmp is null: {btmp == null}");
                        Insights.Report(ex, attributes, Insights.Severity.Error);
                    }
                });
            }

            public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
            {
                
            }

            /// <summary>
            /// Must match the six cases in InstantiateItem.
            /// </summary>
            public override int Count
            {
                get
                {
                    return 6;
                }
            }

            /// <summary>
            /// Reference comparison is enough, because InstantiateItem returns the page view itself
            /// as its key object.
            /// </summary>
            public override bool IsViewFromObject(View view, Java.Lang.Object @object)
            {
                return view == (View)@object;
            }



        }

    }
}
