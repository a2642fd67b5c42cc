// Stand-in for ZXing.Net.Mobile's Android scanner (ZXing.Mobile: MobileBarcodeScanner, MobileBarcodeScanningOptions,
// CameraResolution). The ZXing types themselves (ZXing.Result, BarcodeFormat, ...) are the real ZXing.Net 0.16.11.
// There is no camera preview: Scan() shows the scanner activity (ZxingActivity, so the caller pauses and resumes as with
// the library), which opens the device camera (Android.Hardware.Camera), asks the options'
// CameraResolutionSelector to choose among the camera's preview sizes (as the real scanner does; the choice changes
// nothing here), takes the camera's next picture - Android.Hardware.Camera.NextPicture, the JPEG the device was given
// with its "camera FILE" command - and releases the camera. The picture is decoded with SkiaSharp into an RGBA buffer
// and read with ZXing.Net's BarcodeReaderGeneric + RGBLuminanceSource under the options (PossibleFormats, TryHarder,
// TryInverted, PureBarcode, CharacterSet). Scan answers the Result, or null when the camera can't be opened, no
// picture was given (the user left the scanner) or no code is found.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using SkiaSharp;

namespace ZXing.Mobile
{
    public class CameraResolution
    {
        public int Width { get; set; }

        public int Height { get; set; }

        public override string ToString() => Width + "x" + Height;
    }

    public delegate CameraResolution CameraResolutionSelectorDelegate(List<CameraResolution> availableResolutions);

    public class MobileBarcodeScanningOptions
    {
        public MobileBarcodeScanningOptions()
        {
            PossibleFormats = new List<BarcodeFormat>();
            DelayBetweenAnalyzingFrames = 150;
            InitialDelayBeforeAnalyzingFrames = 300;
            DelayBetweenContinuousScans = 1000;
        }

        public CameraResolutionSelectorDelegate CameraResolutionSelector { get; set; }

        public IEnumerable<BarcodeFormat> PossibleFormats { get; set; }

        public bool? TryHarder { get; set; }

        public bool? PureBarcode { get; set; }

        public bool? AutoRotate { get; set; }

        public bool? UseCode39ExtendedMode { get; set; }

        public string CharacterSet { get; set; }

        public bool? TryInverted { get; set; }

        public bool? UseFrontCameraIfAvailable { get; set; }

        public bool DisableAutofocus { get; set; }

        public int DelayBetweenAnalyzingFrames { get; set; }

        public int InitialDelayBeforeAnalyzingFrames { get; set; }

        public int DelayBetweenContinuousScans { get; set; }

        public static MobileBarcodeScanningOptions Default => new MobileBarcodeScanningOptions();

        public CameraResolution GetResolution(List<CameraResolution> availableResolutions) =>
            CameraResolutionSelector?.Invoke(availableResolutions);
    }

    public class MobileBarcodeScanner
    {

        public MobileBarcodeScanner()
        {
            TopText = string.Empty;
            BottomText = string.Empty;
            CancelButtonText = "Cancel";
            FlashButtonText = "Flash";
        }

        public static Context ApplicationContext { get; private set; }

        public static void Initialize(Application app)
        {
            ApplicationContext = app;
        }

        public bool UseCustomOverlay { get; set; }

        public string TopText { get; set; }

        public string BottomText { get; set; }

        public string CancelButtonText { get; set; }

        public string FlashButtonText { get; set; }

        public bool IsTorchOn { get; private set; }

        /// <summary>The resolution the options' selector chose in the last scan (null without a selector).</summary>
        public CameraResolution ChosenResolution { get; private set; }

        public Task<Result> Scan() => Scan(new MobileBarcodeScanningOptions());

        public Task<Result> Scan(MobileBarcodeScanningOptions options)
        {
            // The scanner is an activity of its own, as in the library: the caller pauses while it is shown and
            // resumes when it finishes.
            var scan = new TaskCompletionSource<Result>();
            ZxingActivity.Pending = () => scan.TrySetResult(Read(options ?? new MobileBarcodeScanningOptions()));
            var intent = new Intent(ApplicationContext ?? Application.Context, typeof(ZxingActivity));
            intent.AddFlags(ActivityFlags.NewTask);
            (ApplicationContext ?? Application.Context).StartActivity(intent);
            return scan.Task;
        }

        private Result Read(MobileBarcodeScanningOptions options)
        {
            byte[] picture;
            Android.Hardware.Camera camera;
            try
            {
                camera = Android.Hardware.Camera.Open();
            }
            catch (Exception e)
            {
                Android.Util.Log.Error("ZXing.Mobile", "Camera could not be opened: " + e.Message);
                return null;
            }
            if (camera == null)
                return null;
            try
            {
                var sizes = camera.GetParameters().SupportedPreviewSizes
                    .Select(z => new CameraResolution { Width = z.Width, Height = z.Height })
                    .ToList();
                ChosenResolution = options.GetResolution(sizes);
                picture = Android.Hardware.Camera.NextPicture?.Invoke();
            }
            finally
            {
                camera.Release();
            }
            if (picture == null || picture.Length == 0)
                return null;
            return Decode(picture, options);
        }

        public void Cancel()
        {
        }

        public void Torch(bool on) => IsTorchOn = on;

        public void ToggleTorch() => IsTorchOn = !IsTorchOn;

        /// <summary>Reads the barcode in a picture file with ZXing.Net; null when none is found or the file can't be read.</summary>
        public static Result Decode(string path, MobileBarcodeScanningOptions options) =>
            File.Exists(path) ? Decode(File.ReadAllBytes(path), options) : null;

        /// <summary>Reads the barcode in an encoded picture (JPEG, PNG...) with ZXing.Net; null when none is found.</summary>
        public static Result Decode(byte[] picture, MobileBarcodeScanningOptions options)
        {
            options = options ?? new MobileBarcodeScanningOptions();
            using (var decoded = SKBitmap.Decode(picture))
            {
                if (decoded == null)
                    return null;
                using (var rgba = new SKBitmap(new SKImageInfo(decoded.Width, decoded.Height, SKColorType.Rgba8888, SKAlphaType.Premul)))
                {
                    using (var canvas = new SKCanvas(rgba))
                    {
                        canvas.Clear(SKColors.White);
                        canvas.DrawBitmap(decoded, 0, 0);
                    }
                    var pixels = rgba.Bytes;
                    var source = new RGBLuminanceSource(pixels, rgba.Width, rgba.Height, RGBLuminanceSource.BitmapFormat.RGBA32);
                    var reader = new BarcodeReaderGeneric
                    {
                        AutoRotate = options.AutoRotate ?? true,
                    };
                    reader.Options.TryHarder = options.TryHarder ?? false;
                    reader.Options.TryInverted = options.TryInverted ?? false;
                    reader.Options.PureBarcode = options.PureBarcode ?? false;
                    if (!string.IsNullOrEmpty(options.CharacterSet))
                        reader.Options.CharacterSet = options.CharacterSet;
                    if (options.UseCode39ExtendedMode.HasValue)
                        reader.Options.UseCode39ExtendedMode = options.UseCode39ExtendedMode.Value;
                    var formats = new List<BarcodeFormat>();
                    if (options.PossibleFormats != null)
                    {
                        foreach (var f in options.PossibleFormats)
                            formats.AddRange(Expand(f));
                    }
                    if (formats.Count > 0)
                        reader.Options.PossibleFormats = formats;
                    return reader.Decode(source);
                }
            }
        }

        // ZXing.Net's MultiFormatReader takes single formats: a group flag (All_1D) is spread into its members.
        private static IEnumerable<BarcodeFormat> Expand(BarcodeFormat format)
        {
            foreach (BarcodeFormat single in Enum.GetValues(typeof(BarcodeFormat)))
            {
                var v = (int)single;
                if (v != 0 && (v & (v - 1)) == 0 && (format & single) == single)
                    yield return single;
            }
        }
    }

    /// <summary>The scanner's screen: it reads the camera's picture when created, hands the result on and closes.</summary>
    public class ZxingActivity : Activity
    {
        internal static Action Pending;

        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            var read = Pending;
            Pending = null;
            read?.Invoke();
            Finish();
        }
    }
}
