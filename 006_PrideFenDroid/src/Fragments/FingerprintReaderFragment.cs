/*
 * Drives a three-screen flow for taking fingerprints from a USB reader. The user connects to the
 * device, picks one of the configured fingers, then captures it, and the image is handed to the
 * FingerprintReaderInput received through Parameter. Screens switch by toggling the visibility of
 * three ScrollViews, and HasPermissions and IsCapturing decide which transitions a tap may make.
 * Capture runs on a background task through MorphoDevice, and the SDK reports progress by calling
 * Update on this same object, which rewrites the instruction label and marks the success images on
 * the UI thread. A failure paints the finger button red and sends the user back to the connect
 * screen with HasPermissions cleared.
 */
using System;
using System.Threading.Tasks;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Content.PM;
using Android.Widget;
using PrideFen.Core.ViewModels;
using Android.Graphics;
using PrideFen.Core.Forms.FormInputs;
using PrideFen.Core.Models;
using PrideFen.Core.Models.EForms.FieldGroups.Configurations;
using Com.Morpho.Morphosmart.Sdk;
using Com.Morpho.Android.Usb;
using Android.Hardware.Usb;
using Android.App;
using System.Linq;
using PrideFen.Droid.Services;
using Java.Util;
using Java.Nio;
using Java.Lang;
using GalaSoft.MvvmLight.Ioc;
using PrideFen.Core.Services.Interfaces;
using System.Collections.Generic;
using Pridefen.Mobile.Business.ViewModels.Versions._130.Operations.EForm.Fingerprint;
using System.Text.RegularExpressions;

namespace PrideFen.Droid.Fragments
{
    public class FingerprintReaderFragment : XFragment, IParameter, IBackableFragment, Java.Util.IObserver
    {
        /// <summary>
        /// Both services are resolved from the default SimpleIoc container when the fragment object
        /// is constructed, so they must be registered before that.
        /// </summary>
        private readonly IXDialogService _dialogService = SimpleIoc.Default.GetInstance<IXDialogService>();
        private readonly ILocalizationService _localizationService = SimpleIoc.Default.GetInstance<ILocalizationService>();
        internal override XViewModel __viewModel__ => App.Locator.FingerprintReader;
        /// <summary>
        /// Null when the locator returns a view model of another type, because of the as-cast.
        /// </summary>
        private FingerprintReaderViewModel _viewModel => __viewModel__ as FingerprintReaderViewModel;
        private object _parameter;
        public object Parameter
        {
            get
            {
                return _parameter;
            }
            // A non-null value that is not a FingerprintReaderInput sets the input to null through
            // the as-cast, while a null value keeps whatever input was set before.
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
        /// <summary>
        /// Created in OnCreateView and opened only by the connect handler;
        /// FinishCaptureOperationOnClick and BackAction both close it.
        /// </summary>
        public MorphoDevice morphoDevice { get; set; }
        private ScrollView AskPermissionLayout { get; set; }
        private ScrollView ChooseFingerLayout { get; set; }
        private ScrollView UseDeviceLayout { get; set; }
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
        /// <summary>
        /// Capture settings built once by InitCapture; CaptureFinger reads them and overwrites only
        /// CompressAlgo for each file type.
        /// </summary>
        private PridefenMorphoCaptureInputContainer inputContainer { get; set; }

        /// <summary>
        /// Set by the last finger button tapped, and recoloured by the capture task to show success
        /// or error for that finger.
        /// </summary>
        private Button chosenButton;
        /// <summary>
        /// Enum name of the chosen step's FingerType, for example "L1" for the left thumb step,
        /// used as the finger key when a captured image is stored.
        /// </summary>
        private string chosenFingerName;

        public FingerprintProcessType captureType { get; set; }
        private int compressRate;
        /// <summary>
        /// Mask and observer handed to every GetImage and Capture call; InitCapture sets the
        /// observer to this fragment so SDK messages arrive in Update.
        /// </summary>
        private int callbackCmd;
        private Java.Util.IObserver callback;

        /// <summary>
        /// Latest instruction text; Update copies it into the instruction label after each SDK
        /// message, and the navigation and capture handlers reset it to "no help".
        /// </summary>
        public string strMessage { get; set; }
        /// <summary>
        /// True while a background capture is running; the navigation handlers refuse to leave the
        /// capture screen while it is set.
        /// </summary>
        private bool IsCapturing { get; set; }
        /// <summary>
        /// Set only after the device opened successfully in the connect handler, and required by
        /// the continue button on the connect screen.
        /// </summary>
        public bool HasPermissions { get; set; }

        /// <summary>
        /// Counts which of the three acquisitions of a full-hand non-WSQ capture comes next,
        /// cycling 1, 2, 3 and back to 1 in Update.
        /// </summary>
        public int acquisition = 1;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            Activity.RequestedOrientation = ScreenOrientation.Portrait;
            var view = inflater.Inflate(Resource.Layout.fingerprint_reader_layout, container, false);

            // Must run before InitCapture, which chooses three acquisitions or one from
            // captureType; a null input throws here, so Parameter has to be set before the view is
            // created.
            captureType = this._fingerprintReaderInput.ProcessType;
            IsCapturing = false;
            HasPermissions = false;
            try
            {
                this.morphoDevice = new MorphoDevice();
                this.InitCapture();
            }
            catch(System.Exception e)
            {
                var a = e.Message;
            }

            AskPermissionLayout = view.FindViewById<ScrollView>(Resource.Id.fingerprintReaderAskPermissionRelativeLayout);
            AskPermissionContinueButton = view.FindViewById<Button>(Resource.Id.fingerprintAskPermissionContinueButton);
            AskPermissionConnectionButton = view.FindViewById<Button>(Resource.Id.fingerprintAskPermissionConnectButton);

            ChooseFingerLayout = view.FindViewById<ScrollView>(Resource.Id.fingerprintChooseFingerLayout);
            ChooseFingerContinueButton = view.FindViewById<Button>(Resource.Id.fingerprintChooseFingerContinueButton);
            rightFinger1Button = view.FindViewById<Button>(Resource.Id.fingerprintChooseFingerRightThumbButton);
            rightFinger2Button = view.FindViewById<Button>(Resource.Id.fingerprintChooseFingerRightIndexFingerButton);
            rightFinger3Button = view.FindViewById<Button>(Resource.Id.fingerprintChooseFingerRightMiddleFingerButton);
            rightFinger4Button = view.FindViewById<Button>(Resource.Id.fingerprintChooseFingerRightRingFingerButton);
            rightFinger5Button = view.FindViewById<Button>(Resource.Id.fingerprintChooseFingerRightLittleFingerButton);
            leftFinger1Button = view.FindViewById<Button>(Resource.Id.fingerprintChooseFingerLeftThumbButton);
            leftFinger2Button = view.FindViewById<Button>(Resource.Id.fingerprintChooseFingerLeftIndexFingerButton);
            leftFinger3Button = view.FindViewById<Button>(Resource.Id.fingerprintChooseFingerLeftMiddleFingerButton);
            leftFinger4Button = view.FindViewById<Button>(Resource.Id.fingerprintChooseFingerLeftRingFingerButton);
            leftFinger5Button = view.FindViewById<Button>(Resource.Id.fingerprintChooseFingerLeftLittleFingerButton);

            UseDeviceLayout = view.FindViewById<ScrollView>(Resource.Id.fingerprintUseDeviceLayout);
            UseDeviceCaptureButton = view.FindViewById<Button>(Resource.Id.fingerprintUseDeviceCaptureFingerprintButton);
            UseDeviceContinueButton = view.FindViewById<Button>(Resource.Id.fingerprintUseDeviceContinueFingerprintButton);
            useDeviceCaptureInstructionsLabel = view.FindViewById<TextView>(Resource.Id.fingerprintUseDeviceInstructionLabel);


            fingerCaptureSuccess1Image = view.FindViewById<ImageView>(Resource.Id.fingerprintCaptureSuccess1Image);
            fingerCaptureSuccess2Image = view.FindViewById<ImageView>(Resource.Id.fingerprintCaptureSuccess2Image);
            fingerCaptureSuccess3Image = view.FindViewById<ImageView>(Resource.Id.fingerprintCaptureSuccess3Image);


            // Removing before adding keeps at most one copy of each named handler on a button.
            AskPermissionContinueButton.Click -= ContinueToChooseFingerFromPermissionOnClick;
            AskPermissionContinueButton.Click += ContinueToChooseFingerFromPermissionOnClick;
            ChooseFingerContinueButton.Click -= this.FinishCaptureOperationOnClick;
            ChooseFingerContinueButton.Click += this.FinishCaptureOperationOnClick;
            UseDeviceContinueButton.Click -= this.ContinueToChooseFingerFromUseDeviceOnClick;
            UseDeviceContinueButton.Click += this.ContinueToChooseFingerFromUseDeviceOnClick;

            // Only fingers listed in the configured steps get a click handler and the waiting
            // colour; the other buttons keep their layout styling and do nothing when tapped.
            foreach(var finger in ((MorphoFingerPrintReaderConfiguration)_fingerprintReaderInput.FingerprintReaderComponent.Configuration).FingerSequenceSteps.FingerSteps)
            {
                switch (finger.FingerType)
                {
                    //Left
                    case Pridefen.Mobile.Business.ViewModels.Enumerators.FingerType.L1:
                        // Each lambda captures its own finger step, because a foreach variable is
                        // fresh per iteration in C#, so every button passes the step it was built
                        // for.
                        leftFinger1Button.Click += (object sender, EventArgs e) => ContinueToUseDeviceOnClick(sender, e, finger, "Left thumb");
                        ColorizeButton(leftFinger1Button, 1);
                        break;
                    case Pridefen.Mobile.Business.ViewModels.Enumerators.FingerType.L2:
                        leftFinger2Button.Click += (object sender, EventArgs e) => ContinueToUseDeviceOnClick(sender, e, finger, "Left index finger");
                        ColorizeButton(leftFinger2Button, 1);
                        break;
                    case Pridefen.Mobile.Business.ViewModels.Enumerators.FingerType.L3:
                        leftFinger3Button.Click += (object sender, EventArgs e) => ContinueToUseDeviceOnClick(sender, e, finger, "Left middle finger");
                        ColorizeButton(leftFinger3Button, 1);
                        break;
                    case Pridefen.Mobile.Business.ViewModels.Enumerators.FingerType.L4:
                        leftFinger4Button.Click += (object sender, EventArgs e) => ContinueToUseDeviceOnClick(sender, e, finger, "Left ring finger");
                        ColorizeButton(leftFinger4Button, 1);
                        break;
                    case Pridefen.Mobile.Business.ViewModels.Enumerators.FingerType.L5:
                        leftFinger5Button.Click += (object sender, EventArgs e) => ContinueToUseDeviceOnClick(sender, e, finger, "Left little finger");
                        ColorizeButton(leftFinger5Button, 1);
                        break;
                    //Right
                    case Pridefen.Mobile.Business.ViewModels.Enumerators.FingerType.R1:
                        rightFinger1Button.Click += (object sender, EventArgs e) => ContinueToUseDeviceOnClick(sender, e, finger, "Right thumb");
                        ColorizeButton(rightFinger1Button, 1);
                        break;
                    case Pridefen.Mobile.Business.ViewModels.Enumerators.FingerType.R2:
                        rightFinger2Button.Click += (object sender, EventArgs e) => ContinueToUseDeviceOnClick(sender, e, finger, "Right index finger");
                        ColorizeButton(rightFinger2Button, 1);
                        break;
                    case Pridefen.Mobile.Business.ViewModels.Enumerators.FingerType.R3:
                        rightFinger3Button.Click += (object sender, EventArgs e) => ContinueToUseDeviceOnClick(sender, e, finger, "Right middle finger");
                        ColorizeButton(rightFinger3Button, 1);
                        break;
                    case Pridefen.Mobile.Business.ViewModels.Enumerators.FingerType.R4:
                        rightFinger4Button.Click += (object sender, EventArgs e) => ContinueToUseDeviceOnClick(sender, e, finger, "Right ring finger");
                        ColorizeButton(rightFinger4Button, 1);
                        break;
                    case Pridefen.Mobile.Business.ViewModels.Enumerators.FingerType.R5:
                        rightFinger5Button.Click += (object sender, EventArgs e) => ContinueToUseDeviceOnClick(sender, e, finger, "Right little finger");
                        ColorizeButton(rightFinger5Button, 1);
                        break;
                }
            }

            // CaptureFinger and AskPermission build new handler delegates, so these are attached
            // without the removal used above.
            UseDeviceCaptureButton.Click += CaptureFinger();
            AskPermissionConnectionButton.Click += AskPermission();

            return view;
        }

        /// <summary>
        /// Values of state other than 1 to 4 leave the button unchanged.
        /// </summary>
        private void ColorizeButton(Button button, int state)
        {
            /*
             * state = 1: waiting
             * state = 2: success
             * state = 3: error
             * state = 4: disabled
             */
            switch (state)
            {
                case 1:
                    //waiting
                    button.Enabled = true;
                    button.SetBackgroundColor(Color.ParseColor("#00B3E3"));
                    break;
                case 2:
                    //success
                    button.Enabled = true;
                    button.SetBackgroundColor(Color.Green);
                    break;
                case 3:
                    //error
                    button.Enabled = true;
                    button.SetBackgroundColor(Color.Red);
                    break;
                case 4:
                    //disabled
                    button.Enabled = false;
                    button.SetBackgroundColor(Color.Gray);
                    break;
            }
        }

        /// <summary>
        /// Switches from finger choice to the capture screen, remembering the tapped button and the
        /// step's finger code; for the right thumb step the label reads "Place Right thumb on
        /// device". Images 1 and 3 are hidden and image 2 greyed, so marks from an earlier capture
        /// do not carry over.
        /// </summary>
        private void ContinueToUseDeviceOnClick(object sender, EventArgs e, FingerStepViewModel serviceFingerName, string fingerName)
        {
            chosenButton = sender as Button;
            chosenFingerName = serviceFingerName.FingerType.ToString();
            useDeviceCaptureInstructionsLabel.Text = "Place " + fingerName + " on device";
            ChooseFingerLayout.Visibility = ViewStates.Invisible;
            UseDeviceLayout.Visibility = ViewStates.Visible;
            fingerCaptureSuccess1Image.Visibility = ViewStates.Invisible;
            fingerCaptureSuccess2Image.SetBackgroundColor(Color.Gray);
            fingerCaptureSuccess3Image.Visibility = ViewStates.Invisible;

            // Only full-hand captures stored as a non-WSQ type use three acquisitions, matching
            // the three-image counting in Update, so only then are all three images greyed.
            if (captureType == FingerprintProcessType.FullHand)
                if (_fingerprintReaderInput.FingerprintReaderComponent.Configuration.FileType != FingerprintImageType.WSQ)
                {
                    fingerCaptureSuccess1Image.SetBackgroundColor(Color.Gray);
                    fingerCaptureSuccess2Image.SetBackgroundColor(Color.Gray);
                    fingerCaptureSuccess3Image.SetBackgroundColor(Color.Gray);
                }
        }
        private void ContinueToAskPermissionFromUseDeviceOnClick(object sender, EventArgs e)
        {
            // Leaving the capture screen is ignored while a capture is in progress.
            if (IsCapturing)
            {
                return;
            }
            AskPermissionLayout.Visibility = ViewStates.Visible;
            UseDeviceLayout.Visibility = ViewStates.Invisible;
        }
        private void ContinueToUseDeviceFromPermissionOnClick(object sender, EventArgs e)
        {
            AskPermissionLayout.Visibility = ViewStates.Invisible;
            UseDeviceLayout.Visibility = ViewStates.Visible;
            strMessage = "no help";
        }

        private void ContinueToChooseFingerFromUseDeviceOnClick(object sender, EventArgs e)
        {
            if (IsCapturing)
            {
                return;
            }
            UseDeviceLayout.Visibility = ViewStates.Invisible;
            ChooseFingerLayout.Visibility = ViewStates.Visible;
            strMessage = "no help";
        }

        /// <summary>
        /// Closes the device before navigating back so the USB connection is not kept open after
        /// leaving.
        /// </summary>
        private void FinishCaptureOperationOnClick(object sender, EventArgs e)
        {
            this.morphoDevice.CloseDevice();
            Activity.OnBackPressed();
        }

        private void ContinueToChooseFingerFromPermissionOnClick(object sender, EventArgs e)
        {
            // The continue button does nothing until the connect handler has opened the device.
            if (!HasPermissions)
            {
                return;
            }
            AskPermissionLayout.Visibility = ViewStates.Invisible;
            ChooseFingerLayout.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Clearing HasPermissions forces the user to connect again before another finger can be
        /// chosen.
        /// </summary>
        private void ReturnToConnectScreen()
        {
            HasPermissions = false;
            AskPermissionLayout.Visibility = ViewStates.Visible;
            ChooseFingerLayout.Visibility = ViewStates.Invisible;
            UseDeviceLayout.Visibility = ViewStates.Invisible;
        }

        /// <summary>
        /// Returns the connect-button handler. It works only with the first entry in the USB
        /// manager's device list, and opens it only when permission is already granted; the button
        /// text then shows the outcome: connected, permission missing, or no device.
        /// </summary>
        private EventHandler AskPermission()
        {
            return (a, b) =>
            {
                // Initialises the SDK's USB helper with the activity and the action string before
                // any device is queried.
                USBManager.Instance.Initialize(Activity, "com.morpho.morphosample.USB_ACTION");

                UsbManager manager = (UsbManager)Activity.GetSystemService("usb");
                ICollection<UsbDevice> devices = manager.DeviceList.Values;

                if (devices.Count > 0)
                {
                    UsbDevice device = devices.ElementAt(0);
                    if (manager.HasPermission(device))
                    {
                        UsbDeviceConnection usbDeviceConnection = manager.OpenDevice(device);
                        string _devName = device.DeviceName;
                        int fileDescriptor = usbDeviceConnection.FileDescriptor;
                        // The device name is a path such as "/dev/bus/usb/001/002"; splitting on
                        // '/' gives an empty first element, so indexes 4 and 5 hold "001" and
                        // "002", which parse to bus 1 and device 2.
                        string[] result = _devName.Split('/');
                        int busNumber = Integer.ParseInt(result[4].ToString());
                        int devNumber = Integer.ParseInt(result[5].ToString());
                        // A non-zero result means the SDK did not open the device; the error
                        // dialog is shown on the UI thread and HasPermissions stays false.
                        if (this.morphoDevice.OpenUsbDeviceFD(busNumber, devNumber, fileDescriptor, 0) != 0)
                        {
                            Activity.RunOnUiThread(async () =>
                            {
                                await _dialogService.ShowError(_localizationService.GetTextFor(LocalizationConstants.LC.usb_device_error, 1), _localizationService.GetTextFor(LocalizationConstants.LC.button_confirm, 1), null);
                            });
                            return;
                        }
                        else
                        {
                            HasPermissions = true;
                            AskPermissionConnectionButton.SetBackgroundColor(Color.Green);
                            AskPermissionConnectionButton.Text = "Connected";
                            return;
                        }
                    }
                    else
                    {
                        // Without granted permission nothing is opened; the button takes the same
                        // colour as the waiting state in ColorizeButton.
                        AskPermissionConnectionButton.SetBackgroundColor(Color.ParseColor("#00B3E3"));
                        AskPermissionConnectionButton.Text = "Permission";
                        return;
                    }
                }
                else
                {
                    AskPermissionConnectionButton.SetBackgroundColor(Color.ParseColor("#00B3E3"));
                    AskPermissionConnectionButton.Text = "Not connected";
                    return;
                }
            };
        }

        /// <summary>
        /// Returns the capture-button handler. The grey reset is posted only when no capture is
        /// running, and the capture runs in Task.Run so the UI thread is not blocked while the
        /// reader waits for a finger.
        /// </summary>
        private EventHandler CaptureFinger()
        {
            return (a, b) =>
            {
                if (!IsCapturing)
                {
                    strMessage = "no help";
                    Activity.RunOnUiThread(() =>
                    {
                        fingerCaptureSuccess1Image.SetBackgroundColor(Color.Gray);
                        fingerCaptureSuccess2Image.SetBackgroundColor(Color.Gray);
                        fingerCaptureSuccess3Image.SetBackgroundColor(Color.Gray);
                    });
                }

                Task.Run(() =>
                {
                    try
                    {
                        // The flag is checked again inside the task, so a tap made while it is set
                        // starts no second capture.
                        if (!IsCapturing)
                        {
                            IsCapturing = true;
                            morphoDevice.SetStrategyAcquisitionMode(StrategyAcquisitionMode.MorphoAcqExpertMode);

                            // Stays -1 when the file type is neither WSQ nor PNG, which sends the
                            // capture straight to the error path below.
                            int ret = -1;
                            MorphoImage morphoImage = new MorphoImage();
                            TemplateList templateList = new TemplateList();

                            FingerprintImageType fileType = _fingerprintReaderInput.FingerprintReaderComponent.Configuration.FileType;

                            switch (fileType)
                            {
                                // WSQ uses GetImage, which fills morphoImage with a compressed
                                // image using the container's compress rate.
                                case FingerprintImageType.WSQ:
                                    inputContainer.CompressAlgo = CompressionAlgorithm.MorphoCompressWsq;
                                    ret = morphoDevice.GetImage(inputContainer.Timeout, inputContainer.AcquisitionThreshold, inputContainer.CompressAlgo, inputContainer.CompressRate, inputContainer.DetectModeChoice, inputContainer.LatentDetection, morphoImage, callbackCmd, callback);
                                    break;
                                // PNG uses Capture with full image retrieval switched on, so the
                                // raw image comes back inside templateList rather than
                                // morphoImage.
                                case FingerprintImageType.PNG:
                                    inputContainer.CompressAlgo = CompressionAlgorithm.MorphoNoCompress;
                                    templateList.ActivateFullImageRetrieving = true;
                                    ret = morphoDevice.Capture(inputContainer.Timeout,
                                            inputContainer.AcquisitionThreshold,
                                            inputContainer.AdvancedSecurityLevelsRequired,
                                            inputContainer.FingerNumber,
                                            inputContainer.TemplateType,
                                            inputContainer.TemplateFVPType,
                                            inputContainer.MaxSizeTemplate,
                                            inputContainer.EnrollType,
                                            inputContainer.LatentDetection,
                                            inputContainer.CoderChoice,
                                            inputContainer.DetectModeChoice,
                                            templateList,
                                            callbackCmd,
                                            callback);
                                    break;
                            }

                            try
                            {
                                // Zero is the only result treated as success.
                                if (ret == 0)
                                {
                                    switch (fileType)
                                    {
                                        case FingerprintImageType.WSQ:
                                            // Stored with the lower-case type name, "wsq" for
                                            // FingerprintImageType.WSQ, alongside the finger code.
                                            var wsqBase64 = morphoImage.GetCompressedImage();
                                            _fingerprintReaderInput.AddCapturedImagesAsync(chosenFingerName, fileType.ToString().ToLower(), wsqBase64);
                                            break;
                                        case FingerprintImageType.PNG:
                                            // Takes the last image held in the template list,
                                            // index NbTemplate - 1; with three templates, for
                                            // example, that is index 2.
                                            var image = templateList.GetImage(templateList.NbTemplate - 1);
                                            var nbRows = image.MorphoImageHeader.NbRow;
                                            var nbCols = image.MorphoImageHeader.NbColumn;


                                            // ConvertAlpha8ToARGB8888 treats each raw byte as one
                                            // grey pixel and expands it to the four bytes per
                                            // pixel of ARGB_8888; CopyPixelsFromBuffer needs at
                                            // least nbCols * nbRows * 4 bytes.
                                            byte[] imageBytes = ConvertAlpha8ToARGB8888(image);
                                            var szBitmap = Bitmap.CreateBitmap(nbCols, nbRows, Bitmap.Config.Argb8888);


                                            szBitmap.CopyPixelsFromBuffer(ByteBuffer.Wrap(imageBytes));

                                            // The value returned by AndroidBmpUtil.Save is what
                                            // gets stored under the chosen finger with the type
                                            // "png".
                                            var imgFingerprint_2 = AndroidBmpUtil.Save(szBitmap);

                                            _fingerprintReaderInput.AddCapturedImagesAsync(chosenFingerName, fileType.ToString().ToLower(), imgFingerprint_2);
                                            break;
                                    }

                                    // Button colours may only change on the UI thread, so the
                                    // success colour is posted there.
                                    Activity.RunOnUiThread(() =>
                                    {
                                        ColorizeButton(chosenButton, 2);
                                    });
                                }
                                else
                                {
                                    // Every non-zero result raises an exception, so the catch
                                    // below handles all failed captures the same way.
                                    if (ret == -72)
                                    {
                                        throw new System.Exception();
                                    }
                                    else
                                    {
                                        throw new System.Exception();
                                    }
                                }
                            }
                            catch (System.Exception ex)
                            {
                                // On failure the finger turns red, the connect button turns red
                                // with the text "Connect", and the user goes back to the connect
                                // screen.
                                Activity.RunOnUiThread(() =>
                                {
                                    AskPermissionConnectionButton.Text = "Connect";
                                    AskPermissionConnectionButton.SetBackgroundColor(Color.Red);
                                    ColorizeButton(chosenButton, 3);
                                    ReturnToConnectScreen();
                                    IsCapturing = false;
                                });
                            }

                            // Reached after both success and a handled failure, so the flag is
                            // cleared on either path.
                            IsCapturing = false;
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // Catches failures outside the inner block, such as those from setting the
                        // acquisition mode or from the capture calls; it clears the flag first and
                        // then resets the screens like the inner handler.
                        IsCapturing = false;
                        Activity.RunOnUiThread(() =>
                        {
                            AskPermissionConnectionButton.Text = "Connect";
                            AskPermissionConnectionButton.SetBackgroundColor(Color.Red);
                            ColorizeButton(chosenButton, 3);
                            ReturnToConnectScreen();
                        });
                    }
                });
            };
        }

        /// <summary>
        /// Expands one byte per pixel to four: the first three take the grey value and the fourth
        /// is 0xFF, giving an opaque grey pixel; an input of 10, 20, 30 becomes 12 bytes,
        /// 10,10,10,255, 20,20,20,255, 30,30,30,255.
        /// </summary>
        private static byte[] ConvertAlpha8ToARGB8888(MorphoImage morphoImage)
        {
            byte[] imageBytes = morphoImage.GetImage();
            byte[] pixelsBytes = new byte[imageBytes.Length * 4];

            for (int i = 0; i < imageBytes.Length; ++i)
            {
                pixelsBytes[i * 4] = pixelsBytes[i * 4 + 1] = pixelsBytes[i * 4 + 2] = imageBytes[i];
                pixelsBytes[i * 4 + 3] = 0xFF;
            }

            return pixelsBytes;
        }

        /// <summary>
        /// Closes the device when the fragment is left through back navigation.
        /// </summary>
        public void BackAction()
        {
            this.morphoDevice.CloseDevice();
        }

        /// <summary>
        /// Sets the parameters shared by both capture calls; CaptureFinger later replaces
        /// CompressAlgo according to the file type, so the value set here is only a default.
        /// </summary>
        private void InitCapture()
        {
            inputContainer = new PridefenMorphoCaptureInputContainer();

            inputContainer.Timeout = 0;
            inputContainer.AcquisitionThreshold = 0;
            inputContainer.AdvancedSecurityLevelsRequired = 1;
            inputContainer.FingerNumber = 1;
            inputContainer.TemplateType = TemplateType.MorphoPkIsoFmr;
            inputContainer.TemplateFVPType = TemplateFVPType.MorphoPkFvp;
            inputContainer.MaxSizeTemplate = 255;
            // Full-hand captures ask for three acquisitions, which Update counts through the
            // acquisition field; other types ask for one.
            inputContainer.EnrollType = captureType == FingerprintProcessType.FullHand
                                            ? EnrollmentType.ThreeAcquisitions
                                            : EnrollmentType.OneAcquisitions;
            inputContainer.LatentDetection = LatentDetection.LatentDetectDisable;
            inputContainer.CoderChoice = Coder.MorphoMsoV9Coder;
            inputContainer.DetectModeChoice = DetectionMode.MorphoDefaultDetectMode.Value;
            inputContainer.CompressAlgo = CompressionAlgorithm.MorphoNoCompress;
            inputContainer.CompressRate = 10;

            // Registers this fragment as the SDK observer, so Update receives the command messages
            // selected by this mask.
            callbackCmd = CallbackMask.MorphoCallbackCommandCmd.Value;
            callback = this;
        }

        /// <summary>
        /// Called by the SDK while GetImage or Capture runs on the background task, so every view
        /// change is posted with RunOnUiThread. Codes 0 to 7 only set the instruction text, and
        /// code 8 also marks success images. A code outside 0 to 8 leaves strMessage as it was, so
        /// the label shows the previous text again.
        /// </summary>
        public void Update(Java.Util.Observable o, Java.Lang.Object arg)
        {
            try
            {
                // If arg is not a CallbackMessage the cast fails, the catch below takes over and
                // the label is not updated.
                int commandLine = (int)((CallbackMessage)arg).Message;
                switch (commandLine)
                {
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
                        // For a full-hand non-WSQ capture each completion marks the next of three
                        // images: the first turns image 1 green and sets acquisition to 2, the
                        // second turns image 2 green, and the third turns image 3 green and wraps
                        // acquisition back to 1 for the next finger.
                        if (captureType == FingerprintProcessType.FullHand)
                        {
                            if(_fingerprintReaderInput.FingerprintReaderComponent.Configuration.FileType != FingerprintImageType.WSQ)
                            {
                                if (acquisition == 1)
                                {
                                    acquisition = 2;
                                    strMessage = "first acquisition completed";
                                    Activity.RunOnUiThread(() =>
                                    {
                                        fingerCaptureSuccess1Image.SetBackgroundColor(Color.Green);
                                    });
                                }
                                else if (acquisition == 2)
                                {
                                    acquisition = 3;
                                    strMessage = "second acquisition completed";
                                    Activity.RunOnUiThread(() =>
                                    {
                                        fingerCaptureSuccess2Image.SetBackgroundColor(Color.Green);
                                    });
                                }
                                else if (acquisition == 3)
                                {
                                    acquisition = 1;
                                    strMessage = "Capture completed";
                                    Activity.RunOnUiThread(() =>
                                    {
                                        fingerCaptureSuccess3Image.SetBackgroundColor(Color.Green);
                                    });
                                }
                            }
                            else
                            {
                                // A single-acquisition capture marks only the middle image.
                                strMessage = "Acquisition completed";
                                Activity.RunOnUiThread(() =>
                                {
                                    fingerCaptureSuccess2Image.SetBackgroundColor(Color.Green);
                                });
                            }
                        }
                        else
                        {
                            strMessage = "Acquisition completed";
                            Activity.RunOnUiThread(() =>
                            {
                                fingerCaptureSuccess2Image.SetBackgroundColor(Color.Green);
                            });
                        }
                        break;
                }
                // Runs for every message, so the label always shows the current strMessage.
                Activity.RunOnUiThread(() =>
                {
                    useDeviceCaptureInstructionsLabel.Text = strMessage;
                });
            }
            catch (System.Exception ex)
            {
                var msg = ex.Message;
            }
        }
    }
}
