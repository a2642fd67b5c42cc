/*
 * Runs a still-photo capture screen on the legacy Android Camera API. The preview is drawn into a
 * TextureView, and each shutter press takes one JPEG, after an autofocus pass unless focus is
 * fixed. Control runs OnResume → OnSurfaceTextureAvailable (opens the camera, picks picture and
 * preview sizes, focus mode and colour effect, then starts the preview and optional face
 * detection) → TakePictureButtonOnClick → OnAutoFocus → OnPictureTaken → ImageCaptured.
 * ImageCaptured rotates the bytes, can run an OpenCV crop check, wraps the result in an Image and
 * lets the view model accept or reject it. The flags _isTakingPicture and _canTakePhoto, plus the
 * static _faceView and cardBoundBox, carry state between these callbacks. OnPause undoes what
 * OnResume wires and releases the camera.
 */
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Hardware;
using Android.OS;
using Android.Renderscripts;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Widget;
using GalaSoft.MvvmLight.Helpers;
using Org.Opencv.Android;
using Org.Opencv.Core;
using Org.Opencv.Imgproc;
using PrideFen.Core.Forms.FormInputs.FormComponents;
using PrideFen.Core.Models.EForms.FieldGroups;
using PrideFen.Core.Models.EForms.FieldGroups.Fields;
using PrideFen.Core.Models.Inputs.Configurations;
using PrideFen.Core.ViewModels;
using PrideFen.Droid.Fragments;
using PrideFen.Droid.Helpers;
using PrideFen.Droid.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

using C = Android.Graphics.Bitmap.CompressFormat;
using Size = Android.Hardware.Camera.Size;
using Camera = Android.Hardware.Camera;
using Point = Org.Opencv.Core.Point;
using Rect = Org.Opencv.Core.Rect;
using PrideFen.Core.Services.Interfaces;

using System.IO;
using Android.Bluetooth;
using Orientation = PrideFen.Core.Models.Inputs.Configurations.Orientation;

namespace PrideFen.Droid.Fragments
{
    using Core = Org.Opencv.Core.Core;

    /// <summary>
    /// The fragment implements the texture, autofocus, picture, shutter and face-detection
    /// callbacks itself, so it passes `this` straight to the Camera. IParameter lets the navigation
    /// layer hand in the ImageComponent that configures the capture.
    /// </summary>
    public class ImageCaptureFragment : XFragment, TextureView.ISurfaceTextureListener, SurfaceTexture.IOnFrameAvailableListener, Camera.IAutoFocusCallback, Camera.IPictureCallback, Camera.IShutterCallback, Camera.IFaceDetectionListener, IParameter
    {
        /// <summary>
        /// Opened in OnSurfaceTextureAvailable and released in OnPause. Many handlers dereference
        /// it directly and rely on their surrounding catch blocks while it is still null.
        /// </summary>
        private Camera _camera;

        /// <summary>
        /// Filled from the camera's SupportedPreviewSizes. _previewSize is the entry
        /// GetOptimalPreviewSize picks for the current TextureView size.
        /// </summary>
        private IList<Size> _previewSizes;
        private Size _previewSize;

        /// <summary>
        /// Holds the focus mode chosen in OnSurfaceTextureAvailable. TakePictureButtonOnClick
        /// shoots at once only when this equals FocusModeFixed; any other value makes the shot wait
        /// for a successful OnAutoFocus.
        /// </summary>
        private string _focusMode = "";

        private List<byte[]> _localFrameBuffers = new List<byte[]>();

        private ImageButton FlashButton { get; set; }
        private ImageButton TakePictureButton { get; set; }
        private ProgressBar ProgressBar { get; set; }

        /// <summary>
        /// The face overlay is added to this layout on top of the TextureView when face detection
        /// is on.
        /// </summary>
        public RelativeLayout _relativeLayout { get; set; }
        private TextureView _textureView;

        private Android.Views.View HelpButton { get; set; }

        private TextView OrientationPortraitTextView;
        private TextView OrientationLanscapeTextView;
        private TextView OrientationReversedLanscapeTextView;

        /// <summary>
        /// Set through Parameter. OnResume and OnSurfaceTextureAvailable both read its
        /// Configuration without a null check, so Parameter must be assigned before the fragment
        /// resumes.
        /// </summary>
        private ImageComponent _imageComponent;

        /// <summary>
        /// Tracks the physical pose of the device, not the requested activity orientation, which
        /// OnResume pins to portrait. ImageCaptured uses it to decide how far to rotate the JPEG
        /// bytes.
        /// </summary>
        private ScreenOrientation CurrentOrientation = ScreenOrientation.Portrait;

        private OrientationListener _orientationListener;

        /// <summary>
        /// Resolved from App.Locator on each access. _viewModel is null if the locator returns
        /// another view model type, because it uses `as`.
        /// </summary>
        internal override XViewModel __viewModel__ => App.Locator.ImageCapture;
        public ImageCaptureViewModel _viewModel => __viewModel__ as ImageCaptureViewModel;

        /// <summary>
        /// Static so that the static SetCameraDisplayOrientation can rotate the overlay too. It is
        /// created in OnCreateView only when CheckFaceDetection is true.
        /// </summary>
        static FaceOverlayView _faceView;

        /// <summary>
        /// Gate for the shutter button. It is false while face detection waits for an acceptable
        /// face, and it is set by OnFaceDetection, OnSurfaceTextureAvailable and ImageCaptured.
        /// </summary>
        bool _canTakePhoto;

        object _parameter;
        /// <summary>
        /// A null value leaves the previous _imageComponent in place. A non-null value that is not
        /// an ImageComponent sets _imageComponent to null through the `as` cast.
        /// </summary>
        public object Parameter
        {
            get => _parameter;
            set
            {
                _parameter = value;
                if (_parameter != null)
                {
                    _imageComponent = _parameter as ImageComponent;
                }
            }
        }


        /// <summary>
        /// Inflates the layout, looks up the controls, and wires flash toggling and tap-to-focus.
        /// The shutter click is wired in OnResume instead, so that it pairs with the removal in
        /// OnPause.
        /// </summary>
        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.camera_view, container, false);

            _relativeLayout = view.FindViewById<RelativeLayout>(Resource.Id.cameraSurfaceRelativeLayout);

            _textureView = view.FindViewById<TextureView>(Resource.Id.cropCameraSurfaceView);
            if (_viewModel.CheckFaceDetection)
            {
                _faceView = new FaceOverlayView(Activity);
                // -1 is MatchParent for both dimensions, so the overlay covers the whole camera
                // layout.
                _relativeLayout.AddView(_faceView, new ViewGroup.LayoutParams(-1, -1));
            }
            TakePictureButton = view.FindViewById<ImageButton>(Resource.Id.takePictureButton);
            FlashButton = view.FindViewById<ImageButton>(Resource.Id.flashButton);

            OrientationPortraitTextView = view.FindViewById<TextView>(Resource.Id.orientationPortraitTextView);
            OrientationLanscapeTextView = view.FindViewById<TextView>(Resource.Id.orientationLandscapeTextView);
            OrientationReversedLanscapeTextView = view.FindViewById<TextView>(Resource.Id.orientationReverseLandscapeTextView);

            HelpButton = view.FindViewById(Resource.Id.helpButton);

            ProgressBar = view.FindViewById<ProgressBar>(Resource.Id.progressBar);

            HelpButton.SetCommand("Click", _viewModel.ShowTutorialCommand);

            // OnSurfaceTextureAvailable fires through this listener once the texture is ready.
            // OnResume also calls it directly when the texture already exists.
            _textureView.SurfaceTextureListener = this;
            // Cleared on every new view, so a flag left over from an earlier capture cannot block
            // the shutter or tap-to-focus.
            _isTakingPicture = false;

            FlashButton.Click += (sender, e) =>
            {
                try
                {
                    // Toggles by reading the live mode: "off" gives flashOn = true and sets torch,
                    // and "torch" gives false and sets off. The icon swap comes after
                    // SetParameters, so when a camera call throws (for example, _camera is still
                    // null) the catch leaves the icon matching the unchanged mode.
                    var parameters = _camera.GetParameters();
                    var flashOn = !(parameters.FlashMode == "torch");
                    parameters.FlashMode = flashOn ? Camera.Parameters.FlashModeTorch : Camera.Parameters.FlashModeOff;
                    _camera.SetParameters(parameters);
                    ((ImageView)FlashButton).SetImageResource(flashOn ? Resource.Drawable.flashlight : Resource.Drawable.camera_flashlight);
                }
                catch (Exception)
                {

                }
            };

            _textureView.Click += (sender, args) =>
            {
                // Taps are ignored during a capture. Otherwise a focus that succeeds while
                // _isTakingPicture is true would make OnAutoFocus call TakePicture a second time.
                if (!_isTakingPicture)
                {
                    try
                    {
                        TryAutoFocus(_camera);
                    }
                    catch (Exception)
                    {

                    }
                }
            };

            // Without this, the fragment never gets OnCreateOptionsMenu or OnOptionsItemSelected.
            HasOptionsMenu = true;

            return view;
        }

        /// <summary>
        /// _isTakingPicture debounces repeated presses. With fixed focus the shot is taken at once;
        /// otherwise autofocus starts and OnAutoFocus takes the shot on success. In both branches a
        /// 5-second background timer clears the flag, so a focus that never succeeds cannot lock
        /// the shutter for good.
        /// </summary>
        private void TakePictureButtonOnClick(object sender, EventArgs eventArgs)
        {
            try
            {
                if (!_isTakingPicture)
                {
                    _isTakingPicture = true;

                    if (_focusMode == Camera.Parameters.FocusModeFixed)
                    {
                        Task.Run(async () =>
                        {
                            await Task.Delay(TimeSpan.FromSeconds(5));
                            // This clears the flag 5 s after the press whether or not the picture
                            // has finished processing. ImageCaptured also clears it on its
                            // rejection and error paths.
                            _isTakingPicture = false;
                        });
                        // Cancelling a pending autofocus (for example, one started by a tap) stops
                        // it from reaching OnAutoFocus while _isTakingPicture is true and
                        // triggering a second TakePicture.
                        TryCancelAutofocus(_camera);
                        // Only the JPEG callback, the fourth argument, is supplied; the shutter,
                        // raw and postview callbacks are null.
                        _camera.TakePicture(null, null, null, this);
                    }
                    else
                    {
                        Task.Run(async () =>
                        {
                            await Task.Delay(TimeSpan.FromSeconds(5));
                            // When the focus never reports success, this stops it and frees the
                            // shutter. Without it, the button would stay blocked because
                            // OnAutoFocus does not shoot on failure.
                            TryCancelAutofocus(_camera);
                            _isTakingPicture = false;
                        });
                        TryAutoFocus(_camera);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Requires _imageComponent to be set. The activity is pinned to portrait, and
        /// CurrentOrientation starts as Portrait, or as Landscape with the buttons turned 90° when
        /// the configuration asks for landscape. The hint labels, busy binding and orientation
        /// listener are all created here and torn down in OnPause.
        /// </summary>
        public override void OnResume()
        {
            Activity.ActionBar?.SetDisplayHomeAsUpEnabled(true);
            Activity.ActionBar?.Hide();

            ImageCaptureConfiguration configuration = _imageComponent.Configuration;

            TakePictureButton.Click += TakePictureButtonOnClick;

            _viewModel.Type = _imageComponent.Title;

            Activity.RequestedOrientation = ScreenOrientation.Portrait;

            CurrentOrientation = Activity.RequestedOrientation;

            if (configuration.DeviceOrientation == Orientation.Landscape)
            {
                FlashButton.Rotation = 90;
                HelpButton.Rotation = 90;
                CurrentOrientation = ScreenOrientation.Landscape;
            }

            var localizationService = GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<ILocalizationService>();

            // A TextureView that survived the pause does not fire its availability callback again.
            // Calling the handler here reopens the camera that OnPause released.
            if (_textureView.IsAvailable)
            {
                OnSurfaceTextureAvailable(_textureView.SurfaceTexture, _textureView.Width, _textureView.Height);
            }

            OrientationPortraitTextView.Text = localizationService.GetTextFor(LocalizationConstants.LC.camera_orientation_portrait);
            // Both landscape hints show the same landscape text; only their visibility arguments
            // differ below.
            OrientationReversedLanscapeTextView.Text = localizationService.GetTextFor(LocalizationConstants.LC.camera_orientation_lanscape);
            OrientationLanscapeTextView.Text = localizationService.GetTextFor(LocalizationConstants.LC.camera_orientation_lanscape);

            // The initial hint state follows CurrentOrientation. The hint for the current pose
            // gets the 0→100 SetAlpha arguments, and the others get 100→0.
            if (CurrentOrientation == ScreenOrientation.Portrait || CurrentOrientation == ScreenOrientation.ReversePortrait)
            {
                OrientationPortraitTextView.SetAlpha(0, 100, 1);
                OrientationLanscapeTextView.SetAlpha(100, 0, 1);
                OrientationReversedLanscapeTextView.SetAlpha(100, 0, 1);
            }
            else
            {
                if (CurrentOrientation == ScreenOrientation.Landscape)
                {
                    OrientationLanscapeTextView.SetAlpha(0, 100, 1);
                    OrientationReversedLanscapeTextView.SetAlpha(100, 0, 1);
                }
                else
                {
                    OrientationReversedLanscapeTextView.SetAlpha(0, 100, 1);
                    OrientationLanscapeTextView.SetAlpha(100, 0, 1);
                }

                OrientationPortraitTextView.SetAlpha(100, 0, 1);
            }

            // On the first resume _camera is usually still null, because the surface is not ready
            // yet, so this returns early. OnSurfaceTextureAvailable repeats the call once the
            // camera is open.
            SetCameraDisplayOrientation(Activity, _cameraID, _camera);

            // Recreated on every resume and detached in OnPause. SetBusy switches to the UI thread
            // itself, because the source change can arrive from any thread.
            _isBusyBinding = this.SetBinding(() => _viewModel.IsBusy)
               .WhenSourceChanges(() => SetBusy(_viewModel.IsBusy));

            _orientationListener = new OrientationListener(Activity);
            var c = _orientationListener.CanDetectOrientation();

            _orientationListener.OrientationChanged += OnOrientationChanged;

            // The listener runs only when the sensor can report and the configuration is Portrait.
            // Landscape-configured captures keep CurrentOrientation fixed at Landscape.
            if (c && configuration.DeviceOrientation == Orientation.Portrait)
            {
                _orientationListener.Enable();
            }

            base.OnResume();
        }

        /// <summary>
        /// Maps sensor degrees to a pose in 90° sectors: 10 → Portrait, 300 → Landscape, 180 →
        /// ReversePortrait, 100 → ReverseLandscape. -1, meaning no reading, and the exact value 45
        /// match no branch and keep the current pose.
        /// </summary>
        private void OnOrientationChanged(object sender, int orientation)
        {
            var newOrientation = CurrentOrientation;

            if (orientation != -1)
            {
                if (orientation >= 315 || orientation < 45)
                {
                    newOrientation = ScreenOrientation.Portrait;
                }
                else if (orientation < 315 && orientation >= 225)
                {
                    newOrientation = ScreenOrientation.Landscape;
                }
                else if (orientation < 225 && orientation >= 135)
                {
                    newOrientation = ScreenOrientation.ReversePortrait;
                }
                else if (orientation < 135 && orientation > 45)
                {
                    newOrientation = ScreenOrientation.ReverseLandscape;
                }
            }

            if (CurrentOrientation != newOrientation)
            {
                var oldDegrees = OrientationDegrees(CurrentOrientation);
                var newDegrees = OrientationDegrees(newOrientation);

                // Keeps the button animation on the short way round. From Portrait (0) to
                // ReverseLandscape (270) the gap is 270, so the target becomes -90. From
                // ReverseLandscape (270) to Portrait (0) the target becomes 270 + 90 = 360.
                if (Math.Abs(oldDegrees - newDegrees) > 180)
                {
                    newDegrees = oldDegrees == 0 ? -90 : oldDegrees + 90;
                }

                FlashButton.RotateDegrees(oldDegrees, newDegrees, 500);
                HelpButton.RotateDegrees(oldDegrees, newDegrees, 500);

                // Both portrait poses share the portrait hint, turned 180° for ReversePortrait.
                // The two landscape hints get the 0,0 arguments.
                if (newOrientation == ScreenOrientation.Portrait || newOrientation == ScreenOrientation.ReversePortrait)
                {
                    if (newOrientation == ScreenOrientation.ReversePortrait)
                    {
                        OrientationPortraitTextView.RotateDegrees(180, 180, 250);
                    }
                    else
                    {
                        OrientationPortraitTextView.RotateDegrees(0, 0, 250);
                    } 
                    
                    OrientationLanscapeTextView.SetAlpha(0, 0, 250);
                    OrientationReversedLanscapeTextView.SetAlpha(0, 0, 250);
                }
                else
                {
                    // Only the hint matching the new landscape side gets the 0→100 arguments; the
                    // other landscape hint and the portrait hint get 0,0.
                    if (newOrientation == ScreenOrientation.Landscape)
                    {
                        OrientationLanscapeTextView.SetAlpha(0, 100, 250);
                        OrientationReversedLanscapeTextView.SetAlpha(0, 0, 250);
                    }
                    else
                    {
                        OrientationLanscapeTextView.SetAlpha(0, 0, 250);
                        OrientationReversedLanscapeTextView.SetAlpha(0, 100, 250);
                    }

                    OrientationPortraitTextView.SetAlpha(0, 0, 250);
                }

                // Updated last, so the next reading is compared against this pose and
                // ImageCaptured rotates by it.
                CurrentOrientation = newOrientation;
            }
        }

        /// <summary>
        /// Created in OnResume and detached in OnPause. The two calls must stay paired, or each
        /// resume would add another live binding.
        /// </summary>
        private GalaSoft.MvvmLight.Helpers.Binding _isBusyBinding;

        /// <summary>
        /// Reverses OnResume's wiring and frees the camera. If the camera never opened,
        /// _camera.StopPreview throws a NullReferenceException, which the catch absorbs.
        /// </summary>
        public override void OnPause()
        {
            base.OnPause();

            _isBusyBinding.Detach();
            _orientationListener.Disable();
            _orientationListener.Dispose();
            _orientationListener = null;

            // Matches the += in OnResume. Without it, each resume would add another handler and a
            // single press would run the click logic more than once.
            TakePictureButton.Click -= TakePictureButtonOnClick;

            try
            {
                // Stopped under the same condition that started it in OnSurfaceTextureAvailable
                // and ImageCaptured.
                if (_viewModel.CheckFaceDetection && _camera?.GetParameters()?.MaxNumDetectedFaces > 0)
                {
                    _camera.StopFaceDetection();
                    _camera.SetFaceDetectionListener(null);
                }
                _camera.StopPreview();
                _camera.SetPreviewCallback(null);
                // Release frees the device so that the Camera.Open in the next
                // OnSurfaceTextureAvailable can succeed.
                _camera.Release();
            }
            catch (Exception)
            {

            }
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.camera, menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Home acts as Back; the help item runs the same tutorial command as HelpButton.
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    Activity.OnBackPressed();
                    return true;
                case Resource.Id.cameraHelp:
                    _viewModel.ShowTutorialCommand.Execute(null);
                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }

        /// <summary>
        /// Index from FindBackFacingCameraID, or -1 when no back camera exists. The display and
        /// JPEG rotation calculations use it.
        /// </summary>
        int _cameraID;

        /// <summary>
        /// Camera.Open() without an argument opens the first back-facing camera. Parameter setup
        /// has its own try, so if it fails the preview still starts, with the camera's defaults. If
        /// the camera cannot be opened, the outer catch returns silently and leaves _camera
        /// unchanged.
        /// </summary>
        public void OnSurfaceTextureAvailable(SurfaceTexture surface, int w, int h)
        {
            try
            {
                _camera = Camera.Open();
                _cameraID = FindBackFacingCameraID();

                ImageCaptureConfiguration configuration = _imageComponent.Configuration;

                // Try and get the optimal preview size
                try
                {
                    var parameters = _camera.GetParameters();

                    // Picks the largest picture by pixel count: 4032×3024 (about 12.2 M) beats
                    // 3840×2160 (about 8.3 M). An empty list gives null, and the size is then left
                    // alone.
                    var bestPictureSize = parameters.SupportedPictureSizes
                        .OrderByDescending(s => s.Width * s.Height)
                        .FirstOrDefault();

                    if (bestPictureSize != null)
                        parameters.SetPictureSize(bestPictureSize.Width, bestPictureSize.Height);

                    // With AutoFocus on, the order of preference is Macro, then Auto, then Fixed;
                    // with it off, the mode is Fixed. Only Auto triggers an initial focus below,
                    // and only Fixed lets the shutter skip focusing.
                    _focusMode = configuration.AutoFocus ? Camera.Parameters.FocusModeMacro : Camera.Parameters.FocusModeFixed;

                    if (configuration.AutoFocus && !parameters.SupportedFocusModes.Contains(_focusMode))
                    {
                        if(parameters.SupportedFocusModes.Contains(Camera.Parameters.FocusModeAuto))
                        {
                            _focusMode = Camera.Parameters.FocusModeAuto;
                        }
                        else
                        {
                            _focusMode = Camera.Parameters.FocusModeFixed;
                        }
                    }

                    parameters.FocusMode = _focusMode;
                    parameters.ColorEffect = GetColorEffects(_imageComponent.Configuration.Color);

                    _previewSizes = parameters.SupportedPreviewSizes;

                    // w and h are the TextureView's size. An exception anywhere in this block
                    // skips SetParameters, so none of these choices reach the camera, while
                    // _focusMode still keeps the value computed above.
                    _previewSize = GetOptimalPreviewSize(_previewSizes, w, h);

                    parameters.SetPreviewSize(_previewSize.Width, _previewSize.Height);
                    _camera.SetParameters(parameters);
                }
                catch(Exception)
                {

                }

                try
                {
                    // The display rotation is applied before the preview starts, so the first
                    // frames already show the right way up.
                    SetCameraDisplayOrientation(Activity, _cameraID, _camera);
                    _camera.SetPreviewTexture(surface);
                    _camera.StartPreview();

                    // Face detection runs only when the hardware reports it can detect at least
                    // one face. The shutter then stays disabled until OnFaceDetection sees an
                    // acceptable face.
                    if (_viewModel.CheckFaceDetection && _camera?.GetParameters()?.MaxNumDetectedFaces > 0)
                    {
                        _camera.SetFaceDetectionListener(this);
                        _camera.StartFaceDetection();
                        _canTakePhoto = false;
                    }
                    else
                    {
                        _canTakePhoto = true;
                    }

                    SetImageButtonEnabled(_canTakePhoto, TakePictureButton);

                    // Only Auto focuses at once. Macro waits for a tap or a shutter press.
                    if (_focusMode == Camera.Parameters.FocusModeAuto)
                    {
                        TryAutoFocus(_camera);
                    }
                }
                catch (Java.IO.IOException)
                {

                }
            }
            catch (Exception)
            {
                return;
            }
      
        }

        /// <summary>
        /// Returning true lets the TextureView release the SurfaceTexture itself; the camera has
        /// already been released in OnPause.
        /// </summary>
        public bool OnSurfaceTextureDestroyed(SurfaceTexture surface)
        {
            return true;
        }

        public void OnSurfaceTextureSizeChanged(SurfaceTexture surface, int width, int height)
        {
        }

        public void OnSurfaceTextureUpdated(SurfaceTexture surface)
        {

        }

        public void OnFrameAvailable(SurfaceTexture surfaceTexture)
        {
        }

        /// <summary>
        /// When focus succeeds during a capture, it shoots, then cancels focus. Any other result,
        /// including a successful tap-to-focus with no capture pending, switches the camera to
        /// FocusModeAuto while _focusMode keeps its old value. A failed focus during a capture
        /// takes no picture; the 5-second timer from TakePictureButtonOnClick frees the shutter.
        /// </summary>
        public void OnAutoFocus(bool success, Camera camera)
        {
            try
            {
                if (success && _isTakingPicture)
                {
                    camera.TakePicture(null, null, null, this);
                    TryCancelAutofocus(camera);
                }
                else
                {
                    var cameraParameters = _camera.GetParameters();
                    cameraParameters.FocusMode = Camera.Parameters.FocusModeAuto;
                    _camera.SetParameters(cameraParameters);
                }
            }
            catch (Exception ex)
            {
                Log.Debug("Pridefen", $"OnAutoFocus Exception:\n{ex.Message}");
            }
        }


        /// <summary>
        /// Raises IsBusy around the processing, which greys out the buttons through SetBusy.
        /// ImageCaptured catches its own exceptions, so IsBusy normally drops back afterwards.
        /// </summary>
        public async void OnPictureTaken(byte[] data, Camera camera)
        {
            _viewModel.IsBusy = true;
            await ImageCaptured(data, camera);
            _viewModel.IsBusy = false;
        }

        /// <summary>
        /// Set by the shutter press. It is cleared by the 5-second timer, by ImageCaptured on
        /// rejection or error, and by OnCreateView.
        /// </summary>
        private bool _isTakingPicture;
        private bool capturing;

        /// <summary>
        /// Rotates the JPEG to match the pose, decodes it into an OpenCV Mat, and runs either the
        /// face check or the crop check. It then builds an Image with the box and verdict and asks
        /// the view model whether to keep it. The preview, which stops after TakePicture, is
        /// restarted either way. An accepted image returns with _isTakingPicture still set; a
        /// rejected one resets the shutter gate and the flag.
        /// </summary>
        private async Task ImageCaptured(byte[] data, Camera camera)
        {
            Bitmap bmp;

            try
            {
                if (data != null)
                {
                    // Landscape bytes are kept as delivered. For a back camera with sensor
                    // orientation 90: Portrait (0) gives (90 − 0 + 360) % 360 = 90;
                    // ReversePortrait (180) gives 270; ReverseLandscape (270) gives 180.
                    if (CurrentOrientation != ScreenOrientation.Landscape)
                    {
                        var rotation = GetCameraOrientation(OrientationDegrees(CurrentOrientation), _cameraID, camera);

                        data = await data.FlipImage(rotation);
                    }

                    bmp = BitmapFactory.DecodeByteArray(data, 0, data.Length);
                    var frameMat = new Mat();
                    Utils.BitmapToMat(bmp, frameMat);

                    cardBoundBox = null;
                    bool haveAnAcceptableImage = true;

                    if (_viewModel.CheckFaceDetection)
                    {
                        // In face mode the verdict only reflects whether face detection is
                        // available; the face itself was already checked before the shutter could
                        // be pressed.
                        haveAnAcceptableImage = _camera?.GetParameters()?.MaxNumDetectedFaces > 0;
                    }
                    else if (_viewModel.CheckImageFraud)
                    {
                        Mat frameMask = new Mat();
                        // RemoveExcessFromFrame sets the static cardBoundBox as a side effect.
                        // That value is then read below; captures that skip this check leave it
                        // null.
                        RemoveExcessFromFrame(frameMat, out frameMask);
                        // The crop counts as good when the bounding-box mask covers more than 50 %
                        // of the frame. pValue1 receives the measured percentage.
                        var threshold = 50.0;

                        if (!IdentifyThatWeProbablyHaveAGoodCrop(frameMask, threshold, out var pValue1))
                        {
                            haveAnAcceptableImage = false;
                        }

                        // The pixels now live in frameMat, so the Bitmap memory is freed here;
                        // later steps use the JPEG bytes in data.
                        bmp.Recycle();
                        bmp = null;
                    }

                    int[] boundingBox = null;

                    // Stored as [left, top, right, bottom]. OpenCV's Br is x + width and y +
                    // height, so Rect(10, 20, 100, 50) becomes [10, 20, 110, 70].
                    if (cardBoundBox != null)
                    {
                        boundingBox = new int[]
                        {
                            (int)cardBoundBox.Tl().X, (int)cardBoundBox.Tl().Y, (int)cardBoundBox.Br().X, (int)cardBoundBox.Br().Y
                        };
                    }

                    Image image = new Image
                    {
                        cardBoundBox = boundingBox,
                        GoodStatus = haveAnAcceptableImage,
                        image = data,
                        MimeType = "image/jpeg",
                    };

                    // The view model decides using the verdict and the image. The preview is
                    // restarted only after that await returns.
                    var canCaptureImage = await _viewModel.CanCaptureImage(haveAnAcceptableImage, image);

                    _camera.StartPreview();
                    // Face detection is restarted with the preview, under the same condition that
                    // started it originally.
                    if(_viewModel.CheckFaceDetection && _camera?.GetParameters()?.MaxNumDetectedFaces > 0)
                    {
                        _camera.SetFaceDetectionListener(this);
                        _camera.StartFaceDetection();
                    }

                    // When accepted, the method returns without clearing _isTakingPicture; only
                    // the timer started by the press clears it.
                    if (canCaptureImage)
                    {
                        _viewModel.CaptureImageCommand.Execute(image);
                        return;
                    }
                    else
                    {
                        // After a rejection, face mode goes back to waiting for OnFaceDetection,
                        // and other modes allow the next shot at once.
                        if (_viewModel.CheckFaceDetection && _camera?.GetParameters()?.MaxNumDetectedFaces > 0)
                        {
                            _canTakePhoto = false;
                        }
                        else
                        {
                            _canTakePhoto = true;
                        }
                    }

                    _isTakingPicture = false;
                }
            }
            catch (InvalidOperationException)
            {
                int[] boundingBox = null;

                if (cardBoundBox != null)
                {
                    boundingBox = new int[4];
                }

                Image image = new Image
                {
                    cardBoundBox = boundingBox,
                    GoodStatus = false,
                    image = data,
                    MimeType = "image/jpeg",
                };

                var canCaptureImage = await _viewModel.CanCaptureImage(false, image);

                _camera.StartPreview();

                if (canCaptureImage)
                {
                    _viewModel.CaptureImageCommand.Execute(image);
                }
                else
                {
                    _canTakePhoto = true;
                    _isTakingPicture = false;
                }
            }
            catch (Exception ex)
            {
                Log.Debug("Pridefen", $"ImageCaptured Exception:\n{ex.Message}");
                try
                {
                    _camera.StartPreview();
                    if (_viewModel.CheckFaceDetection && _camera?.GetParameters()?.MaxNumDetectedFaces > 0)
                    {
                        _camera.SetFaceDetectionListener(this);
                        _camera.StartFaceDetection();
                    }
                }
                catch (Exception)
                {
                }
                _isTakingPicture = false;
                return;
            }
        }

        /// <summary>
        /// Method to receive a frame, remove excess and mask the target
        /// </summary>
        /// <param name="frame"></param>
        /// <param name="frameMask"></param>
        /// <returns></returns>
        private static Mat RemoveExcessFromFrame(Mat frame, out Mat frameMask)
        {
            var frameEdge = frame.Clone();

            Imgproc.CvtColor(frameEdge, frameEdge, Imgproc.ColorRgba2gray);

            Imgproc.GaussianBlur(frameEdge, frameEdge, new Org.Opencv.Core.Size(5, 5), 6); // 5,5 OK, pode subir levemente o kernel para reduzir granularidade 10 ,10

            // get the average value to use as recommended threshold for canny detection
            var average = Core.Mean(frameEdge).Val[0];

            Imgproc.Canny(frameEdge, frameEdge, average * 0.7, average * 1.3, 3, false);             // minVal = mean * 0,7; maxVal = mean * 1.3; apertureSize = 3, L2G_radient = false;

            // An empty kernel Mat means the default 3×3 element; three passes close small gaps in
            // the edges, so the outline forms one connected contour.
            Imgproc.Dilate(frameEdge, frameEdge, new Mat(), new Point(-1, -1), 3, Core.BorderReplicate, new Scalar(1));

            IList<MatOfPoint> contours = new JavaList<MatOfPoint>();
            Mat hierarchy = new Mat();

            // RetrExternal keeps only outermost contours. If none is found, the First() below
            // throws InvalidOperationException, which ImageCaptured treats as a rejected image.
            Imgproc.FindContours(frameEdge, contours, hierarchy, Imgproc.RetrExternal, Imgproc.ChainApproxSimple, new Point(0, 0));

            // Contours are ranked by the area they enclose.
            var contour = contours.OrderByDescending(x => Imgproc.ContourArea(x)).First();
            var hull = new MatOfInt();

            // ConvexHull returns indexes into the contour; convertIndexesToPoints turns them back
            // into points before the bounding box is taken.
            Imgproc.ConvexHull(contour, hull);

            var hullPoints = new MatOfPoint();

            var approxMat = convertIndexesToPoints(contour, hull);

            var mask = new Mat();
            // Channel 0 is extracted only to get a single-channel Mat with the frame's size and
            // depth for the zero mask.
            Core.ExtractChannel(frame, mask, 0);

            frameMask = Mat.Zeros(new Org.Opencv.Core.Size(mask.Width(), mask.Height()), mask.Type());

            cardBoundBox = Imgproc.BoundingRect(approxMat);

            // Thickness -1 fills the rectangle with 255, and 8 is the 8-connected line type. The
            // mask is therefore the full bounding box, not the hull shape.
            Imgproc.Rectangle(frameMask, cardBoundBox.Tl(), cardBoundBox.Br(), new Scalar(255), -1, 8, 0);

            Mat frameFinal = Mat.Zeros(new Org.Opencv.Core.Size(frame.Width(), frame.Height()), frame.Type());

            // Copies only the pixels where the mask is non-zero; everything outside the box stays
            // zero in the returned frame.
            frame.CopyTo(frameFinal, frameMask);

            return frameFinal;
        }

        public static void AutoContrast()
        {
            
        }

        /// <summary>
        /// Picks contour points in hull-index order: a contour [A, B, C, D] with indexes [3, 0, 1]
        /// gives [D, A, B]. Every index must be within the contour's length.
        /// </summary>
        public static MatOfPoint convertIndexesToPoints(MatOfPoint contour, MatOfInt indexes)
        {
            var arrIndex = indexes.ToArray();
            var arrContour = contour.ToArray();
            var arrPoints = new Point[arrIndex.Length];

            for (int i = 0; i < arrIndex.Length; i++)
            {
                arrPoints[i] = arrContour[arrIndex[i]];
            }
            var hull = new MatOfPoint();

            hull.FromArray(arrPoints);

            return hull;
        }

        /// <summary>
        /// Scales only the HSV saturation channel; ConvertTo saturates 8-bit values, so with factor
        /// 1.5 an S of 200 becomes 255 rather than 300. ColorRgb2hsv needs a three-channel RGB
        /// input.
        /// </summary>
        private static void ChangeSaturation(Mat pFrame, double pSaturationValue, Mat pFrameMoreSaturation)
        {
            Mat frameHSV = new Mat();

            Imgproc.CvtColor(pFrame, frameHSV, Imgproc.ColorRgb2hsv);

            Mat h = new Mat();
            Mat s = new Mat();
            Mat v = new Mat();

            Core.ExtractChannel(frameHSV, h, 0);
            Core.ExtractChannel(frameHSV, s, 1);
            Core.ExtractChannel(frameHSV, v, 2);

            s.ConvertTo(s, s.Type(), pSaturationValue);

            Core.Merge(new List<Mat> { h, s, v }, pFrameMoreSaturation);

            Imgproc.CvtColor(pFrameMoreSaturation, pFrameMoreSaturation, Imgproc.ColorHsv2rgb);
        }

        /// <summary>
        /// Equalizes only the luma channel in YCrCb, so brightness spreads out while hue is kept.
        /// The result is written back into pFrame, and that same Mat is returned.
        /// </summary>
        private static Mat EqualizeColorImage(Mat pFrame)
        {
            // Equalize the image with more saturation
            Mat frameEqualized = new Mat();

            Imgproc.CvtColor(pFrame, frameEqualized, Imgproc.ColorRgb2ycrcb);

            Mat y = new Mat();
            Mat cr = new Mat();
            Mat cb = new Mat();

            Core.ExtractChannel(frameEqualized, y, 0);
            Core.ExtractChannel(frameEqualized, cr, 1);
            Core.ExtractChannel(frameEqualized, cb, 2);

            Imgproc.EqualizeHist(y, y);

            Core.Merge(new List<Mat> { y, cr, cb }, pFrame);

            Imgproc.CvtColor(pFrame, pFrame, Imgproc.ColorYcrcb2rgb);

            return pFrame;
        }


        /// <summary>
        /// Computes alpha·pixel + beta with 8-bit saturation: alpha 1.2 and beta -20 turn 100 into
        /// 100 and 220 into 244.
        /// </summary>
        private static void ChangeLevels(Mat pFrame, Mat pFrameLevels, double pAlpha, double pBeta)
        {
            pFrame.ConvertTo(pFrameLevels, pFrame.Type(), pAlpha, pBeta);
        }

        private static void CalculateEntropy(Mat frame)
        {
            int histSize = 128;
            float[] range = { 0, 255 };

            var r = new Mat();
            var g = new Mat();
            var b = new Mat();

            Imgproc.CalcHist(new List<Mat> { frame }, new MatOfInt(0), new Mat(), r, new MatOfInt(histSize), new MatOfFloat(range), true);
            Imgproc.CalcHist(new List<Mat> { frame }, new MatOfInt(1), new Mat(), g, new MatOfInt(histSize), new MatOfFloat(range), true);
            Imgproc.CalcHist(new List<Mat> { frame }, new MatOfInt(2), new Mat(), b, new MatOfInt(histSize), new MatOfFloat(range), true);

            var hist = new double[r.Cols() * r.Rows()][];

            var sumR = 0.0;
            var sumG = 0.0;
            var sumB = 0.0;

            for (int i = 0; i < r.Rows(); i++)
            {
                hist[i] = new double[3];

                hist[i][0] = r.Get(i, 0)[0];
                sumR += hist[i][0];

                hist[i][1] = g.Get(i, 0)[0];
                sumG += hist[i][1];

                hist[i][2] = b.Get(i, 0)[0];
                sumB += hist[i][2];
            }

            var FinalSum = 0.0;
            var arraySum = new double[3] { 0, 0, 0 };
            var P = 0.0;
            var logBase2 = 0.0;
            for (int i = 0; i < r.Rows(); i++)
            {
                P = Convert.ToDouble(hist[i][0] / sumR);
                logBase2 = System.Math.Log(P, 2);
                if (System.Math.Abs(logBase2) < Int32.MaxValue)
                {
                    FinalSum += -P * logBase2;
                    arraySum[0] += -P * logBase2;
                }

                P = Convert.ToDouble(hist[i][1] / sumG);
                logBase2 = System.Math.Log(P, 2);
                if (System.Math.Abs(logBase2) < Int32.MaxValue)
                {
                    FinalSum += -P * logBase2;
                    arraySum[1] += -P * logBase2;
                }

                P = Convert.ToDouble(hist[i][2] / sumB);
                logBase2 = System.Math.Log(P, 2);
                if (System.Math.Abs(logBase2) < Int32.MaxValue)
                {
                    FinalSum += -P * logBase2;
                    arraySum[2] += -P * logBase2;
                }
            }

            var FinalSumColor = 0.0;

            double somaTotal = (sumR + sumG + sumB);
            var arrayColorSum = new double[3] { 0, 0, 0 };
            P = 0;
            logBase2 = 0.0;

            for (int i = 0; i < r.Rows(); i++)
            {
                P = Convert.ToDouble(hist[i][0] / somaTotal);
                logBase2 = System.Math.Log(P, 2);
                if (System.Math.Abs(logBase2) < Int32.MaxValue)
                {
                    FinalSumColor += -P * logBase2;
                    arrayColorSum[0] += -P * logBase2;
                }

                P = Convert.ToDouble(hist[i][1] / somaTotal);
                logBase2 = System.Math.Log(P, 2);
                if (System.Math.Abs(logBase2) < Int32.MaxValue)
                {
                    FinalSumColor += -P * logBase2;
                    arrayColorSum[1] += -P * logBase2;
                }

                P = Convert.ToDouble(hist[i][2] / somaTotal);
                logBase2 = System.Math.Log(P, 2);
                if (System.Math.Abs(logBase2) < Int32.MaxValue)
                {
                    FinalSumColor += -P * logBase2;
                    arrayColorSum[2] += -P * logBase2;
                }
            }

            throw new Exception();
        }

        private static bool CalculateGreynessRGB(Mat frame)
        {
            // Ideia: Encontrar a diferença dos canais. O que não tiver saturação, quanto mais próximo de 0 mais é detectado como cinza

            Mat redChannel = new Mat();
            Mat greenChannel = new Mat();
            Mat blueChannel = new Mat();
            Mat blackChannel = new Mat();

            Core.ExtractChannel(frame, redChannel, 0);
            Core.ExtractChannel(frame, greenChannel, 1);
            Core.ExtractChannel(frame, blueChannel, 2);
            Core.ExtractChannel(frame, blackChannel, 3);

            var sumDiffRG = 0.0;

            Core.Absdiff(redChannel, greenChannel, blackChannel);
            sumDiffRG += Core.SumElems(blackChannel).Val[0];

            var diffR = Core.SumElems(blackChannel).Val[0];

            Core.Absdiff(redChannel, blueChannel, blackChannel);
            var sumDiffRB = sumDiffRG + Core.SumElems(blackChannel).Val[0];

            var diffG = Core.SumElems(blackChannel).Val[0];

            Core.Absdiff(blueChannel, greenChannel, blackChannel);
            var sumDistBG = Core.SumElems(blackChannel).Val[0];

            var diffB = Core.SumElems(blackChannel).Val[0];

            return true;
        }


        /// <summary>
        /// Returns whether the mean HSV saturation, as a percentage of full scale, exceeds
        /// pThreshold. An image whose pixels all have S = 51 averages 20 %. It also writes the
        /// saturation channel as a PNG into public Downloads through SaveImageToDisk.
        /// </summary>
        private static bool CalculateGreynessHSV(Mat pFrame, double pThreshold)
        {
            Mat frameHSV = new Mat();
            Imgproc.CvtColor(pFrame, frameHSV, Imgproc.ColorRgb2hsv);

            Mat s = new Mat();
            Core.ExtractChannel(frameHSV, s, 1);

            // Normalize
            var sumS = Core.SumElems(s).Val[0] / 255;

            var size = pFrame.Width() * pFrame.Height();

            var averageS = sumS / size * 100;

            Bitmap frameSaturation = Bitmap.CreateBitmap(s.Cols(), s.Rows(), Bitmap.Config.Argb8888);
            Utils.MatToBitmap(s, frameSaturation);
            SaveImageToDisk(frameSaturation, "11- frameSaturation.png");

            return averageS > pThreshold;
        }

        /// <summary>
        /// Dividing the sum by 255 counts full-on mask pixels, so the result is the covered share
        /// of the frame in percent. A 700×600 box in a 1000×800 frame gives 420000 / 800000 = 52.5
        /// %, which passes a threshold of 50; 600×600 gives 45 % and fails.
        /// </summary>
        private static bool IdentifyThatWeProbablyHaveAGoodCrop(Mat pFrameMask, double pThreshold, out double pValue)
        {
            var sumC = Core.SumElems(pFrameMask).Val[0] / 255;

            var size = pFrameMask.Width() * pFrameMask.Height();

            var averageC = sumC / size * 100;

            pValue = averageC;

            return pValue > pThreshold;
        }

        private static bool IdentifyThatWeProbablyHaveAGoodColor(Mat pFrame, double pThreshold, out double pValue)
        {
            Mat frameHSV = new Mat();
            Imgproc.CvtColor(pFrame, frameHSV, Imgproc.ColorRgb2hsv);

            Mat frameHSVMask = new Mat();
            // The mask marks pixels with saturation of at least 40, for any hue (OpenCV's 8-bit
            // hue runs 0–180) and any value. The crop measure then gives their percentage of the
            // frame.
            Core.InRange(frameHSV, new Scalar(0, 40, 0), new Scalar(180, 255, 255), frameHSVMask);

            return IdentifyThatWeProbablyHaveAGoodCrop(frameHSVMask, pThreshold, out pValue); ;
        }
        /// <summary>
        /// Probes "1 name.png", "2 name.png" and so on in public Downloads until a free name turns
        /// up, then creates it with CreateNew. The quality argument has no effect on PNG output.
        /// Any exception is swallowed, and nothing is written.
        /// </summary>
        public static void SaveImageToDisk(Android.Graphics.Bitmap pBmp, string pFilename)
        {
            try
            {
                var found = false;
                var count = 1;
                string path;

                do
                {
                    var filename = count.ToString() + " " + pFilename + ".png";
                    path = System.IO.Path.Combine(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads).AbsolutePath, filename);

                    if (System.IO.File.Exists(path))
                    {
                        count++;
                    }
                    else
                    {
                        found = true;
                    }
                }
                while (found == false);

                using (FileStream fs = new FileStream(path, FileMode.CreateNew))
                {
                    pBmp.Compress(C.Png, 95, fs);
                }
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// Uses the same numbering probe as SaveImageToDisk, with .txt, but has no catch, so I/O
        /// errors reach the caller. The file holds a blank line, then the two labelled values.
        /// </summary>
        private static void WriteToFile(string pFilename, double value1, double value2)
        {
            var found = false;
            var count = 1;
            string path;

            do
            {
                var filename = count.ToString() + " " + pFilename + ".txt";
                path = System.IO.Path.Combine(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads).AbsolutePath, filename);

                if (System.IO.File.Exists(path))
                {
                    count++;
                }
                else
                {
                    found = true;
                }
            }
            while (found == false);

            System.IO.File.WriteAllText(path, "\n" + "Threshold 1:" + value1 + "\n" + "Threshold 2:" + value2);
        }

        /// <summary>
        /// Wraps the camera call so a camera that is null or in the wrong state only logs a
        /// warning, which lets the 5-second timers and OnAutoFocus call it without their own
        /// guards.
        /// </summary>
        void TryCancelAutofocus(Camera camera)
        {
            try
            {
                camera.CancelAutoFocus();
            }
            catch (Exception ex)
            {
                Log.Warn("VELLABEX", ex.Message);
            }
        }

        /// <summary>
        /// Passes this fragment as the callback, so the result arrives in OnAutoFocus. Failures are
        /// logged and ignored.
        /// </summary>
        void TryAutoFocus(Camera camera)
        {
            try
            {
                camera.AutoFocus(this);
            }
            catch (Exception ex)
            {
                Log.Warn("VELLABEX", ex.Message);
            }
        }

        public void OnShutter()
        {

        }

        /// <summary>
        /// Rotates both the preview and the face overlay by the angle GetCameraOrientation derives
        /// from the display rotation. A back camera with sensor orientation 90 on an unrotated
        /// display gives 90. Failures, including a cameraId of -1, are reported to Xamarin.Insights
        /// as warnings instead of being thrown.
        /// </summary>
        public static void SetCameraDisplayOrientation(Activity activity, int cameraId, Camera camera)
        {
            try
            {
                if (camera == null)
                    return;
                Camera.CameraInfo info = new Android.Hardware.Camera.CameraInfo();
                Android.Hardware.Camera.GetCameraInfo(cameraId, info);
                var rotation = GetCameraOrientation(ScreenDegrees(activity), cameraId, camera);

                camera.SetDisplayOrientation(rotation);

                if (_faceView != null)
                {
                    _faceView.setDisplayOrientation(rotation);
                }
            }
            catch (Exception ex)
            {
                Dictionary<string, string> properties = new Dictionary<string, string>();
                properties.Add("DeveloperMessage", "Exception was handled, camera display might have not rotated.");
                properties.Add("CodeLocation", "ImageCaptureFragment.SetCameraDisplayOrientation");
                Xamarin.Insights.Report(ex, properties, Xamarin.Insights.Severity.Warning);
            }
        }

        /// <summary>
        /// For a front camera the sum is mirrored: sensor 270 at 0° gives (270 + 0) % 360 = 270,
        /// then (360 − 270) % 360 = 90. For a back camera, sensor 90 at 90° gives (90 − 90 + 360) %
        /// 360 = 0. The +360 keeps the result in the 0–359 range.
        /// </summary>
        public static int GetCameraOrientation(int orientationDegrees, int cameraId, Camera camera)
        {
            Camera.CameraInfo info = new Android.Hardware.Camera.CameraInfo();
            Android.Hardware.Camera.GetCameraInfo(cameraId, info);

            int rotation;

            if (info.Facing == CameraFacing.Front)
            {
                rotation = (info.Orientation + orientationDegrees) % 360;
                rotation = (360 - rotation) % 360;
            }
            else
            { 
                rotation = (info.Orientation - orientationDegrees + 360) % 360;
            }

            return rotation;
        }


        /// <summary>
        /// Converts the display's rotation enum into 0, 90, 180 or 270; any other value leaves 0.
        /// </summary>
        private static int ScreenDegrees(Activity activity)
        {
            var orientation = activity.WindowManager.DefaultDisplay.Rotation;

            int degrees = 0;
            switch (orientation)
            {
                case SurfaceOrientation.Rotation0:
                    degrees = 0;
                    break;
                case SurfaceOrientation.Rotation90:
                    degrees = 90;
                    break;
                case SurfaceOrientation.Rotation180:
                    degrees = 180;
                    break;
                case SurfaceOrientation.Rotation270:
                    degrees = 270;
                    break;
            }

            return degrees;
        }

        /// <summary>
        /// Gives each screen pose the angle used by GetCameraOrientation and the button animations.
        /// Poses other than the four listed, such as Unspecified, count as 0.
        /// </summary>
        private static int OrientationDegrees(ScreenOrientation orientation)
        {
            switch (orientation)
            {
                case ScreenOrientation.Portrait:
                    return 0;
                case ScreenOrientation.Landscape:
                    return 90;
                case ScreenOrientation.ReversePortrait:
                    return 180;
                case ScreenOrientation.ReverseLandscape:
                    return 270;
            }
            return 0;
        }
        /// <summary>
        /// Find the ID of the back-facing ("default") camera.
        /// </summary>
        private int FindBackFacingCameraID()
        {
            // Stays -1 when no camera reports Back facing. Later GetCameraInfo calls then receive
            // -1, and their callers' catch blocks handle any resulting error.
            int camId = -1;
            int numberOfCameras = Android.Hardware.Camera.NumberOfCameras;

            for (int i = 0; i < numberOfCameras; i++)
            {
                Camera.CameraInfo info = new Android.Hardware.Camera.CameraInfo();
                Android.Hardware.Camera.GetCameraInfo(i, info);
                if (info.Facing == Android.Hardware.CameraFacing.Back)
                {
                    camId = i;
                    break;
                }
            }
            return camId;
        }

        /// <summary>
        /// Runs on the UI thread because the busy binding can fire from a background thread. While
        /// busy, the flash, shutter and help buttons are disabled and the progress bar shows.
        /// </summary>
        private void SetBusy(bool isBusy)
        {
            ((Activity)Activity)?.RunOnUiThread(() =>
            {
                ProgressBar.Visibility = isBusy ? ViewStates.Visible : ViewStates.Invisible;

                SetImageButtonEnabled(!isBusy, FlashButton);
                SetImageButtonEnabled(!isBusy, TakePictureButton);
                SetImageButtonEnabled(!isBusy, HelpButton);
            });
        }

        /// <summary>
        /// A null view is ignored. The view is updated only when its state actually changes, and
        /// disabled views are dimmed to 30 % opacity.
        /// </summary>
        public static void SetImageButtonEnabled(bool enabled, View item)
        {
            if (item != null)
            {
                if (item.Enabled != enabled)
                {
                    item.Enabled = enabled;
                    item.Alpha = enabled ? 1 : 0.3f;
                }
            }
        }

        /// <summary>
        /// Asks for mono or sepia only when the camera lists that effect, and otherwise keeps
        /// EffectNone; a null effect list also gives EffectNone. It reads parameters from _camera,
        /// so it must run after the camera is opened.
        /// </summary>
        private string GetColorEffects(ImageColor color)
        {
            var effect = Camera.Parameters.EffectNone;

            var effects = _camera.GetParameters().SupportedColorEffects;

            if (effects == null)
            {
                return effect;
            }

            switch (color)
            {
                case ImageColor.Grey:
                    if (effects.Contains(Camera.Parameters.EffectMono))
                    {
                        effect = Camera.Parameters.EffectMono;
                    }
                    break;

                case ImageColor.Sepia:
                    if (effects.Contains(Camera.Parameters.EffectSepia))
                    {
                        effect = Camera.Parameters.EffectSepia;
                    }
                    break;
                case ImageColor.Color:
                    effect = Camera.Parameters.EffectNone;
                    break;
            }

            return effect;
        }

        /// <summary>
        /// The target ratio is h/w, compared against each size's width/height. A portrait view of
        /// 1080×1920 targets 1.78, which matches a 1920×1080 preview. Among sizes within 0.1 of
        /// that ratio, the one whose height is closest to h wins: 1920×1080 (difference 840) beats
        /// 1280×720 (difference 1200). If none is within tolerance, the closest height is taken
        /// regardless of ratio. A null or empty list gives null.
        /// </summary>
        private Size GetOptimalPreviewSize(IList<Size> sizes, int w, int h)
        {
            const double AspectTolerance = 0.1;
            var targetRatio = (double)h / w;

            if (sizes == null)
                return null;

            Size optimalSize = null;
            var minDiff = double.MaxValue;

            var targetHeight = h;

            foreach (var size in sizes)
            {
                if (Math.Abs((double)size.Width / size.Height - targetRatio) > AspectTolerance)
                    continue;

                if (Math.Abs(size.Height - targetHeight) < minDiff)
                {
                    optimalSize = size;
                    minDiff = Math.Abs(size.Height - targetHeight);
                }
            }

            if (optimalSize == null)
            {
                minDiff = double.MaxValue;
                foreach (var size in sizes)
                {
                    if (Math.Abs(size.Height - targetHeight) < minDiff)
                    {
                        optimalSize = size;
                        minDiff = Math.Abs(size.Height - targetHeight);
                    }
                }
            }

            return optimalSize;
        }

        public void OnFaceDetection(Camera.Face[] faces, Camera camera)
        {
            // Every callback refreshes the overlay, even when no face is seen.
            _faceView.setFaces(faces);

            // The shutter is enabled only for exactly one face with a score above 49 whose
            // rectangle is over 480 units wide and high. Face rectangles use the driver's
            // −1000..1000 coordinate space, so 480 is about a quarter of the field of view. A
            // 500×520 face with score 80 passes; two faces, or none, disable the shutter.
            if (faces.Length == 1)
            {
                foreach (var face in faces)
                {
                    _canTakePhoto = face.Score > 49 && face.Rect.Width() > 480 && face.Rect.Height() > 480;
                }
            }
            else
            {
                _canTakePhoto = false;
            }

            SetImageButtonEnabled(_canTakePhoto, TakePictureButton);
        }

        /// <summary>
        /// Static, so it is shared across instances; it is cleared at the start of each capture.
        /// </summary>
        static Rect cardBoundBox = null;
    }
}
