/*
 * Shows the current photo of an image component scaled to fit its view, and lets the user delete
 * it or switch into a crop mode where four draggable handles joined by four lines mark a
 * rectangle. OnResume loads the scaled bitmap and, when cropping is allowed, starts a background
 * OpenCV search for a small, nearly square blob that seeds the first crop rectangle. Turning crop
 * mode on creates the handles and lines and hooks a one-shot layout listener. That listener waits
 * for the search, reads the bitmap's letterbox offset, places the handles and draws the edges.
 * Done maps the handle rectangle back onto the full-resolution file and sends the cropped bytes to
 * the view model. The view model's IsBusy flag, through a binding, and the local crop flags
 * together decide which buttons are shown.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using PrideFen.Core.ViewModels;
using System;
using System.Collections.Generic;
using Android.Graphics;
using Point = System.Drawing.Point;
using Android.Content.PM;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Helpers;
using Android.Content;
using Android.Widget;
using PrideFen.Core.ViewModels;
using PrideFen.Droid.Activities;
using PrideFen.Droid.Fragments;
using PrideFen.Droid.Services;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Support.V7.Widget;
using PrideFen.Core.Models.EForms.FieldGroups.Fields;

namespace PrideFen.Droid
{
    /// <summary>
    /// Parameter carries the image component to edit; OnResume reads it again on every resume, so
    /// it must be set before the fragment resumes.
    /// </summary>
    public class ImageGalleryFragment : XFragment, IParameter
    {
        /// <summary>
        /// Created in each OnResume and detached in each OnPause, so only one IsBusy binding is
        /// live at a time.
        /// </summary>
        Binding _isBusyBinding;

        const int LineStrokeWith = 4;
        /// <summary>
        /// Sizes both the handle and line arrays; handle order is 0 left top, 1 right top, 2 right
        /// bottom, 3 left bottom, and line i runs from handle i to handle i+1.
        /// </summary>
        const int DotsCount = 4;
        /// <summary>
        /// Written by OnResume and awaited by UpdateLayoutOneTime, so the layout code never reads
        /// _cropRect before the search ends.
        /// </summary>
        Task _getCropRectTask;
        /// <summary>
        /// Holds either the detected blob in display-bitmap pixels or an all-zero Rect when the
        /// search failed, which PlaceDots treats as "use the whole image".
        /// </summary>
        Rect _cropRect;

        /// <summary>
        /// True while DoCrop works; it blocks a second Done press and makes SetBusy keep Done
        /// visible but unclickable.
        /// </summary>
        bool _isCropping;

        /// <summary>
        /// The distance between the finger and the handle's margins at touch-down, so a drag keeps
        /// the same grab point instead of snapping the handle's corner to the finger.
        /// </summary>
        int xDelta, yDelta;


        internal override XViewModel __viewModel__ => App.Locator.ImageGallery;

        ImageGalleryViewModel _viewModel => __viewModel__ as ImageGalleryViewModel;

        public object Parameter { get; set; }

        ProgressBar ProgressBar { get; set; }
        public ImageView ImageView { get; set; }
        ImageButton CropButton { get; set; }
        ImageButton DeleteButton { get; set; }
        ImageButton DoneButton { get; set; }
        /// <summary>
        /// Item1 is the vertical and Item2 the horizontal translation of the image matrix, the
        /// blank border around the scaled bitmap; SetPosition, CropRect, DoCrop and the coordinate
        /// conversion all depend on it being set first.
        /// </summary>
        Tuple<int, int> ImageViewBitmapOffset { get; set; }
        /// <summary>
        /// The scaled-down display bitmap; detection and PlaceDots work in its pixels, while DoCrop
        /// decodes the full file again.
        /// </summary>
        Bitmap BitmapForEdition { get; set; }


        ImageView[] Dots { get; set; }
        LineView[] Lines { get; set; }
        RelativeLayout Layout { get; set; }
        /// <summary>
        /// Line i maps to (handle i, handle i+1 mod 4), giving the two ends each line is drawn
        /// between.
        /// </summary>
        Dictionary<LineView, Tuple<ImageView, ImageView>> LineToDots { get; set; }
        /// <summary>
        /// Handle i maps to (line i-1, line i), so moving one handle redraws only the two edges
        /// that touch it.
        /// </summary>
        Dictionary<ImageView, Tuple<LineView, LineView>> DotToLines { get; set; }

        public bool IsCrop { get; set; }

        Android.Graphics.Color LineColor = new Android.Graphics.Color(137, 137, 137);

        public override
        View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var root = inflater.Inflate(Resource.Layout.image_gallery, container, false);

            ProgressBar = root.FindViewById<ProgressBar>(Resource.Id.image_gallery_progress);
            ImageView = root.FindViewById<ImageView>(Resource.Id.image_gallery_image);
            CropButton = root.FindViewById<ImageButton>(Resource.Id.image_gallery_crop_button);
            DeleteButton = root.FindViewById<ImageButton>(Resource.Id.image_gallery_delete_button);
            DoneButton = root.FindViewById<ImageButton>(Resource.Id.image_gallery_done_button);
            Layout = root.FindViewById<RelativeLayout>(Resource.Id.image_gallery_layout);
            CropButton.Click += CropButton_Click;
            DeleteButton.Click += DeleteButton_Click;
            DoneButton.Click += DoneButton_Click;

            // Done stays hidden until crop mode is turned on.
            DoneButton.Visibility = ViewStates.Invisible;

            return root;
        }
        public override void OnResume()
        {
            // A Parameter of another type leaves ImageComponent null, and the null-conditional
            // calls below then load no image.
            _viewModel.ImageComponent = Parameter as Core.Forms.FormInputs.FormComponents.ImageComponent;

            var main = Activity as MainActivity;

            main.SupportActionBar?.SetDisplayHomeAsUpEnabled(true);
            main.SupportActionBar?.SetDisplayShowHomeEnabled(true);
            main.SupportActionBar?.SetHomeButtonEnabled(true);
            main.SupportActionBar?.SetDisplayShowCustomEnabled(false);

            base.OnResume();

            // The handler runs SetBusy on each change of IsBusy, which is also set from background
            // threads in DoCrop.
            _isBusyBinding = this.SetBinding(() => _viewModel.IsBusy).WhenSourceChanges(() =>
            {
                SetBusy(_viewModel.IsBusy);
            });

            if (!_viewModel.CanCrop)
            {
                CropButton.Visibility = ViewStates.Invisible;
            }

            if (_viewModel.ImageComponent?.Configuration != null)
            {
                var orientation = _viewModel.ImageComponent.Configuration.DeviceOrientation;
                // Any configured orientation other than Landscape locks the screen to sensor
                // portrait.
                Activity.RequestedOrientation = orientation == Core.Models.Inputs.Configurations.Orientation.Landscape
                    ? ScreenOrientation.SensorLandscape
                    : ScreenOrientation.SensorPortrait;
            }

            var imagePath = (_viewModel.ImageComponent?.GetImagePath(_viewModel.ImageComponent.CurrentPhoto));
            // Before the first layout the ImageView reports zero size, so the window size is used
            // as the decode target instead.
            var width = ImageView.Width == 0 ? this.WindowWidth() : ImageView.Width;
            var height = ImageView.Height == 0 ? this.WindowHeight() : ImageView.Height;
            // A null or empty path gives a null bitmap, which clears the ImageView.
            var bitmap = !string.IsNullOrEmpty(imagePath) ? BitmapExtensions.LoadScaledDownBitmapForDisplay(imagePath, width, height) : null;
            BitmapForEdition = bitmap;

            ImageView.SetImageBitmap(bitmap);

            if (_viewModel.CanCrop)
            {
                // Runs on the thread pool; any exception, including the one findRectangle throws
                // when nothing matches, leaves an empty Rect.
                _getCropRectTask = Task.Factory.StartNew(() =>
                {
                    try
                    {
                        _cropRect = findRectangle(BitmapForEdition);
                    }
                    catch (Exception e)
                    {
                        _cropRect = new Rect();
                    }
                });
            }
        }

        public override void OnPause()
        {
            base.OnPause();
            _isBusyBinding.Detach();
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {

        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                // The home arrow behaves like the system back button.
                case Resource.Id.action_home:
                    {
                        Activity.OnBackPressed();
                        return true;
                    }
                case Resource.Id.menu_help:
                    {
                        _viewModel.ShowTutorialCommand.Execute(null);
                        return true;
                    }

            }
            return base.OnOptionsItemSelected(item);
        }

        void CropButton_Click(object sender, EventArgs e)
        {
            // Each press flips crop mode; leaving crop mode removes the handles and lines again.
            IsCrop = !IsCrop;
            DeleteButton.Visibility = IsCrop ? ViewStates.Invisible : ViewStates.Visible;
            DoneButton.Visibility = IsCrop ? ViewStates.Visible : ViewStates.Invisible;

            if (IsCrop)
            {
                // Shows the spinner and hides the buttons until UpdateLayoutOneTime has placed the
                // handles and calls SetBusy(false).
                SetBusy(true);

                CreateCropButtons();
                CreateLines();

                // Adding views triggers a layout pass; the handles' sizes and the layout's size
                // read zero until it completes, so placement waits for this event.
                Layout.LayoutChange += UpdateLayoutOneTime;
            }
            else
            {
                ClearCropDotsAndLines();
            }

            CropButton.SetImageResource(IsCrop ? Resource.Drawable.collage : Resource.Drawable.collagegray);
        }

        void DeleteButton_Click(object sender, System.EventArgs e)
        {
            // Passes the current photo to the view model's delete command.
            _viewModel.DeletePhotoCommand.Execute(_viewModel.ImageComponent.CurrentPhoto);
        }

        void DoneButton_Click(object sender, EventArgs e)
        {
            if (IsCrop)
            {
                if (!_isCropping)
                {
                    // This continuation runs only when DoCrop faults and clears the flags DoCrop
                    // would otherwise reset itself; a second press while _isCropping is set is
                    // ignored.
                    DoCrop().ContinueWith(t => { _isCropping = false; _viewModel.IsBusy = false; }, TaskContinuationOptions.OnlyOnFaulted);
                }
            }
            else
            {
                Activity.OnBackPressed();
            }


        }

        async Task DoCrop()
        {
            await Task.Factory.StartNew(() =>
            {
                // CropRect gives the handle rectangle relative to the displayed bitmap's top-left;
                // an empty, inverted or larger-than-view rectangle returns before any busy flag is
                // set.
                var rect = CropRect();
                if (rect.Left >= rect.Right || rect.Top >= rect.Bottom || ((rect.Right - rect.Left > ImageView.Width) || (rect.Bottom - rect.Top) > ImageView.Height))
                {
                    // Invalid crop
                    return;
                }

                _isCropping = true;
                _viewModel.IsBusy = true;
                // The displayed bitmap size is the view minus the border on both sides, e.g. a
                // 1920 px tall view with a 360 px vertical offset shows 1200 px of image.
                var viewWidth = ImageView.Width - ImageViewBitmapOffset.Item2 * 2;
                var viewHeight = ImageView.Height - ImageViewBitmapOffset.Item1 * 2;
                // Decoding the original file makes the ratios map view pixels to full-resolution
                // pixels, e.g. 1080 displayed over 3240 real gives 0.333, so a Left of 100 becomes
                // 300.
                using (var bitmap = BitmapFactory.DecodeFile(_viewModel.ImageComponent.GetImagePath(_viewModel.ImageComponent.CurrentPhoto)))
                {
                    var imageViewToBitmapRatioX = (float)viewWidth / (float)bitmap.Width;
                    var imageViewToBitmapRatioY = (float)viewHeight / (float)bitmap.Height;

                    var left = (int)(rect.Left / imageViewToBitmapRatioX);
                    var top = (int)(rect.Top / imageViewToBitmapRatioY);
                    var width = (int)(rect.Width() / imageViewToBitmapRatioX);
                    var height = (int)(rect.Height() / imageViewToBitmapRatioY);
                    using (var cropped = Bitmap.CreateBitmap(bitmap, left, top, width, height))
                    {
                        // Both bitmaps are disposed by the using blocks after the cropped image
                        // has been turned into bytes for the command.
                        _viewModel.CropCommand.Execute(new Core.Models.EForms.FieldGroups.Fields.Image { image = cropped.ToByteArray() });
                    }
                }

                _isCropping = false;
                // This code runs on a worker thread, so the view change is posted to the UI
                // thread.
                Activity?.RunOnUiThread(() => DeleteButton.Visibility = ViewStates.Visible);
                _viewModel.IsBusy = false;
            });
        }

        /// <summary>
        /// Works out every button's visibility from isBusy, IsCrop, _isCropping and CanCrop on the
        /// UI thread, so it can be called from any thread; during a crop Done stays visible, cannot
        /// be clicked and is drawn pressed.
        /// </summary>
        void SetBusy(bool isBusy)
        {
            Activity?.RunOnUiThread(() =>
            {
                ProgressBar.Visibility = isBusy ? ViewStates.Visible : ViewStates.Invisible;
                CropButton.Visibility = !isBusy && _viewModel.CanCrop ? ViewStates.Visible : ViewStates.Invisible;
                DeleteButton.Visibility = (isBusy || IsCrop) ? ViewStates.Invisible : ViewStates.Visible;
                DoneButton.Visibility = _isCropping || (!isBusy && IsCrop)
                    ? ViewStates.Visible
                    : ViewStates.Invisible;
                DoneButton.Clickable = !_isCropping;
                DoneButton.Pressed = _isCropping;
            });

        }


        /// <summary>
        /// Fires on each layout change until the layout has a nonzero size, then unsubscribes, so
        /// later relayouts from dragging handles do not put them back in their starting places.
        /// </summary>
        void UpdateLayoutOneTime(object sender, View.LayoutChangeEventArgs e)
        {
            var width = Layout.Width;
            var height = Layout.Height;

            if (width > 0 && height > 0)
            {
                Layout.LayoutChange -= UpdateLayoutOneTime;
                Task.Factory.StartNew(async () =>
                {
                    Rect rect = null;
                    if (_getCropRectTask != null)
                    {
                        // Waits for the detection started in OnResume without blocking the UI
                        // thread; with cropping disabled the task is null and the last _cropRect
                        // is used.
                        await _getCropRectTask;
                    }
                    rect = _cropRect;
                    SetBusy(false);
                    this.Activity?.RunOnUiThread(() =>
                    {
                        // Read on the UI thread after layout, when the image matrix holds the fit
                        // scaling; it must come before PlaceDots because SetPosition clamps with
                        // it.
                        ImageViewBitmapOffset = GetBitmapOffset(ImageView);
                        PlaceDots(rect, width, height);
                        SetDotsVisible(true);

                        // Uses margins instead of GetX/GetY because the new margins from PlaceDots
                        // have not been laid out yet.
                        ConnectAllBefore(width, height);
                    });
                });
            }
        }
        void CreateCropButtons()
        {
            Dots = new ImageView[DotsCount];
            for (int i = 0; i < DotsCount; i++)
            {
                var dot = new ImageView(Activity);
                dot.SetImageResource(Resource.Drawable.circumference);
                dot.Left = 0;
                dot.Top = 0;
                dot.Touch += TouchMeImageViewOnTouch;
                Layout.AddView(dot);
                float density = Activity.BaseContext.Resources.DisplayMetrics.Density;
                // Converts 25 dp to pixels with rounding, e.g. density 3.0 gives 75 px.
                int px = (int)(25 * density + 0.5f);
                dot.LayoutParameters.Width = px;
                dot.LayoutParameters.Height = px;
                // Handles stay hidden until PlaceDots has positioned them.
                dot.Visibility = ViewStates.Invisible;
                Dots[i] = dot;
            }
        }

        void CreateLines()
        {
            Lines = new LineView[DotsCount];
            for (int i = 0; i < DotsCount; i++)
            {
                var line = new LineView(Activity, LineColor, LineStrokeWith);
                Layout.AddView(line);
                Lines[i] = line;
            }

            LineToDots = new Dictionary<LineView, Tuple<ImageView, ImageView>>();
            for (int i = 0; i < DotsCount; i++)
            {
                var startI = i;
                var endI = (i + 1) % DotsCount;

                var line = Lines[i];
                var startDot = Dots[startI];
                var endDot = Dots[endI];

                LineToDots.Add(line, new Tuple<ImageView, ImageView>(startDot, endDot));
            }

            DotToLines = new Dictionary<ImageView, Tuple<LineView, LineView>>();
            for (int i = 0; i < DotsCount; i++)
            {
                // C# % keeps the dividend's sign, so for i = 0 this is -1, and the check below
                // turns it into 3.
                var prevLineI = (i - 1) % DotsCount;
                if (prevLineI < 0)
                {
                    prevLineI = DotsCount + prevLineI;
                }
                var nextLineI = i;
                var dot = Dots[i];
                var prevLine = Lines[prevLineI];
                var nextLine = Lines[nextLineI];

                DotToLines.Add(dot, new Tuple<LineView, LineView>(prevLine, nextLine));
            }


            // The lines were added after the handles and would draw over them; bringing the
            // handles to the front keeps them visible and first to get touches.
            foreach (var dot in Dots)
            {
                dot.BringToFront();
            }
        }

        /// <summary>
        /// Uses raw screen coordinates: Down stores the finger-to-margin distance, clamped to the
        /// ImageView's size, and Move sets margins to finger minus that distance, with SetPosition
        /// clamping the result.
        /// </summary>
        void TouchMeImageViewOnTouch(object sender, View.TouchEventArgs touchEventArgs)
        {
            var dot = sender as ImageView;

            var x = (int)touchEventArgs.Event.RawX;
            var y = (int)touchEventArgs.Event.RawY;

            switch (touchEventArgs.Event.ActionMasked)
            {
                case MotionEventActions.Down:
                    var lay = (RelativeLayout.LayoutParams)dot.LayoutParameters;
                    xDelta = Clamp(x - lay.LeftMargin, 0, ImageView.Width - lay.Width);
                    yDelta = Clamp(y - lay.TopMargin, 0, ImageView.Height - lay.Height);
                    break;
                case MotionEventActions.Move:
                    SetPosition(dot, x - xDelta, y - yDelta);
                    break;

            }
            // Runs for every touch event, so the two edges at this handle follow it during a drag.
            ConnectDot(dot, Layout.Width, Layout.Height);
        }

        /// <summary>
        /// Redraws all four edges from the handles' laid-out positions; each edge is drawn twice
        /// because it touches two handles.
        /// </summary>
        void ConnectAll(float width, float height)
        {
            foreach (var dot in Dots)
            {
                ConnectDot(dot, width, height);
            }
        }
        void ConnectDot(ImageView dot, float width, float height)
        {
            // update only lines connected with dot
            var lines = DotToLines[dot];

            // first line
            var prevLine = lines.Item1;
            var prevDots = LineToDots[prevLine];
            DrawLine(prevLine, prevDots.Item1, prevDots.Item2, width, height);

            // second line
            var nextLine = lines.Item2;
            var nextDots = LineToDots[nextLine];
            DrawLine(nextLine, nextDots.Item1, nextDots.Item2, width, height);
        }

        /// <summary>
        /// Joins the centres of the two handles, using their current laid-out positions plus half
        /// their size.
        /// </summary>
        void DrawLine(LineView line, ImageView prevDot, ImageView nextDot, float width, float height)
        {
            line.StartX = prevDot.GetX() + prevDot.Width / 2;
            line.StartY = prevDot.GetY() + prevDot.Height / 2;
            line.EndX = nextDot.GetX() + nextDot.Width / 2;
            line.EndY = nextDot.GetY() + nextDot.Height / 2;
            // Each line view sits at the layout origin and spans the whole layout, so its end
            // points are in layout coordinates.
            line.SetX(0);
            line.SetY(0);
            ViewGroup.LayoutParams lp = line.LayoutParameters;
            lp.Width = (int)width;
            lp.Height = (int)height;
            line.LayoutParameters = lp;

            line.Invalidate();
        }

        void ConnectAllBefore(float width, float height)
        {
            foreach (var dot in Dots)
            {
                ConnectDotBefore(dot, width, height);
            }
        }
        void ConnectDotBefore(ImageView dot, float width, float height)
        {
            // update only lines connected with dot
            var lines = DotToLines[dot];

            // first line
            var prevLine = lines.Item1;
            var prevDots = LineToDots[prevLine];
            DrawLineBefore(prevLine, prevDots.Item1, prevDots.Item2, width, height);

            // second line
            var nextLine = lines.Item2;
            var nextDots = LineToDots[nextLine];
            DrawLineBefore(nextLine, nextDots.Item1, nextDots.Item2, width, height);

        }

        /// <summary>
        /// Same as DrawLine, but reads the handles' margins, which are already correct straight
        /// after SetPosition and before the next layout pass.
        /// </summary>
        void DrawLineBefore(LineView line, ImageView prevDot, ImageView nextDot, float width, float height)
        {
            var prevLp = ((RelativeLayout.LayoutParams)prevDot.LayoutParameters);
            line.StartX = prevLp.LeftMargin + prevDot.Width / 2;
            line.StartY = prevLp.TopMargin + prevDot.Height / 2;
            var nextLp = ((RelativeLayout.LayoutParams)nextDot.LayoutParameters);
            line.EndX = nextLp.LeftMargin + nextDot.Width / 2;
            line.EndY = nextLp.TopMargin + nextDot.Height / 2;
            line.SetX(0);
            line.SetY(0);
            ViewGroup.LayoutParams lp = line.LayoutParameters;
            lp.Width = (int)width;
            lp.Height = (int)height;
            line.LayoutParameters = lp;

            line.Invalidate();
        }
        /// <summary>
        /// Removes and disposes every handle and line view; the next CropButton press creates fresh
        /// ones and rebuilds both maps.
        /// </summary>
        void ClearCropDotsAndLines()
        {
            foreach (var dot in Dots)
            {
                Layout.RemoveView(dot);
                dot.Dispose();
            }
            foreach (var line in Lines)
            {
                Layout.RemoveView(line);
                line.Dispose();
            }

            Dots = null;
            Lines = null;
        }



        /// <summary>
        /// Takes a rectangle in display-bitmap pixels and converts it to view coordinates; a handle
        /// is placed one handle size outside each corner, e.g. Left 100 with 75 px handles puts
        /// handle 0 at x 25 before clamping.
        /// </summary>
        public void PlaceDots(Rect rect, float width, float height)
        {
            try
            {
                var dotWidth = Dots[0].Width;
                var dotHeight = Dots[0].Height;
                var bitmapWidth = BitmapForEdition.Width;
                var bitmapHeight = BitmapForEdition.Height;

                // An all-zero rectangle, or one whose right and bottom reach within one handle
                // size of the bitmap's edge, is replaced by a rectangle over the whole bitmap.
                if ((rect.Top == 0 && rect.Left == 0 && rect.Right == 0 && rect.Bottom == 0) || (rect.Right >= bitmapWidth - dotWidth && rect.Bottom >= bitmapHeight - dotHeight))
                {
                    rect = new Rect(ImageViewBitmapOffset.Item2, ImageViewBitmapOffset.Item1, BitmapForEdition.Width, BitmapForEdition.Height);
                }

                rect = ConvertFromBitMapCoordinatesToImageView(rect);

                var x = rect.Left - dotWidth;
                var y = rect.Top - dotHeight;
                // left top
                SetPosition(Dots[0], x, y);
                // right top
                x = rect.Right + dotWidth;
                y = rect.Top - dotHeight;
                SetPosition(Dots[1], x, y);
                // right bottom
                x = rect.Right + dotWidth;
                y = rect.Bottom + dotHeight;
                SetPosition(Dots[2], x, y);
                // left bottom
                x = rect.Left - dotWidth;
                y = rect.Bottom + dotHeight;
                SetPosition(Dots[3], x, y);
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Clamps the handle's margins to the displayed bitmap's area and writes them back, so the
        /// next layout pass moves the handle.
        /// </summary>
        public void SetPosition(ImageView view, float x, float y)
        {
            var lp = (RelativeLayout.LayoutParams)view.LayoutParameters;

            // A quarter of the handle width with integer division, e.g. 75 / 2 / 2 = 18.
            var offset = Dots[0].Width / 2 / 2;
            // If the minimum exceeds the maximum, Clamp returns the minimum.
            lp.TopMargin = Clamp((int)y, ImageViewBitmapOffset.Item1 + offset, ImageView.Height - ImageViewBitmapOffset.Item1);
            lp.LeftMargin = Clamp((int)x, ImageViewBitmapOffset.Item2 + offset, ImageView.Width - ImageViewBitmapOffset.Item2);
            view.LayoutParameters = lp;
        }

        /// <summary>
        /// Takes each handle's centre, subtracts the ImageView's margins and the bitmap offset to
        /// get coordinates relative to the displayed bitmap.
        /// </summary>
        Rect CropRect()
        {
            var lp = (RelativeLayout.LayoutParams)ImageView.LayoutParameters;
            Point lt = new Point((int)Dots[0].GetX() + Dots[0].Width / 2 - lp.LeftMargin, (int)Dots[0].GetY() + Dots[0].Height / 2 - lp.TopMargin);
            Point rt = new Point((int)Dots[1].GetX() + Dots[1].Width / 2 - lp.RightMargin, (int)Dots[1].GetY() + Dots[1].Height / 2 - lp.TopMargin);
            Point rb = new Point((int)Dots[2].GetX() + Dots[2].Width / 2 - lp.RightMargin, (int)Dots[2].GetY() + Dots[2].Height / 2 - lp.BottomMargin);
            Point lb = new Point((int)Dots[3].GetX() + Dots[3].Width / 2 - lp.LeftMargin, (int)Dots[3].GetY() + Dots[3].Height / 2 - lp.BottomMargin);

            lt.X -= ImageViewBitmapOffset.Item2;
            lt.Y -= ImageViewBitmapOffset.Item1;

            rt.X -= ImageViewBitmapOffset.Item2;
            rt.Y -= ImageViewBitmapOffset.Item1;

            lb.X -= ImageViewBitmapOffset.Item2;
            lb.Y -= ImageViewBitmapOffset.Item1;

            rb.X -= ImageViewBitmapOffset.Item2;
            rb.Y -= ImageViewBitmapOffset.Item1;

            // Left takes the smaller X of the two left handles, Top the smaller Y of the two top
            // handles, and so on. Each side is clamped to be at least zero.
            var left = lt.X < lb.X ? lt.X : lb.X;
            left = left < 0 ? 0 : left;

            var top = lt.Y < rt.Y ? lt.Y : rt.Y;
            top = top < 0 ? 0 : top;

            var right = rt.X > rb.X ? rt.X : rb.X;
            right = right < 0 ? 0 : right;

            var bottom = lb.Y > rb.Y ? lb.Y : rb.Y;
            bottom = bottom < 0 ? 0 : bottom;

            return new Rect(left, top, right, bottom);
        }

        /// <summary>
        /// Tests the minimum first, so Clamp(5, 10, 3) returns 10.
        /// </summary>
        public static int Clamp(int value, int min, int max)
        {
            return value < min ? min : value > max ? max : value;
        }

        /// <summary>
        /// Divides by the bitmap-to-display scale and adds the offset, e.g. a 540 px bitmap shown
        /// over 1080 px gives scale 0.5, so Left 100 becomes 200 plus the horizontal offset.
        /// </summary>
        Rect ConvertFromBitMapCoordinatesToImageView(Rect rect)
        {
            var imageViewWidth = ImageView.Width - ImageViewBitmapOffset.Item2 * 2;
            var imageViewHeight = ImageView.Height - ImageViewBitmapOffset.Item1 * 2;
            var bitmapWidth = BitmapForEdition.Width;
            var bitmapHeight = BitmapForEdition.Height;

            var widthScale = (float)bitmapWidth / imageViewWidth;
            var heightScale = (float)bitmapHeight / imageViewHeight;
            return new Rect
            {
                Right = (int)(rect.Right / widthScale) + ImageViewBitmapOffset.Item2,
                Left = (int)(rect.Left / widthScale) + ImageViewBitmapOffset.Item2,
                Bottom = (int)(rect.Bottom / heightScale) + ImageViewBitmapOffset.Item1,
                Top = (int)(rect.Top / heightScale) + ImageViewBitmapOffset.Item1
            };
        }
          
        void SetDotsVisible(bool visible)
        {
            foreach (var d in Dots)
            {
                d.Visibility = visible ? ViewStates.Visible : ViewStates.Invisible;
            }
        }

        /// <summary>
        /// Reads the translate entries of the image matrix and returns them as (Y, X), the gap
        /// between the view's edge and the scaled bitmap.
        /// </summary>
        public static Tuple<int, int> GetBitmapOffset(ImageView img)
        {
            float[] f = new float[9];
            img.ImageMatrix.GetValues(f);

            return new Tuple<int, int>((int)f[Android.Graphics.Matrix.MtransY], (int)f[Android.Graphics.Matrix.MtransX]);
        }


        /// <summary>
        /// Converts the bitmap to an OpenCV Mat, makes it grayscale and blurs it with a 5x5
        /// Gaussian, then applies an inverted binary threshold at 130 so pixels at or below it
        /// become foreground.
        /// </summary>
        public static Rect findRectangle(Bitmap bmp)
        {
            Org.Opencv.Core.Mat imgSource = new Org.Opencv.Core.Mat();
            Org.Opencv.Android.Utils.BitmapToMat(bmp, imgSource);

            Org.Opencv.Core.Mat modifiedImage = new Org.Opencv.Core.Mat();
            Org.Opencv.Imgproc.Imgproc.CvtColor(imgSource, modifiedImage, Org.Opencv.Imgproc.Imgproc.ColorBgr2gray);
            Org.Opencv.Imgproc.Imgproc.GaussianBlur(modifiedImage, modifiedImage, new Org.Opencv.Core.Size(5d, 5d), 0, 0);

            Org.Opencv.Core.Mat outputImage = new Org.Opencv.Core.Mat();
            Org.Opencv.Imgproc.Imgproc.Threshold(modifiedImage, outputImage, 130, 255, Org.Opencv.Imgproc.Imgproc.ThreshBinaryInv);

            Org.Opencv.Core.Mat labels = new Org.Opencv.Core.Mat();
            Org.Opencv.Core.Mat stats = new Org.Opencv.Core.Mat();
            Org.Opencv.Core.Mat centroids = new Org.Opencv.Core.Mat();

            // Labels connected foreground regions; each row of stats holds left, top, width,
            // height and area, and label 0 is the background, which the loop skips.
            var nLabels = Org.Opencv.Imgproc.Imgproc.ConnectedComponentsWithStats(outputImage, labels, stats, centroids);

            for (var i = 1; i < nLabels; ++i)
            {
                int _left = System.Convert.ToInt32(stats.Get(i, 0)[0]);
                int _top = System.Convert.ToInt32(stats.Get(i, 1)[0]);
                double _width = stats.Get(i, 2)[0];
                double _height = stats.Get(i, 3)[0];
                int _size = System.Convert.ToInt32(stats.Get(i, 4)[0]);
                double aspectRatio = _width / _height;

                // The first region with an area strictly between 500 and 2000 pixels and a
                // width-to-height ratio strictly between 0.9 and 1.1 is returned.
                if (_size > 500 && _size < 2000 && (aspectRatio > 0.9 && aspectRatio < 1.1))
                {
                    // The Rect is built from left, top, right and bottom, where right and bottom
                    // add the blob's size. For example, a blob at
                    // (300, 200) sized 30x30 gives Rect(300, 200, 330, 230).
                    return new Rect(_left, _top, _left + System.Convert.ToInt32(_width), _top + System.Convert.ToInt32(_height));
                }
            }

            // No region matched; the caller in OnResume catches this and stores an empty Rect.
            throw new Exception();
        }
    }
}
