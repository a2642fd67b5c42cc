/*
 * Screen for capturing a handwritten signature for a form's SignatureInput. OnResume reads the
 * input from Parameter, forces landscape, and attaches the save and clear handlers and the
 * bindings for help text and stroke style; OnPause undoes each step, so the two methods must stay
 * paired. Saving checks HasMinimumLines, locks the UI, renders the pad onto a white JPEG in the
 * cache directory, tags it with GPS and time EXIF data, reads the bytes back and hands them to
 * SignatureTakenCommand on the UI thread.
 */
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content.PM;
using Android.Media;
using Android.OS;
using Android.Views;
using Android.Widget;
using GalaSoft.MvvmLight.Helpers;
using PrideFen.Core.Forms.FormInputs;
using PrideFen.Core.Services.Interfaces;
using PrideFen.Core.ViewModels;
using PrideFen.Droid.Services;
using PCLStorage;
using Xamarin.Controls;
using Binding = GalaSoft.MvvmLight.Helpers.Binding;
using Image = PrideFen.Core.Models.EForms.FieldGroups.Fields.Image;
using PrideFen.Core;
using PrideFen.Droid.Activities;

namespace PrideFen.Droid
{
    public class SignatureCaptureFragment : XFragment, IParameter
    {

        /// <summary>
        /// Resolves the shared SignatureCapture view model from the locator. _viewModel is an `as`
        /// cast, so it is null if the locator returns another type.
        /// </summary>
        internal override XViewModel __viewModel__ => App.Locator.SignatureCapture;

        private SignatureCaptureViewModel _viewModel => __viewModel__ as SignatureCaptureViewModel;


        //Controls
        private SignaturePadView _signaturePadView;
        private ImageView _saveButton;
        private ImageView _clearButton;
        private ProgressBar _progressBar;
        private RelativeLayout _mainLayout;
        private TextView _helpTextView;

        //Bindings
        private Binding _helpTextBinding, _strokeWidthBinding, _strokeColorBinding;

        /// <summary>
        /// OnResume reads this on every resume as a SignatureInput, so Input becomes null when it
        /// holds any other type.
        /// </summary>
        public object Parameter { get; set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.SignatureCaptureLayout, container, false);

            _signaturePadView = view.FindViewById<SignaturePadView>(Resource.Id.SignaturePadView);
            _saveButton = view.FindViewById<ImageView>(Resource.Id.saveSignature);
            _clearButton = view.FindViewById<ImageView>(Resource.Id.clearSignature);
            _progressBar = view.FindViewById<ProgressBar>(Resource.Id.ReadingFormProgressBar);
            _mainLayout = view.FindViewById<RelativeLayout>(Resource.Id.MainLayout);
            _helpTextView = view.FindViewById<TextView>(Resource.Id.HelpTextView);

            // Strips the pad's built-in clear label, signature line, prompt and caption so only
            // the drawing surface is left. The transparent color lets the signature_box drawable
            // show through.
            _signaturePadView.RemoveView(_signaturePadView.ClearLabel);
            _signaturePadView.RemoveView(_signaturePadView.SignatureLine);
            _signaturePadView.RemoveView(_signaturePadView.SignaturePrompt);
            _signaturePadView.RemoveView(_signaturePadView.Caption);
            _signaturePadView.BackgroundColor = Android.Graphics.Color.Transparent;
            _signaturePadView.SetBackgroundResource(Resource.Drawable.signature_box);
            // These are initial stroke values; the bindings attached in OnResume push the view
            // model's StrokeWidth and StrokeColor over them.
            _signaturePadView.StrokeWidth = 4;
            _signaturePadView.StrokeColor = Resources.GetColor(Resource.Color.colorAccent);

            HasOptionsMenu = false;
            return view;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            // The info menu is inflated only when there is help text to show.
            if (!string.IsNullOrEmpty(_viewModel.HelpText))
            {
                inflater.Inflate(Resource.Menu.FormSettingsMenu, menu);
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.myInformation:
                    {
                        _viewModel.ShowInfoDialog(_viewModel.HelpText ?? "");
                        return true;
                    }
            }
            return base.OnOptionsItemSelected(item);
        }

        public override void OnResume()
        {
            Activity.ActionBar?.SetDisplayHomeAsUpEnabled(true);
            Activity.ActionBar?.SetDisplayShowHomeEnabled(true);
            Activity.ActionBar?.SetHomeButtonEnabled(true);
            Activity.ActionBar?.Show();

            // Refreshed on every resume, so the view model targets the input the fragment was last
            // given.
            _viewModel.Input = Parameter as SignatureInput;
            Activity.RequestedOrientation = ScreenOrientation.SensorLandscape;
            // Handlers are added on each resume and removed in OnPause. Without the removal, a
            // second resume would subscribe them twice and one tap would start two saves.
            _saveButton.Click += SaveSignature;
            _clearButton.Click += ClearSignature;
            // Each binding is kept in a field so OnPause can Detach it. Each WhenSourceChanges
            // action copies the view-model value onto the widget when the source property changes.
            _helpTextBinding = this.SetBinding(() => _viewModel.HelpText).WhenSourceChanges(() =>
            {
                _helpTextView.Text = _viewModel.HelpText ?? "";
            });

            _strokeColorBinding = this.SetBinding(() => _viewModel.StrokeColor)
                .WhenSourceChanges(() => { _signaturePadView.StrokeColor = new Android.Graphics.Color(_viewModel.StrokeColor); });

            _strokeWidthBinding = this.SetBinding(() => _viewModel.StrokeWidth)
                .WhenSourceChanges(() => { _signaturePadView.StrokeWidth = _viewModel.StrokeWidth; });

            base.OnResume();
        }

        public override void OnPause()
        {
            // Restores portrait, undoing the SensorLandscape set in OnResume.
            Activity.RequestedOrientation = ScreenOrientation.Portrait;
            _saveButton.Click -= SaveSignature;
            _clearButton.Click -= ClearSignature;
            _helpTextBinding.Detach();
            _strokeColorBinding.Detach();
            _strokeWidthBinding.Detach();
            base.OnPause();
        }

        /// <summary>
        /// Draws the pad image over a white fill on a bitmap of the same size, because JPEG stores
        /// no transparency and the signature's clear areas would lose their background. The JPEG
        /// goes to a fixed "tmpfile" in the cache directory, overwritten on each call, so the EXIF
        /// tags can be written in place before the file is read back.
        /// </summary>
        public async Task<byte[]> GetImage()
        {
            var path = Activity.CacheDir;
            var tmpfilename = System.IO.Path.Combine(path.AbsolutePath, "tmpfile");

            var signatureBitmap = _signaturePadView.GetImage(true, true);
            var finalBitmap = Android.Graphics.Bitmap.CreateBitmap(signatureBitmap.Width, signatureBitmap.Height,
                signatureBitmap.GetConfig());
            var canvas = new Android.Graphics.Canvas(finalBitmap);
            canvas.DrawColor(Android.Graphics.Color.White);
            canvas.DrawBitmap(signatureBitmap, 0, 0, null);
            await finalBitmap.Save(tmpfilename, Android.Graphics.Bitmap.CompressFormat.Jpeg);

            //Saving exif stuff follows
            var location = await _viewModel.GetLocation();
            // The location from GetLocation must be non-null. Latitude and longitude are stored
            // unsigned, with the sign carried by the N/S and E/W reference tags.
            var exif = new ExifInterface(tmpfilename);
            exif.SetAttribute(ExifInterface.TagGpsLatitude, ToExifRational(location.Latitude));
            exif.SetAttribute(ExifInterface.TagGpsLatitudeRef, location.Latitude < 0 ? "S" : "N");
            exif.SetAttribute(ExifInterface.TagGpsLongitude, ToExifRational(location.Longitude));
            exif.SetAttribute(ExifInterface.TagGpsLongitudeRef, location.Longitude < 0 ? "W" : "E");
            // The timestamp is the local DateTime.Now, formatted with the current culture.
            exif.SetAttribute(ExifInterface.TagDatetime, System.DateTime.Now.ToString());
            exif.SaveAttributes();
            exif.Dispose();

            return BitmapExtensions.Load(tmpfilename);

        }

        /// <summary>
        /// Converts a coordinate to the EXIF "deg/1,min/1,sec/1000" form and drops the sign.
        /// Example: -8.6111 gives 8 degrees; 0.6111×60 = 36.666 gives 36 minutes; 0.666×60×1000 ≈
        /// 39960, so the result is "8/1,36/1,39960/1000".
        /// </summary>
        private static string ToExifRational(double value)
        {
            value = System.Math.Abs(value);
            var degrees = (int)value;
            value = (value - degrees) * 60;
            var minutes = (int)value;
            var seconds = (long)System.Math.Round((value - minutes) * 60 * 1000);
            return degrees + "/1," + minutes + "/1," + seconds + "/1000";
        }

        /// <summary>
        /// Rejects a signature with too little drawn content first and shows the view model's
        /// message. Otherwise it disables the pad and buttons, dims the layout and shows the
        /// progress bar, so no edit or second save can start while GetImage runs.
        /// </summary>
        private void SaveSignature(object sender, System.EventArgs e)
        {
            if (!HasMinimumLines(_signaturePadView.Points))
            {
                Toast.MakeText(Activity, _viewModel.InvalidSignatureMessage, ToastLength.Short).Show();
                return;
            }

            if (!_signaturePadView.IsBlank)
            {
                var imageData = default(byte[]);

                Activity.ActionBar?.SetDisplayHomeAsUpEnabled(false);
                Activity.ActionBar?.SetDisplayShowHomeEnabled(false);
                Activity.ActionBar?.SetHomeButtonEnabled(false);
                _progressBar.Visibility = ViewStates.Visible;
                _mainLayout.Alpha = 0.5f;
                _signaturePadView.Enabled = false;
                _clearButton.Enabled = false;
                _saveButton.Enabled = false;

                // GetImage runs off the UI thread. Any exception is logged and becomes a null
                // result, so the UI is still restored afterwards.
                Task.Factory.StartNew(async () =>
                {
                    try
                    {
                        imageData = await GetImage();
                    }
                    catch (System.Exception ex)
                    {
                        imageData = null;
                        Android.Util.Log.Error("SignatureCapture", ex.ToString());
                    }
                    // The fragment may have been detached while the image was built. With no host
                    // activity there is no UI thread to post to, so the restore step is skipped.
                    if (Activity != null)
                    {
                        Activity?.RunOnUiThread(() =>
                        {
                            _progressBar.Visibility = ViewStates.Gone;
                            _mainLayout.Alpha = 1;

                            Activity?.ActionBar?.SetDisplayHomeAsUpEnabled(true);
                            if (imageData != null)
                            {
                                // The command fires only when bytes were produced. On failure the
                                // user just gets an enabled pad back.
                                _viewModel.SignatureTakenCommand.Execute(new Image() { image = imageData, MimeType = "image/png" });
                            }
                            _signaturePadView.Enabled = true;
                            _clearButton.Enabled = true;
                            _saveButton.Enabled = true;
                        });
                    }
                });
            }
        }

        private void ClearSignature(object sender, System.EventArgs e)
        {
            _signaturePadView.Clear();
        }

        /// <summary>
        /// Treats points as strokes separated by PointF.Empty and counts the points strictly
        /// between separators, which is one fewer than the stroke's length. Strokes counting 15 or
        /// fewer are ignored, and true is returned once the total passes 100. Example: a 60-point
        /// stroke, a separator, then a 50-point stroke counts 59 + 49 = 108 and passes.
        /// </summary>
        private bool HasMinimumLines(System.Drawing.PointF[] points)
        {
            var nrPoints = 0;

            if (points == null || !points.Any())
            {
                return false;
            }

            int i = 0;
            // With no separator at all, IndexOf gives -1 and the first pass counts nothing. The
            // next search then sets startCount to the array length, so the whole array is counted
            // as one stroke.
            int startCount = points.ToList().IndexOf(System.Drawing.PointF.Empty);

            do
            {
                var nrPoints_ = 0;

                for (int j = i + 1; j < startCount; j++)
                {
                    nrPoints_++;
                }

                // Steps past the separator. If that reaches the last element or beyond, startCount
                // is set equal to i, which ends the loop once this segment is tallied.
                i = startCount + 1;
                if (i < points.Count() - 1)
                {
                    startCount = points.ToList().IndexOf(System.Drawing.PointF.Empty, i);
                    if (startCount == -1)
                    {
                        startCount = points.Count();
                    }
                }
                else
                {
                    startCount = i;
                }


                if (nrPoints_ > 15)
                {
                    nrPoints += nrPoints_;

                    if (nrPoints > 100)
                    {
                        return true;
                    }
                }
            } while (i < startCount);


            return false;
        }
    }
}
