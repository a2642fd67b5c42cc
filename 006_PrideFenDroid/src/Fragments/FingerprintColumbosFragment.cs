/*
 * Drives a USB fingerprint scanner through three screens: connect, choose finger and capture. The
 * connection button sets three GPIO pins and checks USB permission for the first attached device.
 * The finger list then enables only the fingers named in the reader configuration. Tapping a
 * finger opens the capture screen, where the capture button opens the device on a background
 * thread and starts a one-step, single-finger capture. Scanner callbacks update the quality
 * indicator and status label, save each returned segment image to the reader input in the
 * configured format, and colour the chosen finger button. Finishing, going back or a communication
 * break releases the device.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Hardware.Usb;
using Android.OS;
using Android.Preferences;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Android.Views;
using Android.Widget;
using Com.Quarobex.Ibscanultimate;
using GalaSoft.MvvmLight.Ioc;
using PrideFen.Core.Forms.FormInputs;
using PrideFen.Core.Models;
using PrideFen.Core.Models.EForms.FieldGroups.Configurations;
using PrideFen.Core.Services.Interfaces;
using PrideFen.Core.ViewModels;
using PrideFen.Droid.Activities;
using PrideFen.Droid.Adapters;
using PrideFen.Droid.Services;
using Pridefen.Mobile.Business.ViewModels.Enumerators;
using Pridefen.Mobile.Business.ViewModels.Versions._130.Operations.EForm.Fingerprint;

namespace PrideFen.Droid.Fragments
{
    public class FingerprintColumbosFragment : XFragment, IParameter, IBackableFragment, IBScanListener, IBScanDeviceListener
    {
        #region Properties

        public int acquisition = 1;

        private readonly IXDialogService _dialogService = SimpleIoc.Default.GetInstance<IXDialogService>();

        private readonly ILocalizationService _localizationService = SimpleIoc.Default.GetInstance<ILocalizationService>();

        override internal XViewModel __viewModel__ { get { return App.Locator.FingerprintReader; } }
        /// <summary>
        /// Casts the shared locator view model. It yields null if the locator returns a different
        /// view model type.
        /// </summary>
        private FingerprintReaderViewModel _viewModel { get { return __viewModel__ as FingerprintReaderViewModel; } }

        private Object _parameter;

        /// <summary>
        /// Must be set before OnCreateView runs, because OnCreateView reads the process type and
        /// finger steps from the FingerprintReaderInput cast here. A parameter of another type
        /// leaves that input null.
        /// </summary>
        public Object Parameter
        {
            get => _parameter;
            set
            {
                _parameter = value;

                if (_parameter != null)
                {
                    _fingerprintReaderInput = _parameter as FingerprintReaderInput;
                }
            }
        }

        private FingerprintReaderInput _fingerprintReaderInput;

        private Button chosenButton;
        private string chosenFingerName;

        protected int m_nSelectedDevIndex = -1;
        private string m_ImgSaveFolder = "";
        private string m_ImgSubFolder = "";
        protected string m_strImageMessage = "";
        /// <summary>
        /// Holds the capture steps. OnMsg_CaptureSeqStart clears it and adds exactly one step, and
        /// the result callback reads the step at m_nCurrentCaptureStep.
        /// </summary>
        protected List<FingerprintIBFragment.CaptureInfo> m_vecCaptureSeq = new List<FingerprintIBFragment.CaptureInfo>();
        /// <summary>
        /// A value of -1 means no step has started yet, so the first OnMsg_CaptureSeqNext moves it
        /// to index 0. _ReleaseDevice puts it back to -1.
        /// </summary>
        protected int m_nCurrentCaptureStep = -1;
        /// <summary>
        /// There are four quality slots, filled by DeviceFingerQualityChanged and read by
        /// OnMsg_DrawFingerQuality. Every slot starts as finger-not-present, which draws light
        /// gray.
        /// </summary>
        protected IBScanDevice.FingerQualityState[] m_FingerQuality = { IBScanDevice.FingerQualityState.FingerNotPresent, IBScanDevice.FingerQualityState.FingerNotPresent, IBScanDevice.FingerQualityState.FingerNotPresent, IBScanDevice.FingerQualityState.FingerNotPresent };

        #endregion

        #region Setters and Getters
        public IBScan M_ibScan { get; set; }
        private IBScanDevice m_ibScanDevice;
        /// <summary>
        /// Assigning a non-null device registers this fragment as its listener, so the Device*
        /// callbacks below fire for it. Assigning null only drops the reference.
        /// </summary>
        public IBScanDevice M_ibScanDevice
        {
            get
            {
                return m_ibScanDevice;
            }

            set
            {
                m_ibScanDevice = value;
                if (value != null) value.SetScanDeviceListener(this);
            }
        }

        //layouts
        private ScrollView AskPermissionLayout { get; set; }

        private ScrollView ChooseFingerLayout { get; set; }

        private ScrollView UseDeviceLayout { get; set; }

        //buttons
        private Button AskPermissionContinueButton { get; set; }

        private Button ChooseFingerContinueButton { get; set; }

        private Button UseDeviceContinueButton { get; set; }

        private Button UseDeviceCaptureButton { get; set; }

        private Button rightFinger1Button { get; set; }

        private Button rightFinger2Button { get; set; }

        private Button rightFinger3Button { get; set; }

        private Button rightFinger4Button { get; set; }

        private Button rightFinger5Button { get; set; }

        private Button leftFinger1Button { get; set; }

        private Button leftFinger2Button { get; set; }

        private Button leftFinger3Button { get; set; }

        private Button leftFinger4Button { get; set; }

        private Button leftFinger5Button { get; set; }

        public ImageView fingerCaptureSuccess1Image { get; set; }
        public ImageView fingerCaptureSuccess2Image { get; set; }
        public ImageView fingerCaptureSuccess3Image { get; set; }

        private TextView useDeviceCaptureInstructionsLabel { get; set; }

        private Button AskPermissionConnectionButton { get; set; }

        private PridefenMorphoCaptureInputContainer inputContainer { get; set; }

        public PrideFen.Core.Models.FingerprintProcessType captureType { get; set; }

        public string strMessage { get; set; }

        /// <summary>
        /// Set when a capture begins and cleared when a result arrives, on release or on a
        /// communication break. While it is set, CaptureFinger and the back-to-list button do
        /// nothing.
        /// </summary>
        private bool IsCapturing { get; set; }
        public bool HasDeviceConnected { get; set; }
        public bool HasPermissions { get; set; }


        public bool b_isDrawing { get; private set; }
        /// <summary>
        /// Set before the background OpenDevice thread starts, so repeated taps on the capture
        /// button cannot open the device twice. It is cleared when the open returns or fails, and
        /// by _ReleaseDevice.
        /// </summary>
        protected bool m_bInitializing;
        protected bool m_bNeedClearPlaten;
        protected bool m_bBlank;
        protected bool m_bSaveWarningOfClearPlaten;
        protected IBScanDevice.LedState m_LedState;
        protected IBScanDevice.ImageType m_ImageType;
        protected int m_nSegmentImageArrayCount;
        protected IBScanDevice.SegmentPosition[] m_SegmentPositionArray;

        protected double m_scaleFactor;
        protected int m_leftMargin;
        protected int m_topMargin;


        #endregion


        #region Lifecycle

        /// <summary>
        /// Inflates the layout, takes the scanner singleton, finds every view and wires the
        /// buttons. It also colours and hooks up one finger button for each configured finger step.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            Activity.RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;

            var view = inflater.Inflate(Resource.Layout.FragmentColumbosFingerprintsReader, container, false);

            // Throws if Parameter was never set to a FingerprintReaderInput, because
            // _fingerprintReaderInput is null in that case.
            captureType = _fingerprintReaderInput.ProcessType;

            // If the scanner instance cannot be obtained, the error is discarded and M_ibScan
            // stays null. Later calls on it then fail.
            try
            {
                M_ibScan = IBScan.GetInstance(Context);
                M_ibScan.SetScanListener(this);
            }
            catch (Exception ex)
            {
                var errorMessage = ex.Message;
            }
            // Each new view starts with no capture running, no permission and no device, so the
            // connect screen's continue button stays blocked until AskPermission succeeds.
            IsCapturing = false;
            HasPermissions = false;
            HasDeviceConnected = false;

            //layouts
            AskPermissionLayout = view.FindViewById<ScrollView>(Resource.Id.askPermissionLayout);
            AskPermissionContinueButton = view.FindViewById<Button>(Resource.Id.askPermissionContinueButton);
            AskPermissionConnectionButton = view.FindViewById<Button>(Resource.Id.askPermissionConnectionButton);
            ChooseFingerLayout = view.FindViewById<ScrollView>(Resource.Id.chooseFingerLayout);
            ChooseFingerContinueButton = view.FindViewById<Button>(Resource.Id.chooseFingerContinueButton);
            rightFinger1Button = view.FindViewById<Button>(Resource.Id.rightFinger1Button);
            rightFinger2Button = view.FindViewById<Button>(Resource.Id.rightFinger2Button);
            rightFinger3Button = view.FindViewById<Button>(Resource.Id.rightFinger3Button);
            rightFinger4Button = view.FindViewById<Button>(Resource.Id.rightFinger4Button);
            rightFinger5Button = view.FindViewById<Button>(Resource.Id.rightFinger5Button);
            leftFinger1Button = view.FindViewById<Button>(Resource.Id.leftFinger1Button);
            leftFinger2Button = view.FindViewById<Button>(Resource.Id.leftFinger2Button);
            leftFinger3Button = view.FindViewById<Button>(Resource.Id.leftFinger3Button);
            leftFinger4Button = view.FindViewById<Button>(Resource.Id.leftFinger4Button);
            leftFinger5Button = view.FindViewById<Button>(Resource.Id.leftFinger5Button);
            UseDeviceLayout = view.FindViewById<ScrollView>(Resource.Id.useDeviceToCaptureLayout);
            UseDeviceCaptureButton = view.FindViewById<Button>(Resource.Id.useDeviceCaptureButton);
            UseDeviceContinueButton = view.FindViewById<Button>(Resource.Id.useDeviceContinueButton);
            useDeviceCaptureInstructionsLabel = view.FindViewById<TextView>(Resource.Id.useDeviceCaptureInstructionsLabel);
            fingerCaptureSuccess1Image = view.FindViewById<ImageView>(Resource.Id.fingerCaptureSuccess1Image);
            fingerCaptureSuccess2Image = view.FindViewById<ImageView>(Resource.Id.fingerCaptureSuccess2Image);
            fingerCaptureSuccess3Image = view.FindViewById<ImageView>(Resource.Id.fingerCaptureSuccess3Image);

            // Removing a handler before adding it keeps a recreated view from firing the same
            // named handler twice.
            AskPermissionContinueButton.Click -= ContinueToChooseFingerFromPermissionOnClick;
            AskPermissionContinueButton.Click += ContinueToChooseFingerFromPermissionOnClick;
            ChooseFingerContinueButton.Click -= FinishCaptureOperationOnClick;
            ChooseFingerContinueButton.Click += FinishCaptureOperationOnClick;
            UseDeviceContinueButton.Click -= ContinueToChooseFingerFromUseDeviceOnClick;
            UseDeviceContinueButton.Click += ContinueToChooseFingerFromUseDeviceOnClick;


            // Only finger types listed in the reader configuration get a click handler and the
            // pending colour. Buttons for unlisted fingers keep whatever the layout gives them.
            foreach (var finger in ((ColumbosFingerPrintReaderConfiguration)_fingerprintReaderInput.FingerprintReaderComponent.Configuration).FingerSequenceSteps.FingerSteps)
            {
                switch (finger.FingerType)
                {
                    case FingerType.L1:
                        // Each foreach iteration has its own finger variable, so every lambda
                        // passes its own step. ContinueToUseDeviceOnClick then takes the name from
                        // the step's FingerType, not from the label string.
                        leftFinger1Button.Click += (sender, e) => ContinueToUseDeviceOnClick(sender, e, finger, "Left thumb");
                        ColorizeButton(leftFinger1Button, 1);
                        break;
                    case FingerType.L2:
                        leftFinger2Button.Click += (sender, e) => ContinueToUseDeviceOnClick(sender, e, finger, "Left index finger");
                        ColorizeButton(leftFinger2Button, 1);
                        break;
                    case FingerType.L3:
                        leftFinger3Button.Click += (sender, e) => ContinueToUseDeviceOnClick(sender, e, finger, "Left middle finger");
                        ColorizeButton(leftFinger3Button, 1);
                        break;
                    case FingerType.L4:
                        leftFinger4Button.Click += (sender, e) => ContinueToUseDeviceOnClick(sender, e, finger, "Left ring finger");
                        ColorizeButton(leftFinger4Button, 1);
                        break;
                    case FingerType.L5:
                        leftFinger5Button.Click += (sender, e) => ContinueToUseDeviceOnClick(sender, e, finger, "Left little finger");
                        ColorizeButton(leftFinger5Button, 1);
                        break;
                    case FingerType.R1:
                        rightFinger1Button.Click += (sender, e) => ContinueToUseDeviceOnClick(sender, e, finger, "Right thumb");
                        ColorizeButton(rightFinger1Button, 1);
                        break;
                    case FingerType.R2:
                        rightFinger2Button.Click += (sender, e) => ContinueToUseDeviceOnClick(sender, e, finger, "Right index finger");
                        ColorizeButton(rightFinger2Button, 1);
                        break;
                    case FingerType.R3:
                        rightFinger3Button.Click += (sender, e) => ContinueToUseDeviceOnClick(sender, e, finger, "Right middle finger");
                        ColorizeButton(rightFinger3Button, 1);
                        break;
                    case FingerType.R4:
                        rightFinger4Button.Click += (sender, e) => ContinueToUseDeviceOnClick(sender, e, finger, "Right ring finger");
                        ColorizeButton(rightFinger4Button, 1);
                        break;
                    case FingerType.R5:
                        rightFinger5Button.Click += (sender, e) => ContinueToUseDeviceOnClick(sender, e, finger, "Right little finger");
                        ColorizeButton(rightFinger5Button, 1);
                        break;
                }
            }

            // The capture button goes straight to CaptureFinger, which opens the device lazily on
            // the first tap.
            UseDeviceCaptureButton.Click -= CaptureFinger;
            UseDeviceCaptureButton.Click += CaptureFinger;

            // AskPermission builds a new delegate on every call. The removal and the addition
            // therefore work on two different delegate instances.
            AskPermissionConnectionButton.Click -= AskPermission();
            AskPermissionConnectionButton.Click += AskPermission();

            return view;
        }

        /// <summary>
        /// Locks the navigation drawer shut and shows a back arrow while this fragment is on
        /// screen. Both steps are skipped when the host is not a MainActivity.
        /// </summary>
        public override void OnResume()
        {
            //Get reference to main activity, disable drawer
            MainActivity a = Activity as MainActivity;
            if (a != null)
            {
                a.Toggle.DrawerIndicatorEnabled = false;
                a.DrawerMenu.SetDrawerLockMode(global::Android.Support.V4.Widget.DrawerLayout.LockModeLockedClosed);
            }

            a?.Toolbar.SetNavigationIcon(Resource.Drawable.ic_arrow_back_white_24dp);

            base.OnResume();
        }

        /// <summary>
        /// Drives GPIO pins 77, 83 and 86 back to 0 and closes the serial port, undoing the pin
        /// writes in AskPermission. Any failure is ignored so that base.OnDestroy still runs.
        /// </summary>
        public override void OnDestroy()
        {
            try
            {
                Helpers.Biorugged.setGpioDir(77, 1);
                Helpers.Biorugged.setGpioOut(77, 0);
                Helpers.Biorugged.setGpioDir(83, 1);
                Helpers.Biorugged.setGpioOut(83, 0);
                Helpers.Biorugged.setGpioDir(86, 1);
                Helpers.Biorugged.setGpioOut(86, 0);
                Helpers.Biorugged.closeCom(-1);
            }
            catch (Exception)
            {
            }

            base.OnDestroy();
        }

        #endregion

        #region UI Methods and Listeners

        /// <summary>
        /// Returns the click handler for the connection button. Exceptions are used to end each
        /// branch, and the caught message becomes the button text: "Connected", "Permission" or
        /// "Not connected". With no USB devices at all, nothing changes.
        /// </summary>
        private EventHandler AskPermission()
        {
            return (a, b) =>
            {
                try
                {
                    // Constructs the helper before the static GPIO calls, then sets pins 77, 83
                    // and 86 to direction 1 with output 1. OnDestroy later sets the same pins to
                    // 0.
                    new Helpers.Biorugged();
                    Helpers.Biorugged.setGpioDir(77, 1);
                    Helpers.Biorugged.setGpioOut(77, 1);
                    Helpers.Biorugged.setGpioDir(83, 1);
                    Helpers.Biorugged.setGpioOut(83, 1);
                    Helpers.Biorugged.setGpioDir(86, 1);
                    Helpers.Biorugged.setGpioOut(86, 1);
                    // Only the first entry of the USB device list is examined. Any other attached
                    // devices are ignored.
                    var manager = (UsbManager)Activity.GetSystemService(Context.UsbService);
                    var usbDevices = manager.DeviceList.Values;
                    if (usbDevices.Count > 0)
                    {
                        var device = usbDevices.ElementAt(0);
                        if (IBScan.IsScanDevice(device))
                        {
                            // This is the only branch that sets HasPermissions. When permission
                            // has to be requested first, the user must tap again after granting it
                            // before the continue button works.
                            if (manager.HasPermission(device))
                            {
                                AskPermissionConnectionButton.SetBackgroundColor(Color.Green);
                                HasPermissions = true;
                                HasDeviceConnected = true;
                                throw new Exception("Connected");
                            }
                            // Asks the scanner library to request USB permission. The device is
                            // marked connected, but HasPermissions stays false.
                            M_ibScan.RequestPermission(device.DeviceId);
                            AskPermissionConnectionButton.SetBackgroundColor(Color.ParseColor("#00B3E3"));
                            HasDeviceConnected = true;
                            throw new Exception("Permission");
                        }
                        else
                        {
                            // A USB device that is not a scanner leaves both flags unchanged and
                            // shows "Not connected".
                            AskPermissionConnectionButton.SetBackgroundColor(Color.ParseColor("#00B3E3"));
                            throw new Exception("Not connected");
                        }
                    }
                }
                catch (Exception e)
                {
                    // Every branch that throws ends here, so the thrown message is what the user
                    // sees on the button.
                    AskPermissionConnectionButton.Text = e.Message;
                }

            };
        }

        /// <summary>
        /// Sets button colours by state: 1 is pending (blue), 2 is done (green), 3 is failed (red)
        /// and 4 is inactive (gray and disabled). Any other value leaves the button untouched.
        /// </summary>
        private void ColorizeButton(Button button, int state)
        {
            switch (state)
            {
                case 1: //Pending
                    button.Enabled = true;
                    button.SetBackgroundColor(Color.ParseColor("#00B3E3"));
                    break;
                case 2: // Done
                    button.Enabled = true;
                    button.SetBackgroundColor(Color.Green);
                    break;
                case 3: // Fail
                    button.Enabled = true;
                    button.SetBackgroundColor(Color.Red);
                    break;
                case 4: // Inactive
                    button.Enabled = false;
                    button.SetBackgroundColor(Color.Gray);
                    break;
                default: break;
            }
        }

        /// <summary>
        /// Remembers which button was tapped so the result callback can colour it later. It then
        /// switches from the finger list to the capture screen and resets the three indicator
        /// images.
        /// </summary>
        private void ContinueToUseDeviceOnClick(object sender, EventArgs e, FingerStepViewModel serviceFingerName, string fingerName)
        {
            chosenButton = sender as Button;
            // Uses the enum name, for example FingerType.R2 gives "R2". That name appears in the
            // capture prompt and is used as the saved image name.
            chosenFingerName = serviceFingerName.FingerType.ToString();
            useDeviceCaptureInstructionsLabel.Text = "Waiting for capture to start";
            ChooseFingerLayout.Visibility = ViewStates.Invisible;
            UseDeviceLayout.Visibility = ViewStates.Visible;
            fingerCaptureSuccess1Image.Visibility = ViewStates.Invisible;
            // The middle image is the quality indicator: gray now, recoloured by
            // OnMsg_DrawFingerQuality and turned green by Update when acquisition completes.
            fingerCaptureSuccess2Image.SetBackgroundColor(Color.Gray);
            fingerCaptureSuccess3Image.Visibility = ViewStates.Invisible;
        }

        /// <summary>
        /// Ignored while a capture is running, so the user cannot leave the capture screen
        /// mid-scan.
        /// </summary>
        private void ContinueToAskPermissionFromUseDeviceOnClick(object sender, EventArgs e)
        {
            if (IsCapturing) return;
            AskPermissionLayout.Visibility = ViewStates.Visible;
            UseDeviceLayout.Visibility = ViewStates.Invisible;
        }

        private void ContinueToUseDeviceFromPermissionOnClick(object sender, EventArgs e)
        {
            AskPermissionLayout.Visibility = ViewStates.Invisible;
            UseDeviceLayout.Visibility = ViewStates.Visible;
            strMessage = "no help";
        }

        /// <summary>
        /// Wired to the capture screen's continue button. It is blocked while IsCapturing is set,
        /// so the user returns to the finger list only after the result callback clears the flag.
        /// </summary>
        private void ContinueToChooseFingerFromUseDeviceOnClick(object sender, EventArgs e)
        {
            if (IsCapturing) return;
            UseDeviceLayout.Visibility = ViewStates.Invisible;
            ChooseFingerLayout.Visibility = ViewStates.Visible;
            strMessage = "no help";
        }

        /// <summary>
        /// Wired to the finger list's continue button. It releases the scanner and pops the
        /// fragment through the activity's back handling.
        /// </summary>
        private void FinishCaptureOperationOnClick(object sender, EventArgs e)
        {
            IsCapturing = false;
            _ReleaseDevice();
            Activity.OnBackPressed();
        }

        /// <summary>
        /// Does nothing until AskPermission has found a scanner that already has USB permission.
        /// </summary>
        private void ContinueToChooseFingerFromPermissionOnClick(object sender, EventArgs e)
        {
            if (!HasPermissions) return;
            AskPermissionLayout.Visibility = ViewStates.Invisible;
            ChooseFingerLayout.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Used after a communication break. Clearing HasPermissions forces the user to tap the
        /// connection button again before choosing a finger.
        /// </summary>
        private void ReturnToConnectScreen()
        {
            HasPermissions = false;
            AskPermissionLayout.Visibility = ViewStates.Visible;
            ChooseFingerLayout.Visibility = ViewStates.Invisible;
            UseDeviceLayout.Visibility = ViewStates.Invisible;
        }

        /// <summary>
        /// Called on back navigation. It releases the device so the scanner is closed before the
        /// fragment goes away.
        /// </summary>
        public void BackAction()
        {
            IsCapturing = false;
            _ReleaseDevice();
        }


        #endregion


        #region IBScan

        /// <summary>
        /// Maps a message code to an instruction string and shows it on the capture label. Code 8
        /// also turns the quality indicator green. All exceptions are swallowed.
        /// </summary>
        public void Update(Java.Util.Observable o, Java.Lang.Object arg)
        {
            try
            {
                int msg = 0;

                //process messages
                switch (msg)
                {
                    default: break;
                    case 0:
                        strMessage = "move-no-finger";
                        break;
                    case 1:
                        strMessage = "move-finger-up";
                        break;
                    case 2:
                        strMessage = "move-finger-down";
                        break;
                    case 3:
                        strMessage = "move-finger-left";
                        break;
                    case 4:
                        strMessage = "move-finger-right";
                        break;
                    case 5:
                        strMessage = "press-harder";
                        break;
                    case 6:
                        strMessage = "move-latent";
                        break;
                    case 7:
                        strMessage = "remove-finger";
                        break;
                    case 8:
                        strMessage = "Acquisition completed";
                        // The view change is posted to the UI thread because this callback can run
                        // off it.
                        Activity.RunOnUiThread(delegate
                        {
                            fingerCaptureSuccess2Image.SetBackgroundColor(Color.Green);
                        });
                        break;
                }

                // Posts the label change for every code, including unlisted ones, which keep the
                // previous strMessage.
                Activity.RunOnUiThread(delegate
                {
                    useDeviceCaptureInstructionsLabel.Text = strMessage;
                });
            }
            catch (Exception ex)
            {
                var errorMessage = ex.Message;
            }
        }
        #endregion


 


        #region IBScanDeviceListener implementation
        /// <summary>
        /// Ignores taps while a capture is running or while the device is still opening. On the
        /// first tap it opens device 0 on a background thread and starts the sequence from there.
        /// Later taps start the sequence at once.
        /// </summary>
        private void CaptureFinger(object sender, EventArgs e)
        {
            if (IsCapturing == true) return;

            if (m_bInitializing == true) return;

            // m_bInitializing is set here as well as inside the thread, so a second tap arriving
            // before the thread starts is already rejected.
            if (M_ibScanDevice == null)
            {
                m_bInitializing = true;

                new Java.Lang.Thread(() =>
                {
                    try
                    {
                        m_bInitializing = true;
                        IBScanDevice device = M_ibScan.OpenDevice(0);
                        // Assigning through the property registers this fragment as the device
                        // listener before any capture begins.
                        M_ibScanDevice = device;
                        m_bInitializing = false;
                        if (device != null)
                        {
                            m_LedState = M_ibScanDevice.OperableLEDs;
                            // OnMsg_CaptureSeqStart posts its work to the UI thread, so starting
                            // it from the background thread is fine. If the open fails with
                            // IBScanException, the flag is cleared and nothing starts.
                            OnMsg_CaptureSeqStart();
                        }
                    }
                    catch (IBScanException)
                    {
                        m_bInitializing = false;
                    }
                }).Start();

                return;
            }

            OnMsg_CaptureSeqStart();
        }

        /// <summary>
        /// Closes the device only if it is open and drops the reference, then resets the step index
        /// and the initializing flag. A close failure is rethrown, which
        /// OnMsg_DeviceCommunicationBreak relies on.
        /// </summary>
        protected void _ReleaseDevice()
        {
            try
            {
                // If the device exists but is not open, the reference is kept. Only the step and
                // flag resets apply.
                if (M_ibScanDevice != null && M_ibScanDevice.IsOpened)
                {
                    M_ibScanDevice.Close();
                    M_ibScanDevice = null;
                }

                m_nCurrentCaptureStep = -1;
                m_bInitializing = false;
            }
            catch (IBScanException e)
            {
                // Rethrowing with throw e replaces the exception's stack trace.
                throw e;
            }
        }

        /// <summary>
        /// Builds a new one-step capture sequence for the chosen finger on the UI thread and starts
        /// it. It does nothing if the device was released in the meantime.
        /// </summary>
        private void OnMsg_CaptureSeqStart()
        {
            Activity.RunOnUiThread(delegate
            {
                if (M_ibScanDevice == null)
                {
                    return;
                }

                IsCapturing = true;

                // Clearing the list means each capture holds only the current finger's step, so
                // index 0 always refers to it.
                m_vecCaptureSeq.Clear();

                var arr = _fingerprintReaderInput.FingerprintReaderComponent.Configuration;

                // For example, with chosenFingerName "L3" the prompt reads "Place L3 on the
                // platen". The same name is stored as the step's fingerName and later split and
                // used for saving.
                _AddCaptureSeqVector("Place " + chosenFingerName + " on the platen", "Keep fingers on the sensor!", IBScanDevice.ImageType.FlatSingleFinger, 1, chosenFingerName);

                // Called inside the same UI-thread delegate, so the sequence is fully built before
                // OnMsg_CaptureSeqNext reads it.
                OnMsg_CaptureSeqNext();
            });
        }

        /// <summary>
        /// Shows the break on the status label, releases the device, marks the chosen finger failed
        /// and returns to the connect screen with the button reading "Reconnect". It does nothing
        /// once the device is already null.
        /// </summary>
        private void OnMsg_DeviceCommunicationBreak()
        {
            Activity.RunOnUiThread(delegate
                {
                    if (M_ibScanDevice == null)
                    {
                        return;
                    }

                    _SetStatusBarMessage("Device communication was broken");

                    try
                    {
                        // If release throws a ResourceLocked IBScanException, the whole method
                        // posts itself again to retry. Any other IBScanException type is dropped.
                        _ReleaseDevice();
                        Activity.RunOnUiThread(delegate
                        {
                            AskPermissionConnectionButton.Text = "Reconnect";
                            AskPermissionConnectionButton.SetBackgroundColor(Color.Red);
                            ColorizeButton(chosenButton, 3);
                            ReturnToConnectScreen();
                            IsCapturing = false;
                           
                        });
                    }
                    catch (IBScanException e)
                    {
                        if (e.GetType().Equals(IBScanException.Type.ResourceLocked))
                        {
                            OnMsg_DeviceCommunicationBreak();
                        }
                    }
                }
            );
        }

        /// <summary>
        /// Picks the indicator colour from the first quality slot that holds a known state. Good
        /// gives green, Fair gives orange, and Poor or an invalid area gives red. For example,
        /// [NotPresent, Fair, Good, NotPresent] gives orange, because slot 1 is reached first. If
        /// every slot is finger-not-present, the colour stays light gray.
        /// </summary>
        private void OnMsg_DrawFingerQuality()
        {
            Activity.RunOnUiThread(delegate
            {
                var color = Color.LightGray;

                for (int i = 0; i < 4; ++i)
                {
                    if (m_FingerQuality[i] == IBScanDevice.FingerQualityState.Good)
                    {
                        color = Color.Rgb(0, 128, 0);
                        break;
                    }
                    else if (m_FingerQuality[i] == IBScanDevice.FingerQualityState.Fair)
                    {
                        color = Color.Rgb(255, 128, 0);
                        break;
                    }
                    else if (m_FingerQuality[i] == IBScanDevice.FingerQualityState.Poor || m_FingerQuality[i] == IBScanDevice.FingerQualityState.InvalidAreaTop || m_FingerQuality[i] == IBScanDevice.FingerQualityState.InvalidAreaBottom || m_FingerQuality[i] == IBScanDevice.FingerQualityState.InvalidAreaLeft || m_FingerQuality[i] == IBScanDevice.FingerQualityState.InvalidAreaRight)
                    {
                        color = Color.Rgb(255, 0, 0);
                        break;
                    }
                }

                fingerCaptureSuccess2Image.SetBackgroundColor(color);
            });
        }

        /// <summary>
        /// Clears quality state and moves to the next sequence step, wrapping to 0 past the end. It
        /// then begins an asynchronous capture of that step's image type at 500 resolution. The
        /// result arrives later through DeviceImageResultExtendedAvailable.
        /// </summary>
        private void OnMsg_CaptureSeqNext()
        {
            Activity.RunOnUiThread(delegate
            {
                if (M_ibScanDevice == null)
                {
                    return;
                }

                m_bBlank = false;

                for (int i = 0; i < 4; i++)
                {
                    m_FingerQuality[i] = IBScanDevice.FingerQualityState.FingerNotPresent;
                }

                // With the one-step list, -1 becomes 0. A leftover 0 becomes 1 and wraps to 0, and
                // a failed capture's Count also wraps to 0.
                m_nCurrentCaptureStep++;
                if (m_nCurrentCaptureStep >= m_vecCaptureSeq.Count)
                {
                    m_nCurrentCaptureStep = 0;
                }

                try
                {
                    // Pauses for 500 ms only when moving past the first step.
                    if (m_nCurrentCaptureStep > 0)
                    {
                        _Sleep(500);
                        m_strImageMessage = "";
                    }

                    FingerprintIBFragment.CaptureInfo request = m_vecCaptureSeq.ElementAt(m_nCurrentCaptureStep);
                    // The capture mode must be available at this resolution. If it is not, the
                    // step is reset to 0 and no capture starts, so IsCapturing stays set.
                    IBScanDevice.ImageResolution res = IBScanDevice.ImageResolution.Resolution500;
                    if (!M_ibScanDevice.IsCaptureAvailable(request.ImageType, res))
                    {
                        _SetStatusBarMessage("The capture mode (" + request.ImageType + ") is not available");
                        m_nCurrentCaptureStep = 0;
                        return;
                    }

                    // Options is built by OR-ing the flag bits 1, 2 and 4, which gives 7.
                    int Options = 0;
                    Options |= 1;
                    Options |= 2;
                    Options |= 4;


                    // This only starts the acquisition. Quality, completion and result events come
                    // back through the listener callbacks below.
                    M_ibScanDevice.BeginCaptureImage(request.ImageType, res, Options);

                    string s = request.PreCaptureMessage;
                    _SetStatusBarMessage(s);
                    m_strImageMessage = s;
                    m_ImageType = request.ImageType;
                }
                catch (IBScanException e)
                {
                    e.PrintStackTrace();
                    _SetStatusBarMessage("Failed to capture image, please retry.");
                    // On failure the step goes back to 0 and only a message is shown. IsCapturing
                    // is left as it was.
                    m_nCurrentCaptureStep = 0;
                }
            });
        }

        /// <summary>
        /// Blocks the calling thread for the given number of milliseconds.
        /// </summary>
        protected void _Sleep(int time)
        {
            try
            {
                Thread.Sleep(time);
            }
            catch (Java.Lang.InterruptedException)
            {
            }
        }

        /// <summary>
        /// Adds one step to m_vecCaptureSeq, using the CaptureInfo type declared in
        /// FingerprintIBFragment. The post-capture message is stored but not shown by this class.
        /// </summary>
        protected void _AddCaptureSeqVector(string PreCaptureMessage, string PostCaptureMessage, IBScanDevice.ImageType imageType, int NumberOfFinger, string fingerName)
        {
            FingerprintIBFragment.CaptureInfo info = new FingerprintIBFragment.CaptureInfo();
            info.PreCaptureMessage = PreCaptureMessage;
            info.PostCaptuerMessage = PostCaptureMessage;
            info.ImageType = imageType;
            info.NumberOfFinger = NumberOfFinger;
            info.fingerName = fingerName;
            m_vecCaptureSeq.Add(info);
        }

        /// <summary>
        /// Posts the label update to the UI thread, so callers do not need to be on it.
        /// </summary>
        protected void _SetStatusBarMessage(string s)
        {
            Activity.RunOnUiThread(delegate
            {
                useDeviceCaptureInstructionsLabel.Text = s;
            });
        }

        // IBScanDeviceListener implementation

        public void DeviceAcquisitionBegun(IBScanDevice device, IBScanDevice.ImageType imageType)
        {
        }

        /// <summary>
        /// Fires when the scan itself ends, before the result image callback. It only updates the
        /// messages.
        /// </summary>
        public void DeviceAcquisitionCompleted(IBScanDevice device, IBScanDevice.ImageType imageType)
        {
            m_strImageMessage = "Remove fingers from sensor";
            _SetStatusBarMessage("Acquisition completed, postprocessing..");
        }

        public void DeviceCommunicationBroken(IBScanDevice device)
        {
        }

        public void DeviceFingerCountChanged(IBScanDevice device, IBScanDevice.FingerCountState fingerState)
        {
        }

        /// <summary>
        /// Copies each reported state into the matching slot and redraws the indicator. The array
        /// must have at most four entries, the size of m_FingerQuality.
        /// </summary>
        public void DeviceFingerQualityChanged(IBScanDevice device, IBScanDevice.FingerQualityState[] fingerQualities)
        {
            for (int i = 0; i < fingerQualities.Length; ++i)
                m_FingerQuality[i] = fingerQualities[i];

            OnMsg_DrawFingerQuality();
        }

        public void DeviceImagePreviewAvailable(IBScanDevice device, IBScanDevice.ImageData image)
        {
        }

        public void DeviceImageResultAvailable(IBScanDevice device, IBScanDevice.ImageData image, IBScanDevice.ImageType imageType, IBScanDevice.ImageData[] splitImageArray)
        {
        }

        /// <summary>
        /// Handles the final capture result. If the status is null or its type compares greater
        /// than InvalidParamValue, the segments are saved and the finger is marked done. A null
        /// status gives a success message and a non-null one gives a warning. Any other status
        /// marks the step failed. IsCapturing is cleared at the end.
        /// </summary>
        public void DeviceImageResultExtendedAvailable(IBScanDevice device, Com.Quarobex.Ibscanultimate.IBScanException imageStatus, IBScanDevice.ImageData image, IBScanDevice.ImageType imageType, int detectedFingerCount, IBScanDevice.ImageData[] segmentImageDataArray, IBScanDevice.SegmentPosition[] segmentPositionArray)
        {

            try
            {
                if (imageStatus == null || (imageStatus.GetType().CompareTo(IBScanException.Type.InvalidParamValue) > 0))
                {
                    // Reads the current step here, before the posted delegate runs, so the
                    // delegate keeps this step's finger name.
                    FingerprintIBFragment.CaptureInfo info = m_vecCaptureSeq.ElementAt(m_nCurrentCaptureStep);

                    m_nSegmentImageArrayCount = detectedFingerCount;
                    m_SegmentPositionArray = segmentPositionArray;

                    Activity.RunOnUiThread(delegate
                    {
                        // fingerName is split on '-', and segment i is saved under name i. A
                        // single-finger name such as "R2" yields one entry and uses segment 0.
                        string[] fingerNames = info.fingerName.Split('-');
                        for (int i = 0; i < fingerNames.Length; i++)
                        {
                            // Parses the second character as a digit, for example "R2" gives 2. A
                            // name whose second character is not a digit throws FormatException
                            // here.
                            int num = int.Parse(fingerNames[i].ToCharArray()[1].ToString());
                            // Chooses the encoder from the configured file type. WSQ goes through
                            // the device encoder, while PNG and BMP both take the bitmap path and
                            // are stored with the "bmp" extension. Other file types save nothing.
                            if (_fingerprintReaderInput.FingerprintReaderComponent.Configuration.FileType == PrideFen.Core.Models.FingerprintImageType.WSQ)
                            {
                                _SaveWsqImage(ToByteArray(segmentImageDataArray[i].Buffer), segmentImageDataArray[i], fingerNames[i]);
                            }
                            else if (_fingerprintReaderInput.FingerprintReaderComponent.Configuration.FileType == PrideFen.Core.Models.FingerprintImageType.PNG)
                            {
                                _SaveBitmapImage(segmentImageDataArray[i].ToBitmap(), fingerNames[i]);
                            }
                            else if (_fingerprintReaderInput.FingerprintReaderComponent.Configuration.FileType == PrideFen.Core.Models.FingerprintImageType.BMP)
                            {
                                _SaveBitmapImage(segmentImageDataArray[i].ToBitmap(), fingerNames[i]);
                            }
                        }
                    });

                    // This does not wait for the save queued above to succeed, so the button
                    // turns green even if saving later fails.
                    Activity.RunOnUiThread(delegate
                    {
                        ColorizeButton(chosenButton, 2);
                    });

                    if (imageStatus == null)
                    {
                        m_strImageMessage = "Acquisition completed successfully";
                        _SetStatusBarMessage(m_strImageMessage);
                    }
                    else
                    {
                        m_strImageMessage = "Acquisition Warning (Warning code = " + imageStatus.GetType().ToString() + ")";
                        _SetStatusBarMessage(m_strImageMessage);
                    }
                }
                else
                {
                    m_strImageMessage = "Acquisition failed (Error code = " + imageStatus.GetType().ToString() + ")";
                    _SetStatusBarMessage(m_strImageMessage);
                    // Setting the step to Count makes the next OnMsg_CaptureSeqNext wrap it back
                    // to 0.
                    m_nCurrentCaptureStep = m_vecCaptureSeq.Count;
                }
            }
            catch (IBScanException)
            {
                // An IBScanException while handling the result marks the finger failed and goes
                // through the same reconnect path as a dropped connection.
                Activity.RunOnUiThread(delegate
                {
                    ColorizeButton(chosenButton, 3);
                });
                OnMsg_DeviceCommunicationBreak();
            }
            // Clearing the flag unlocks the capture button and the back-to-list button for the
            // next finger.
            IsCapturing = false;
        }

        //Convert the JavaList<Byte> fingerprint data into a usable array for saving.
        public static unsafe byte[] ToByteArray(IList<byte> javaArray)
        {
            IList<byte> list1 = javaArray;
            // Takes the JNI handle behind the Java-backed list. The list must implement
            // IJavaObject wrapping a Java byte array, or the cast fails.
            IntPtr local1 = ((IJavaObject)list1).Handle;
            byte[] buffer1 = new byte[list1.Count];
            // Pins the managed buffer so JNI can copy Count bytes from index 0 directly into it. A
            // list with Count 0 returns an empty array.
            fixed (byte* buffer2 = buffer1)
            {
                global::Java.Interop.JniEnvironment.Arrays.GetByteArrayRegion(new global::Java.Interop.JniObjectReference(local1, global::Java.Interop.JniObjectReferenceType.Invalid), 0, list1.Count, (sbyte*)buffer2);
            }
            return buffer1;
        }


        /// <summary>
        /// Stores raw bytes under the "png" extension without re-encoding them.
        /// </summary>
        protected void _SavePngImage(byte[] segment, string fingerName)
        {
            _fingerprintReaderInput.AddCapturedImagesAsync(fingerName, "png", segment);
        }

        /// <summary>
        /// Converts the bitmap to BMP bytes with AndroidBmpUtil and adds them to the reader input
        /// under the "bmp" extension.
        /// </summary>
        protected void _SaveBitmapImage(Bitmap segment, string fingerName)
        {
            var hi = AndroidBmpUtil.Save(segment);
            _fingerprintReaderInput.AddCapturedImagesAsync(fingerName, "bmp", hi);
        }

        /// <summary>
        /// Encodes the raw segment to WSQ through the open device into a file in the app's files
        /// directory named after the finger, for example "R2.dat". It then reads the bytes back and
        /// adds them under the "wsq" extension. Errors are only logged or swallowed.
        /// </summary>
        protected void _SaveWsqImage(byte[] segment, IBScanDevice.ImageData image, string fingerName)
        {

            Activity.RunOnUiThread(delegate
            {
                try
                {

                    Java.IO.File file = new Java.IO.File(Context.FilesDir, fingerName + ".dat");
                    try
                    {
                        // Needs M_ibScanDevice to still be open when this posted delegate runs. If
                        // the device was released first, the exception is swallowed and nothing is
                        // saved.
                        M_ibScanDevice.WsqEncodeToFile(file.AbsolutePath, segment, image.Width, image.Height, image.Pitch, (int)image.BitsPerPixel, 500, .75, "");
                        var bytess = System.IO.File.ReadAllBytes(file.AbsolutePath);
                        _fingerprintReaderInput.AddCapturedImagesAsync(fingerName, "wsq", bytess);
                    }
                    catch (Exception ex)
                    {
                        var errorMessage = ex.Message;
                    }
                   
                }
                catch (IBScanException e)
                {
                    e.PrintStackTrace();
                }
            });
        }



        public void DevicePlatenStateChanged(IBScanDevice device, IBScanDevice.PlatenState platenState)
        {
        }

        public void DevicePressedKeyButtons(IBScanDevice device, int pressedKeyButtons)
        {
        }

        /// <summary>
        /// Shows every warning type on the status label. A missing I/O frame is treated as a broken
        /// connection and released through OnMsg_DeviceCommunicationBreak.
        /// </summary>
        public void DeviceWarningReceived(IBScanDevice device, IBScanException warning)
        {
            IBScanException.Type type = warning.GetType();

            _SetStatusBarMessage("Warning received " + warning.GetType().ToString());

            if (type == IBScanException.Type.ChannelIoFrameMissing)
            {
                OnMsg_DeviceCommunicationBreak();
            }
        }

        #endregion

        #region IBScanListener implementation

        /// <summary>
        /// Requests USB permission as soon as a scanner is plugged in, if it is not already held.
        /// HasPermissions is still only set by AskPermission.
        /// </summary>
        public void ScanDeviceAttached(int deviceId)
        {
            if (!M_ibScan.HasPermission(deviceId))
            {
                M_ibScan.RequestPermission(deviceId);
            }
        }

        public void ScanDeviceDetached(int deviceId)
        {
        }

        public void ScanDevicePermissionGranted(int deviceId, bool granted)
        {
        }

        public void ScanDeviceCountChanged(int deviceCount)
        {
        }

        /// <summary>
        /// Shows open progress on the capture label, for example "Initializing device: 40%".
        /// </summary>
        public void ScanDeviceInitProgress(int deviceIndex, int progressValue)
        {
            _SetStatusBarMessage("Initializing device: " + progressValue + "%");
        }

        public void ScanDeviceOpenComplete(int deviceIndex, IBScanDevice device, IBScanException exception)
        {
        }



        #endregion
    }
}
