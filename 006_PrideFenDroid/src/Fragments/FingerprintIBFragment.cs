/*
 * Runs a fingerprint capture screen for a USB slap scanner. OnCreateView turns the Kojak
 * configuration into an ordered list of capture steps, ConnectOnClick finds the scanner and gets
 * USB permission, and CaptureOnClick opens the device once on a worker thread and then starts the
 * current step. The SDK answers through the listener methods: quality changes colour the middle
 * indicator image, and the final image callback saves each finger's segment through the
 * FingerprintReaderInput and moves m_nCurrentCaptureStep on. IsCapturing and m_bInitializing are
 * shared between UI clicks and SDK callbacks and gate the buttons, and view changes are posted to
 * the UI thread. Parameter must be set before the view is created, and the device is closed on
 * Back, Finish, destroy or a broken connection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.Graphics;
using Android.Hardware.Usb;
using Android.OS;
using Android.Views;
using Android.Widget;
using Com.Quarobex.Ibscanultimate;
using PrideFen.Core.Forms.FormInputs;
using PrideFen.Core.Models.EForms.FieldGroups.Configurations;
using PrideFen.Core.ViewModels;
using PrideFen.Droid.Activities;
using PrideFen.Droid.Services;

namespace PrideFen.Droid.Fragments
{
    /// <summary>
    /// Capture screen for the Integrated Biometrics readers (the Kojak configuration) through the
    /// IBScan SDK. The configuration lists finger sequences; each sequence is one slap capture
    /// (one to four fingers on the platen at once), and every finger of it is saved as its own
    /// image, named after the finger. The screen has two panels of the fingerprint layout:
    /// connect the scanner, then capture the sequences one after the other.
    /// SDK callbacks arrive off the UI thread.
    /// </summary>
    public class FingerprintIBFragment : XFragment, IParameter, IBackableFragment, IBScanListener, IBScanDeviceListener
    {
        /// <summary>
        /// One capture step: the capture type, the messages shown before and after it, how many
        /// fingers it takes and their names joined by '-', for example "L2-L3-L4-L5".
        /// </summary>
        public class CaptureInfo
        {
            /// <summary>
            /// The mode passed both to IsCaptureAvailable and to BeginCaptureImage for this step.
            /// </summary>
            public IBScanDevice.ImageType ImageType;
            public string PreCaptureMessage;
            /// <summary>
            /// Shown by DeviceAcquisitionCompleted once the device has finished acquiring this
            /// step.
            /// </summary>
            public string PostCaptuerMessage;
            /// <summary>
            /// The finger count after the cap of four, so it equals the number of names in
            /// fingerName.
            /// </summary>
            public int NumberOfFinger;
            /// <summary>
            /// SaveSegments splits this on '-' and pairs each name with the segment at the same
            /// position.
            /// </summary>
            public string fingerName;

            public CaptureInfo()
            {
            }
        }

        #region Properties

        /// <summary>
        /// Capture options passed to BeginCaptureImage: automatic contrast, automatic capture and
        /// finger count check (1 | 2 | 4).
        /// </summary>
        private const int CaptureOptions = 1 | 2 | 4;

        /// <summary>
        /// The screen's view model comes from the app-wide locator's FingerprintReader entry.
        /// </summary>
        override internal XViewModel __viewModel__ { get { return App.Locator.FingerprintReader; } }

        private object _parameter;
        private FingerprintReaderInput _fingerprintReaderInput;

        /// <summary>
        /// Must be set before OnCreateView, because BuildCaptureSequence reads the input there; a
        /// value that is not a FingerprintReaderInput leaves _fingerprintReaderInput null and the
        /// sequence empty.
        /// </summary>
        public object Parameter
        {
            get => _parameter;
            set
            {
                _parameter = value;
                _fingerprintReaderInput = value as FingerprintReaderInput;
            }
        }

        /// <summary>
        /// Stays null when the SDK instance could not be created in OnCreateView.
        /// </summary>
        public IBScan M_ibScan { get; set; }

        private IBScanDevice m_ibScanDevice;

        /// <summary>
        /// Setting a device also makes this screen its listener.
        /// </summary>
        public IBScanDevice M_ibScanDevice
        {
            get { return m_ibScanDevice; }
            set
            {
                m_ibScanDevice = value;
                // A null value is not registered; _ReleaseDevice clears the backing field directly
                // instead of going through this setter.
                if (value != null) value.SetScanDeviceListener(this);
            }
        }

        /// <summary>
        /// The steps built from the configuration, in the order they are captured.
        /// </summary>
        protected List<CaptureInfo> m_vecCaptureSeq = new List<CaptureInfo>();

        /// <summary>
        /// Index of the step being captured; equal to the step count once all are done.
        /// </summary>
        protected int m_nCurrentCaptureStep;

        /// <summary>
        /// One entry per finger position, up to four; overwritten by DeviceFingerQualityChanged and
        /// reset to FingerNotPresent at the start of every step.
        /// </summary>
        protected IBScanDevice.FingerQualityState[] m_FingerQuality = { IBScanDevice.FingerQualityState.FingerNotPresent, IBScanDevice.FingerQualityState.FingerNotPresent, IBScanDevice.FingerQualityState.FingerNotPresent, IBScanDevice.FingerQualityState.FingerNotPresent };

        /// <summary>
        /// True while OpenDevice runs on the worker thread; it blocks further Capture clicks and is
        /// cleared in finally whether or not opening worked.
        /// </summary>
        private bool m_bInitializing;

        private ScrollView AskPermissionLayout { get; set; }
        private ScrollView ChooseFingerLayout { get; set; }
        private ScrollView UseDeviceLayout { get; set; }
        private Button AskPermissionConnectionButton { get; set; }
        private Button AskPermissionContinueButton { get; set; }
        private Button UseDeviceCaptureButton { get; set; }
        private Button UseDeviceContinueButton { get; set; }
        private TextView useDeviceCaptureInstructionsLabel { get; set; }
        private ImageView fingerCaptureSuccess1Image { get; set; }
        private ImageView fingerCaptureSuccess2Image { get; set; }
        private ImageView fingerCaptureSuccess3Image { get; set; }

        /// <summary>
        /// True from BeginCaptureImage until the final image callback, a broken connection or Back;
        /// while true, Capture and Finish clicks are ignored.
        /// </summary>
        private bool IsCapturing { get; set; }
        public bool HasPermissions { get; set; }
        public bool HasDeviceConnected { get; set; }

        #endregion

        #region Lifecycle

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            Activity.RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;

            // The Kojak screen uses the fingerprint reader layout; its finger chooser panel stays
            // hidden, because the configuration fixes which fingers are taken.
            var view = inflater.Inflate(Resource.Layout.FragmentColumbosFingerprintsReader, container, false);

            // Built before the views, so the first step is known by the time the capture panel
            // opens.
            BuildCaptureSequence();

            try
            {
                // If the SDK instance cannot be created, M_ibScan stays null and ConnectOnClick
                // later reports "Not connected".
                M_ibScan = IBScan.GetInstance(Context);
                M_ibScan.SetScanListener(this);
            }
            catch (Exception)
            {
                M_ibScan = null;
            }

            AskPermissionLayout = view.FindViewById<ScrollView>(Resource.Id.askPermissionLayout);
            AskPermissionConnectionButton = view.FindViewById<Button>(Resource.Id.askPermissionConnectionButton);
            AskPermissionContinueButton = view.FindViewById<Button>(Resource.Id.askPermissionContinueButton);
            ChooseFingerLayout = view.FindViewById<ScrollView>(Resource.Id.chooseFingerLayout);
            UseDeviceLayout = view.FindViewById<ScrollView>(Resource.Id.useDeviceToCaptureLayout);
            UseDeviceCaptureButton = view.FindViewById<Button>(Resource.Id.useDeviceCaptureButton);
            UseDeviceContinueButton = view.FindViewById<Button>(Resource.Id.useDeviceContinueButton);
            useDeviceCaptureInstructionsLabel = view.FindViewById<TextView>(Resource.Id.useDeviceCaptureInstructionsLabel);
            fingerCaptureSuccess1Image = view.FindViewById<ImageView>(Resource.Id.fingerCaptureSuccess1Image);
            fingerCaptureSuccess2Image = view.FindViewById<ImageView>(Resource.Id.fingerCaptureSuccess2Image);
            fingerCaptureSuccess3Image = view.FindViewById<ImageView>(Resource.Id.fingerCaptureSuccess3Image);

            // The screen starts on the connect panel; the capture panel is Invisible rather than
            // Gone, so it keeps its place in the layout.
            AskPermissionLayout.Visibility = ViewStates.Visible;
            ChooseFingerLayout.Visibility = ViewStates.Gone;
            UseDeviceLayout.Visibility = ViewStates.Invisible;

            // Removing each handler before adding it keeps exactly one subscription per button.
            AskPermissionConnectionButton.Click -= ConnectOnClick;
            AskPermissionConnectionButton.Click += ConnectOnClick;
            AskPermissionContinueButton.Click -= ContinueToCaptureOnClick;
            AskPermissionContinueButton.Click += ContinueToCaptureOnClick;
            UseDeviceCaptureButton.Click -= CaptureOnClick;
            UseDeviceCaptureButton.Click += CaptureOnClick;
            UseDeviceContinueButton.Click -= FinishOnClick;
            UseDeviceContinueButton.Click += FinishOnClick;

            return view;
        }

        public override void OnResume()
        {
            MainActivity a = Activity as MainActivity;
            if (a != null)
            {
                // While this screen is shown the drawer cannot be opened and the toolbar shows a
                // back arrow instead of the drawer button.
                a.Toggle.DrawerIndicatorEnabled = false;
                a.DrawerMenu.SetDrawerLockMode(global::Android.Support.V4.Widget.DrawerLayout.LockModeLockedClosed);
                a.Toolbar.SetNavigationIcon(Resource.Drawable.ic_arrow_back_white_24dp);
            }

            base.OnResume();
        }

        public override void OnDestroy()
        {
            try
            {
                // Any failure while closing the device is swallowed so that base.OnDestroy still
                // runs.
                _ReleaseDevice();
            }
            catch (Exception)
            {
            }
            base.OnDestroy();
        }

        public void BackAction()
        {
            // The capture is marked as over before the device is closed; an SDK error while
            // closing is ignored so going back still proceeds.
            IsCapturing = false;
            try
            {
                _ReleaseDevice();
            }
            catch (IBScanException)
            {
            }
        }

        #endregion

        #region Capture sequence

        /// <summary>
        /// One step per finger sequence of the Kojak configuration. The capture type follows the
        /// number of fingers: single, two, three or four fingers flat; a longer sequence is taken
        /// as a four-finger slap of its first four fingers.
        /// </summary>
        private void BuildCaptureSequence()
        {
            // Both the list and the index are reset, so a rebuild always restarts from the first
            // step.
            m_vecCaptureSeq.Clear();
            m_nCurrentCaptureStep = 0;

            // Only a Kojak configuration yields steps; any other configuration or a missing input
            // leaves the list empty, and ShowCurrentStep then shows "No fingers to capture".
            var configuration = _fingerprintReaderInput?.FingerprintReaderComponent?.Configuration as KojakFingerPrintReaderConfiguration;
            if (configuration == null)
            {
                return;
            }

            foreach (var sequence in configuration.FingerSequenceSteps)
            {
                // Take(4) caps each step: a sequence of five fingers keeps its first four names
                // and gets FlatFourFingers; a sequence with no fingers is skipped.
                var fingers = sequence.FingerSteps.Select(step => step.FingerType.ToString()).Take(4).ToList();
                if (fingers.Count == 0)
                {
                    continue;
                }

                IBScanDevice.ImageType imageType;
                // For example two fingers "L2" and "L3" give FlatTwoFingers, NumberOfFinger 2 and
                // the name "L2-L3".
                switch (fingers.Count)
                {
                    case 1:
                        imageType = IBScanDevice.ImageType.FlatSingleFinger;
                        break;
                    case 2:
                        imageType = IBScanDevice.ImageType.FlatTwoFingers;
                        break;
                    case 3:
                        imageType = IBScanDevice.ImageType.FlatThreeFingers;
                        break;
                    default:
                        imageType = IBScanDevice.ImageType.FlatFourFingers;
                        break;
                }

                string names = string.Join("-", fingers);
                // With no InfoMessage, the names "L2-L3" become "Place L2-L3 on the platen".
                string preMessage = string.IsNullOrEmpty(sequence.InfoMessage)
                    ? "Place " + names + " on the platen"
                    : sequence.InfoMessage;
                _AddCaptureSeqVector(preMessage, "Keep fingers on the sensor!", imageType, fingers.Count, names);
            }
        }

        /// <summary>
        /// Appends to the end, so the order of calls is the order of capture.
        /// </summary>
        protected void _AddCaptureSeqVector(string PreCaptureMessage, string PostCaptureMessage, IBScanDevice.ImageType imageType, int NumberOfFinger, string fingerName)
        {
            var info = new CaptureInfo();
            info.PreCaptureMessage = PreCaptureMessage;
            info.PostCaptuerMessage = PostCaptureMessage;
            info.ImageType = imageType;
            info.NumberOfFinger = NumberOfFinger;
            info.fingerName = fingerName;
            m_vecCaptureSeq.Add(info);
        }

        private CaptureInfo CurrentStep
        {
            get
            {
                // An index outside the list gives null, which callers read as nothing left to
                // capture; this happens once the index passes the last step or when the list is
                // empty.
                if (m_nCurrentCaptureStep < 0 || m_nCurrentCaptureStep >= m_vecCaptureSeq.Count)
                    return null;
                return m_vecCaptureSeq[m_nCurrentCaptureStep];
            }
        }

        private void ShowCurrentStep()
        {
            CaptureInfo step = CurrentStep;
            if (step == null)
            {
                // Tells an empty sequence apart from one that has been completed.
                _SetStatusBarMessage(m_vecCaptureSeq.Count == 0 ? "No fingers to capture" : "All fingers captured");
                return;
            }
            // With index 0 and three steps this reads "Step 1 of 3: " followed by the step's
            // message.
            _SetStatusBarMessage("Step " + (m_nCurrentCaptureStep + 1) + " of " + m_vecCaptureSeq.Count + ": " + step.PreCaptureMessage);
        }

        #endregion

        #region UI

        /// <summary>
        /// Looks for the scanner among the USB devices and asks for permission to use it; the
        /// button text tells the outcome.
        /// </summary>
        private void ConnectOnClick(object sender, EventArgs e)
        {
            try
            {
                // Only the first USB device that the SDK recognises as a scanner is considered.
                var manager = (UsbManager)Activity.GetSystemService(Android.Content.Context.UsbService);
                UsbDevice device = manager?.DeviceList?.Values.FirstOrDefault(IBScan.IsScanDevice);
                // Either no scanner is plugged in or the SDK could not be created; both show as
                // not connected.
                if (device == null || M_ibScan == null)
                {
                    HasDeviceConnected = false;
                    AskPermissionConnectionButton.Text = "Not connected";
                    AskPermissionConnectionButton.SetBackgroundColor(Color.ParseColor("#00B3E3"));
                    return;
                }

                // A found scanner counts as connected even before permission has been granted.
                HasDeviceConnected = true;
                if (manager.HasPermission(device))
                {
                    HasPermissions = true;
                    AskPermissionConnectionButton.Text = "Connected";
                    AskPermissionConnectionButton.SetBackgroundColor(Color.Green);
                }
                else
                {
                    // The answer arrives later in ScanDevicePermissionGranted, which sets
                    // HasPermissions and updates this button.
                    M_ibScan.RequestPermission(device.DeviceId);
                    AskPermissionConnectionButton.Text = "Permission";
                    AskPermissionConnectionButton.SetBackgroundColor(Color.ParseColor("#00B3E3"));
                }
            }
            catch (Exception ex)
            {
                // Any error is shown as the button's text.
                AskPermissionConnectionButton.Text = ex.Message;
            }
        }

        private void ContinueToCaptureOnClick(object sender, EventArgs e)
        {
            // The capture panel opens only after permission was granted, either at connect time or
            // through the permission callback.
            if (!HasPermissions) return;
            AskPermissionLayout.Visibility = ViewStates.Invisible;
            UseDeviceLayout.Visibility = ViewStates.Visible;
            // Only the middle image is used: gray here, then coloured by ShowQuality and by the
            // result of each step.
            fingerCaptureSuccess1Image.Visibility = ViewStates.Invisible;
            fingerCaptureSuccess2Image.SetBackgroundColor(Color.Gray);
            fingerCaptureSuccess3Image.Visibility = ViewStates.Invisible;
            ShowCurrentStep();
        }

        private void FinishOnClick(object sender, EventArgs e)
        {
            // Leaving is refused while a capture is running.
            if (IsCapturing) return;
            try
            {
                _ReleaseDevice();
            }
            catch (IBScanException)
            {
            }
            // After the device is released, a back press leaves the screen.
            Activity.OnBackPressed();
        }

        /// <summary>
        /// Opens the scanner on a worker thread the first time (opening blocks while the device
        /// starts), then starts the current step.
        /// </summary>
        private void CaptureOnClick(object sender, EventArgs e)
        {
            // Clicks are ignored while a capture runs or while the device is still opening.
            if (IsCapturing || m_bInitializing) return;
            // With all steps done, or none to do, the click only repeats the final message.
            if (CurrentStep == null)
            {
                ShowCurrentStep();
                return;
            }

            // A device opened by an earlier click is reused and the step starts at once.
            if (M_ibScanDevice != null)
            {
                StartCurrentStep();
                return;
            }

            m_bInitializing = true;
            _SetStatusBarMessage("Initializing device...");
            Task.Run(() =>
            {
                try
                {
                    // Opens the device at index 0; the property setter also registers this screen
                    // as its listener.
                    M_ibScanDevice = M_ibScan.OpenDevice(0);
                }
                catch (IBScanException ex)
                {
                    // On failure the device stays null, so the next Capture click tries to open it
                    // again.
                    _SetStatusBarMessage("The device could not be opened (" + ex.GetType() + ")");
                }
                finally
                {
                    m_bInitializing = false;
                }

                // The step is started on the UI thread, the same thread that handles the button
                // clicks.
                if (M_ibScanDevice != null)
                {
                    Activity?.RunOnUiThread(StartCurrentStep);
                }
            });
        }

        private void StartCurrentStep()
        {
            CaptureInfo step = CurrentStep;
            if (M_ibScanDevice == null || step == null)
            {
                return;
            }

            // Clears the qualities left over from the previous step.
            for (int i = 0; i < m_FingerQuality.Length; i++)
            {
                m_FingerQuality[i] = IBScanDevice.FingerQualityState.FingerNotPresent;
            }

            try
            {
                IBScanDevice.ImageResolution resolution = IBScanDevice.ImageResolution.Resolution500;
                // Checks the mode at 500 resolution first; when it is not available, IsCapturing
                // stays false and no capture is started.
                if (!M_ibScanDevice.IsCaptureAvailable(step.ImageType, resolution))
                {
                    _SetStatusBarMessage("The capture mode (" + step.ImageType + ") is not available");
                    return;
                }

                // Set before BeginCaptureImage; if that throws, the catch clears it again.
                IsCapturing = true;
                // The image does not come back from this call; it arrives later through
                // DeviceImageResultExtendedAvailable.
                M_ibScanDevice.BeginCaptureImage(step.ImageType, resolution, CaptureOptions);
                _SetStatusBarMessage(step.PreCaptureMessage);
            }
            catch (IBScanException)
            {
                IsCapturing = false;
                _SetStatusBarMessage("Failed to capture image, please retry.");
            }
        }

        /// <summary>
        /// Closes the device if it is open; an IBScanException goes to the caller.
        /// </summary>
        protected void _ReleaseDevice()
        {
            // Close is called only on a device that is open.
            if (M_ibScanDevice != null && M_ibScanDevice.IsOpened)
            {
                M_ibScanDevice.Close();
            }
            // The backing field is cleared directly, so the next CaptureOnClick opens the device
            // again; this line is not reached when Close throws.
            m_ibScanDevice = null;
            // Lets a new opening start even if one was under way.
            m_bInitializing = false;
        }

        protected void _SetStatusBarMessage(string s)
        {
            // Posting to the UI thread lets SDK callbacks and the worker thread call this; nothing
            // is shown once the fragment has no Activity.
            Activity?.RunOnUiThread(() =>
            {
                if (useDeviceCaptureInstructionsLabel != null)
                    useDeviceCaptureInstructionsLabel.Text = s;
            });
        }

        private void ShowQuality()
        {
            Activity?.RunOnUiThread(() =>
            {
                // The first finger in array order with a recognised state decides the colour, not
                // the worst one: [FingerNotPresent, Fair, Good, FingerNotPresent] gives orange,
                // because Fair is met first; with no recognised state it stays light gray.
                var color = Color.LightGray;
                foreach (var quality in m_FingerQuality)
                {
                    if (quality == IBScanDevice.FingerQualityState.Good)
                    {
                        color = Color.Rgb(0, 128, 0);
                        break;
                    }
                    if (quality == IBScanDevice.FingerQualityState.Fair)
                    {
                        color = Color.Rgb(255, 128, 0);
                        break;
                    }
                    if (quality == IBScanDevice.FingerQualityState.Poor
                        || quality == IBScanDevice.FingerQualityState.InvalidAreaTop
                        || quality == IBScanDevice.FingerQualityState.InvalidAreaBottom
                        || quality == IBScanDevice.FingerQualityState.InvalidAreaLeft
                        || quality == IBScanDevice.FingerQualityState.InvalidAreaRight)
                    {
                        color = Color.Rgb(255, 0, 0);
                        break;
                    }
                }
                // The same middle image also shows each step's result, so the next quality change
                // or result replaces this colour.
                fingerCaptureSuccess2Image?.SetBackgroundColor(color);
            });
        }

        #endregion

        #region Saving

        /// <summary>
        /// Saves finger i of the step from segment i, in the file type of the configuration.
        /// </summary>
        private void SaveSegments(CaptureInfo step, IBScanDevice.ImageData[] segments)
        {
            // Names and segments are paired by position: "L2-L3-L4" with two segments saves only
            // L2 and L3, and a null segment is skipped.
            string[] fingerNames = step.fingerName.Split('-');
            // Any file type other than WSQ or PNG is saved as BMP.
            var fileType = _fingerprintReaderInput.FingerprintReaderComponent.Configuration.FileType;
            for (int i = 0; i < fingerNames.Length && segments != null && i < segments.Length; i++)
            {
                IBScanDevice.ImageData segment = segments[i];
                if (segment == null)
                {
                    continue;
                }

                switch (fileType)
                {
                    case PrideFen.Core.Models.FingerprintImageType.WSQ:
                        SaveWsqImage(segment, fingerNames[i]);
                        break;
                    case PrideFen.Core.Models.FingerprintImageType.PNG:
                        SavePngImage(segment.ToBitmap(), fingerNames[i]);
                        break;
                    default:
                        // The bytes from AndroidBmpUtil.Save are stored under the finger name with
                        // the extension bmp.
                        _fingerprintReaderInput.AddCapturedImagesAsync(fingerNames[i], "bmp", AndroidBmpUtil.Save(segment.ToBitmap()));
                        break;
                }
            }
        }

        private void SavePngImage(Bitmap bitmap, string fingerName)
        {
            using (var stream = new MemoryStream())
            {
                // PNG is lossless, so the quality value of 100 does not change the pixels.
                bitmap.Compress(Bitmap.CompressFormat.Png, 100, stream);
                _fingerprintReaderInput.AddCapturedImagesAsync(fingerName, "png", stream.ToArray());
            }
        }

        /// <summary>
        /// The SDK's WSQ encoder writes a file, so the image goes through a file named after the
        /// finger in the app's files folder and is read back.
        /// </summary>
        private void SaveWsqImage(IBScanDevice.ImageData image, string fingerName)
        {
            try
            {
                // A null buffer is passed on as an empty pixel array.
                byte[] pixels = image.Buffer == null ? new byte[0] : image.Buffer.ToArray();
                var file = new Java.IO.File(Context.FilesDir, fingerName + ".wsq");
                // The 500 matches the 500 resolution requested in StartCurrentStep.
                M_ibScanDevice.WsqEncodeToFile(file.AbsolutePath, pixels, image.Width, image.Height, image.Pitch, image.BitsPerPixel, 500, .75, "");
                // The encoded file is read back into memory and stored with the extension wsq.
                _fingerprintReaderInput.AddCapturedImagesAsync(fingerName, "wsq", System.IO.File.ReadAllBytes(file.AbsolutePath));
            }
            catch (Exception)
            {
                // The exception is caught here, so a failed finger is reported and the loop in
                // SaveSegments carries on with the others.
                _SetStatusBarMessage("The image of " + fingerName + " could not be saved");
            }
        }

        #endregion

        #region IBScanDeviceListener

        public void DeviceAcquisitionBegun(IBScanDevice device, IBScanDevice.ImageType imageType)
        {
        }

        public void DeviceAcquisitionCompleted(IBScanDevice device, IBScanDevice.ImageType imageType)
        {
            // The index has not yet advanced at this point, so this is the message of the step
            // just acquired.
            _SetStatusBarMessage(CurrentStep?.PostCaptuerMessage ?? "Acquisition completed");
        }

        public void DeviceCommunicationBroken(IBScanDevice device)
        {
            // This runs off the UI thread; IsCapturing is cleared at once and the view changes are
            // posted.
            IsCapturing = false;
            Activity?.RunOnUiThread(() =>
            {
                try
                {
                    _ReleaseDevice();
                }
                catch (IBScanException)
                {
                }
                // The user is sent back to the connect panel and has to get permission again; the
                // next Capture click reopens the device.
                HasPermissions = false;
                AskPermissionConnectionButton.Text = "Reconnect";
                AskPermissionConnectionButton.SetBackgroundColor(Color.Red);
                AskPermissionLayout.Visibility = ViewStates.Visible;
                UseDeviceLayout.Visibility = ViewStates.Invisible;
            });
        }

        public void DeviceFingerCountChanged(IBScanDevice device, IBScanDevice.FingerCountState fingerState)
        {
        }

        public void DeviceFingerQualityChanged(IBScanDevice device, IBScanDevice.FingerQualityState[] fingerQualities)
        {
            // Copies at most four entries; extra entries are ignored and positions not reported
            // keep their old value.
            for (int i = 0; i < fingerQualities.Length && i < m_FingerQuality.Length; ++i)
                m_FingerQuality[i] = fingerQualities[i];
            ShowQuality();
        }

        public void DeviceImagePreviewAvailable(IBScanDevice device, IBScanDevice.ImageData image)
        {
        }

        public void DeviceImageResultAvailable(IBScanDevice device, IBScanDevice.ImageData image, IBScanDevice.ImageType imageType, IBScanDevice.ImageData[] splitImageArray)
        {
        }

        /// <summary>
        /// The final image of a step: statuses after InvalidParamValue in the SDK's order are
        /// warnings and the fingers are still saved; the others fail the step, which can then be
        /// captured again.
        /// </summary>
        public void DeviceImageResultExtendedAvailable(IBScanDevice device, IBScanException imageStatus, IBScanDevice.ImageData image, IBScanDevice.ImageType imageType, int detectedFingerCount, IBScanDevice.ImageData[] segmentImageDataArray, IBScanDevice.SegmentPosition[] segmentPositionArray)
        {
            // The step is read before anything else and captured by the lambda, so saving uses
            // this step even though the index advances inside it.
            CaptureInfo step = CurrentStep;
            // Cleared for failures too, so Capture can be pressed again to retry the same step.
            IsCapturing = false;
            if (step == null)
            {
                return;
            }

            // CompareTo follows the declaration order of the SDK's status enum; a null status
            // means a plain success.
            if (imageStatus != null && imageStatus.GetType().CompareTo(IBScanException.Type.InvalidParamValue) <= 0)
            {
                _SetStatusBarMessage("Acquisition failed (Error code = " + imageStatus.GetType() + ")");
                Activity?.RunOnUiThread(() => fingerCaptureSuccess2Image?.SetBackgroundColor(Color.Red));
                return;
            }

            Activity?.RunOnUiThread(() =>
            {
                SaveSegments(step, segmentImageDataArray);
                fingerCaptureSuccess2Image?.SetBackgroundColor(Color.Green);
                // Advances only after saving and on the UI thread, where Capture clicks also run,
                // so a click sees either the old step or the next one.
                m_nCurrentCaptureStep++;
                if (CurrentStep == null)
                {
                    // On the last step the final message also names the warning code, if there was
                    // one.
                    _SetStatusBarMessage(imageStatus == null
                        ? "All fingers captured"
                        : "All fingers captured (Warning code = " + imageStatus.GetType() + ")");
                }
                else
                {
                    ShowCurrentStep();
                }
            });
        }

        public void DevicePlatenStateChanged(IBScanDevice device, IBScanDevice.PlatenState platenState)
        {
        }

        public void DevicePressedKeyButtons(IBScanDevice device, int pressedKeyButtons)
        {
        }

        public void DeviceWarningReceived(IBScanDevice device, IBScanException warning)
        {
            _SetStatusBarMessage("Warning received " + warning.GetType());
            // A missing frame on the channel is handled like a lost connection: the device is
            // released and the connect panel comes back.
            if (warning.GetType() == IBScanException.Type.ChannelIoFrameMissing)
            {
                DeviceCommunicationBroken(device);
            }
        }

        #endregion

        #region IBScanListener

        /// <summary>
        /// Asks for USB permission as soon as a scanner is plugged in.
        /// </summary>
        public void ScanDeviceAttached(int deviceId)
        {
            // Asks only when permission is not already held.
            if (M_ibScan != null && !M_ibScan.HasPermission(deviceId))
            {
                M_ibScan.RequestPermission(deviceId);
            }
        }

        public void ScanDeviceDetached(int deviceId)
        {
        }

        public void ScanDevicePermissionGranted(int deviceId, bool granted)
        {
            // Set before the UI post; a refusal makes the Continue button ignore clicks.
            HasPermissions = granted;
            Activity?.RunOnUiThread(() =>
            {
                AskPermissionConnectionButton.Text = granted ? "Connected" : "Permission denied";
                AskPermissionConnectionButton.SetBackgroundColor(granted ? Color.Green : Color.Red);
            });
        }

        public void ScanDeviceCountChanged(int deviceCount)
        {
        }

        public void ScanDeviceInitProgress(int deviceIndex, int progressValue)
        {
            // The progress of the opening started in CaptureOnClick is shown as a percentage.
            _SetStatusBarMessage("Initializing device: " + progressValue + "%");
        }

        public void ScanDeviceOpenComplete(int deviceIndex, IBScanDevice device, IBScanException exception)
        {
        }

        #endregion
    }
}
