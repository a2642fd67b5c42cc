// Stand-in for Android's Android.Hardware.Camera (the old camera API) and Android.Hardware.Usb (Mono.Android).
// The camera is the device's: a back and a front camera; TakePicture delivers the JPEG the device was given
// (Camera.NextPicture, the device's `camera FILE`), else a plain grey JPEG; auto-focus succeeds; the camera has no
// face detection of its own (MaxNumDetectedFaces 0; where it is set, detection reports Camera.DeviceFaces). The camera
// makes no preview frames itself (OpenCV's camera view shows it the pictures). USB: the devices the
// device says are attached (UsbManager.AttachedDevices); permission is granted when the user allowed it. The finger
// on an attached fingerprint scanner is the picture the device was given (UsbManager.NextFinger, its `finger FILE`),
// read as grey pixels by ReadFinger.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Runtime;

namespace Android.Hardware
{
    public enum CameraFacing { Back = 0, Front = 1 }

    [Register("android/hardware/Camera", DoNotGenerateAcw = true)]
    public class Camera : Java.Lang.Object
    {
        // ---- the device's side ----
        /// <summary>The next picture the camera takes (JPEG bytes); consumed by TakePicture. Null: a plain grey picture.</summary>
        public static Func<byte[]> NextPicture { get; set; }
        /// <summary>Faces the camera sees (for face detection), in the driver's -1000..1000 coordinates.</summary>
        public static Func<Face[]> DeviceFaces { get; set; } = () => new Face[0];
        public static int CameraCount { get; set; } = 2;

        static readonly object sLock = new object();
        static readonly HashSet<int> sOpen = new HashSet<int>();

        readonly int mId;
        Parameters mParams;
        bool mReleased, mPreviewing;
        IFaceDetectionListener mFaceListener;
        bool mDetecting;
        int mDisplayOrientation;

        Camera(int id) { mId = id; mParams = new Parameters(); }
        protected Camera(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public static int NumberOfCameras => CameraCount;

        public static void GetCameraInfo(int cameraId, CameraInfo cameraInfo)
        {
            if (cameraId < 0 || cameraId >= CameraCount) throw new Java.Lang.RuntimeException("Unknown camera ID");
            cameraInfo.Facing = cameraId == 0 ? CameraFacing.Back : CameraFacing.Front;
            // Facing and orientation are fixed per ID here: 0 is back at 90 degrees, and any other
            // valid ID is front at 270. On Android both come from the device's own camera
            // hardware.
            cameraInfo.Orientation = cameraId == 0 ? 90 : 270;
            cameraInfo.CanDisableShutterSound = true;
        }

        public static Camera Open() => CameraCount == 0 ? null : Open(0);

        public static Camera Open(int cameraId)
        {
            if (ActivityThread.CheckPermission(Android.Manifest.Permission.Camera) != Android.Content.PM.Permission.Granted)
                throw new Java.Lang.RuntimeException("Fail to connect to camera service");
            lock (sLock)
            {
                if (cameraId < 0 || cameraId >= CameraCount || sOpen.Contains(cameraId))
                    throw new Java.Lang.RuntimeException("Fail to connect to camera service");
                sOpen.Add(cameraId);
            }
            return new Camera(cameraId);
        }

        /// <summary>A new start of the device: no camera is held by an app, no picture is waiting.</summary>
        internal static void ResetDevice()
        {
            lock (sLock) sOpen.Clear();
            NextPicture = null;
        }

        void CheckReleased() { if (mReleased) throw new Java.Lang.RuntimeException("Camera is being used after Camera.release() was called"); }

        public Parameters GetParameters() { CheckReleased(); return mParams.Copy(); }
        public void SetParameters(Parameters @params)
        {
            CheckReleased();
            // Only the focus mode is checked against a supported list here. On Android the camera
            // driver can also reject other unsupported values, such as a picture or preview size
            // outside the supported lists, with the same exception.
            if (@params.FocusMode != null && !@params.SupportedFocusModes.Contains(@params.FocusMode))
                throw new Java.Lang.RuntimeException("setParameters failed");
            mParams = @params.Copy();
        }

        /// <summary>
        /// The surface is ignored and nothing is ever drawn to it, whereas Android renders preview
        /// frames into the given texture or holder.
        /// </summary>
        public void SetPreviewTexture(SurfaceTexture surfaceTexture) { CheckReleased(); }
        public void SetPreviewDisplay(Java.Lang.Object holder) { CheckReleased(); }
        public void SetDisplayOrientation(int degrees) { CheckReleased(); mDisplayOrientation = degrees; }
        public void StartPreview() { CheckReleased(); mPreviewing = true; }
        public void StopPreview() { mPreviewing = false; StopFaceDetection(); }
        public bool IsPreviewing => mPreviewing;
        /// <summary>
        /// The callback is dropped, so OnPreviewFrame is never called; Android calls it for each
        /// preview frame while the preview runs.
        /// </summary>
        public void SetPreviewCallback(IPreviewCallback cb) { CheckReleased(); }
        public void SetPreviewCallbackWithBuffer(IPreviewCallback cb) { CheckReleased(); }
        /// <summary>
        /// The buffer is ignored; Android queues it for the with-buffer preview callback to fill
        /// with a frame.
        /// </summary>
        public void AddCallbackBuffer(byte[] callbackBuffer) { }
        /// <summary>
        /// Lock, Unlock and Reconnect do nothing here; on Android they hand the camera to another
        /// process, such as a media recorder, and take it back.
        /// </summary>
        public void Lock() { }
        public void Unlock() { }
        public void Reconnect() { }

        public void Release()
        {
            if (mReleased) return;
            mReleased = true;
            mPreviewing = false;
            lock (sLock) sOpen.Remove(mId);
        }

        public void AutoFocus(IAutoFocusCallback cb)
        {
            CheckReleased();
            if (!mPreviewing) throw new Java.Lang.RuntimeException("autoFocus failed");
            var h = new Android.OS.Handler(Android.OS.Looper.MyLooper() ?? Android.OS.Looper.MainLooper);
            // Focus always succeeds here, 100 ms later on the calling thread's looper; Android
            // reports whether the lens actually reached focus.
            h.PostDelayed(() => { if (!mReleased) cb?.OnAutoFocus(true, this); }, 100);
        }

        public void CancelAutoFocus() { }

        public void SetFaceDetectionListener(IFaceDetectionListener listener) => mFaceListener = listener;

        public void StartFaceDetection()
        {
            CheckReleased();
            if (mDetecting) throw new Java.Lang.RuntimeException("Face detection is already running");
            if (mParams.MaxNumDetectedFaces <= 0) throw new Java.Lang.IllegalArgumentException("face detection is not supported");
            mDetecting = true;
            var h = new Android.OS.Handler(Android.OS.Looper.MyLooper() ?? Android.OS.Looper.MainLooper);
            void Tick()
            {
                if (!mDetecting || mReleased) return;
                mFaceListener?.OnFaceDetection(DeviceFaces?.Invoke() ?? new Face[0], this);
                h.PostDelayed(Tick, 500);
            }
            h.PostDelayed(Tick, 200);
        }

        public void StopFaceDetection() => mDetecting = false;

        public void TakePicture(IShutterCallback shutter, IPictureCallback raw, IPictureCallback jpeg) => TakePicture(shutter, raw, null, jpeg);

        public void TakePicture(IShutterCallback shutter, IPictureCallback raw, IPictureCallback postview, IPictureCallback jpeg)
        {
            CheckReleased();
            if (!mPreviewing) throw new Java.Lang.RuntimeException("takePicture failed");
            mPreviewing = false;   // Android stops the preview when a picture is taken
            // The device's bytes are delivered unchanged, and the grey fallback is encoded at
            // quality 85. So PictureSize only sizes the fallback, and JpegQuality and Rotation are
            // ignored; Android encodes the picture with those parameters.
            var data = NextPicture?.Invoke() ?? PlainPicture(mParams.PictureSize.Width, mParams.PictureSize.Height);
            var h = new Android.OS.Handler(Android.OS.Looper.MyLooper() ?? Android.OS.Looper.MainLooper);
            h.Post(() =>
            {
                shutter?.OnShutter();
                raw?.OnPictureTaken(null, this);
                postview?.OnPictureTaken(null, this);
                jpeg?.OnPictureTaken(data, this);
            });
        }

        static byte[] PlainPicture(int w, int h)
        {
            using var bmp = new SkiaSharp.SKBitmap(Math.Max(1, w), Math.Max(1, h));
            bmp.Erase(new SkiaSharp.SKColor(128, 128, 128));
            using var img = SkiaSharp.SKImage.FromBitmap(bmp);
            using var enc = img.Encode(SkiaSharp.SKEncodedImageFormat.Jpeg, 85);
            return enc.ToArray();
        }

        // ---- nested types ----
        public interface IAutoFocusCallback : IJavaObject { void OnAutoFocus(bool success, Camera camera); }
        public interface IPictureCallback : IJavaObject { void OnPictureTaken(byte[] data, Camera camera); }
        public interface IShutterCallback : IJavaObject { void OnShutter(); }
        public interface IPreviewCallback : IJavaObject { void OnPreviewFrame(byte[] data, Camera camera); }
        public interface IFaceDetectionListener : IJavaObject { void OnFaceDetection(Face[] faces, Camera camera); }
        public interface IErrorCallback : IJavaObject { void OnError(int error, Camera camera); }

        [Register("android/hardware/Camera$CameraInfo", DoNotGenerateAcw = true)]
        public class CameraInfo : Java.Lang.Object
        {
            public const int CameraFacingBack = 0;
            public const int CameraFacingFront = 1;
            public CameraInfo() { }
            public CameraFacing Facing { get; set; }
            public int Orientation { get; set; }
            public bool CanDisableShutterSound { get; set; }
        }

        [Register("android/hardware/Camera$Face", DoNotGenerateAcw = true)]
        public class Face : Java.Lang.Object
        {
            public Face() { }
            public Rect Rect { get; set; }
            public int Score { get; set; }
            public int Id { get; set; } = -1;
            public Point LeftEye { get; set; }
            public Point RightEye { get; set; }
            public Point Mouth { get; set; }
        }

        [Register("android/hardware/Camera$Size", DoNotGenerateAcw = true)]
        public class Size : Java.Lang.Object
        {
            public Size(Camera camera, int w, int h) { Width = w; Height = h; }
            public int Width { get; set; }
            public int Height { get; set; }
            public override bool Equals(object obj) => obj is Size s && s.Width == Width && s.Height == Height;
            public override int GetHashCode() => Width * 32713 + Height;
        }

        [Register("android/hardware/Camera$Parameters", DoNotGenerateAcw = true)]
        public class Parameters : Java.Lang.Object
        {
            public const string EffectNone = "none", EffectMono = "mono", EffectNegative = "negative", EffectSepia = "sepia";
            public const string FlashModeOff = "off", FlashModeAuto = "auto", FlashModeOn = "on", FlashModeTorch = "torch", FlashModeRedEye = "red-eye";
            public const string FocusModeAuto = "auto", FocusModeFixed = "fixed", FocusModeMacro = "macro", FocusModeInfinity = "infinity",
                FocusModeContinuousPicture = "continuous-picture", FocusModeContinuousVideo = "continuous-video", FocusModeEdof = "edof";
            public const string WhiteBalanceAuto = "auto";
            public const string SceneModeAuto = "auto";

            static readonly Size[] sPictureSizes = { new Size(null, 3264, 2448), new Size(null, 2592, 1944), new Size(null, 1920, 1080), new Size(null, 1280, 720), new Size(null, 640, 480) };
            static readonly Size[] sPreviewSizes = { new Size(null, 1920, 1080), new Size(null, 1280, 720), new Size(null, 960, 720), new Size(null, 640, 480), new Size(null, 320, 240) };

            internal Parameters() { }

            internal Parameters Copy() => (Parameters)MemberwiseClone();

            public IList<Size> SupportedPictureSizes => sPictureSizes.Select(s => new Size(null, s.Width, s.Height)).ToList();
            public IList<Size> SupportedPreviewSizes => sPreviewSizes.Select(s => new Size(null, s.Width, s.Height)).ToList();
            public IList<string> SupportedFocusModes => new List<string> { FocusModeAuto, FocusModeFixed, FocusModeInfinity, FocusModeContinuousPicture, FocusModeContinuousVideo };
            public IList<string> SupportedColorEffects => new List<string> { EffectNone, EffectMono, EffectNegative, EffectSepia };
            public IList<string> SupportedFlashModes => new List<string> { FlashModeOff, FlashModeAuto, FlashModeOn, FlashModeTorch };
            public IList<string> SupportedWhiteBalance => new List<string> { WhiteBalanceAuto };
            public IList<int> SupportedPictureFormats => new List<int> { 256 };

            public Size PictureSize { get; private set; } = new Size(null, 3264, 2448);
            public Size PreviewSize { get; private set; } = new Size(null, 1280, 720);
            public void SetPictureSize(int width, int height) => PictureSize = new Size(null, width, height);
            public void SetPreviewSize(int width, int height) => PreviewSize = new Size(null, width, height);

            public string FocusMode { get; set; } = FocusModeAuto;
            public string FlashMode { get; set; } = FlashModeOff;
            public string ColorEffect { get; set; } = EffectNone;
            public string WhiteBalance { get; set; } = WhiteBalanceAuto;
            public string SceneMode { get; set; } = SceneModeAuto;
            public int JpegQuality { get; set; } = 90;
            public int Rotation { get; set; }
            public int Zoom { get; set; }
            public int MaxZoom => 0;
            public bool IsZoomSupported => false;
            /// <summary>
            /// Settable and 0 by default here; Android's is read-only and reports how many faces
            /// the hardware can detect.
            /// </summary>
            public int MaxNumDetectedFaces { get; set; }
            public int MaxNumFocusAreas => 1;
            public int ExposureCompensation { get; set; }
            public float HorizontalViewAngle => 62.2f;
            public float VerticalViewAngle => 48.8f;
            public void SetRotation(int rotation) => Rotation = rotation;
            public void SetRecordingHint(bool hint) { }
            /// <summary>
            /// Holds only three keys here; Android flattens every parameter into this string.
            /// </summary>
            public string Flatten() => "picture-size=" + PictureSize.Width + "x" + PictureSize.Height + ";preview-size=" + PreviewSize.Width + "x" + PreviewSize.Height + ";focus-mode=" + FocusMode;
        }
    }
}

namespace Android.Hardware.Usb
{
    [Register("android/hardware/usb/UsbDevice", DoNotGenerateAcw = true)]
    public class UsbDevice : Java.Lang.Object, Android.OS.IParcelable
    {
        public UsbDevice(string deviceName, int vendorId, int productId) { DeviceName = deviceName; VendorId = vendorId; ProductId = productId; DeviceId = deviceName.GetHashCode() & 0xffff; }
        public string DeviceName { get; }
        public int DeviceId { get; }
        public int VendorId { get; }
        public int ProductId { get; }
        public string ManufacturerName { get; set; }
        public string ProductName { get; set; }
        public string SerialNumber { get; set; }
        public UsbClass DeviceClass { get; set; } = UsbClass.PerInterface;
        /// <summary>
        /// Fixed at one; Android reports the device's real interface count.
        /// </summary>
        public int InterfaceCount => 1;
        public override string ToString() => "UsbDevice[mName=" + DeviceName + ",mVendorId=" + VendorId + ",mProductId=" + ProductId + "]";
    }

    public enum UsbClass { PerInterface = 0, Hid = 3, MassStorage = 8, VendorSpec = 255 }

    [Register("android/hardware/usb/UsbDeviceConnection", DoNotGenerateAcw = true)]
    public class UsbDeviceConnection : Java.Lang.Object
    {
        static int sNextFd = 40;
        internal UsbDeviceConnection(UsbDevice device) { Device = device; FileDescriptor = System.Threading.Interlocked.Increment(ref sNextFd); }
        public UsbDevice Device { get; }
        /// <summary>A descriptor number standing for the open device (no kernel file is behind it).</summary>
        public int FileDescriptor { get; }
        public string Serial => Device.SerialNumber;
        /// <summary>
        /// Does nothing; Android releases the connection's file descriptor here.
        /// </summary>
        public void Close() { }
    }

    [Register("android/hardware/usb/UsbManager", DoNotGenerateAcw = true)]
    public class UsbManager : Java.Lang.Object
    {
        public const string ActionUsbDeviceAttached = "android.hardware.usb.action.USB_DEVICE_ATTACHED";
        public const string ActionUsbDeviceDetached = "android.hardware.usb.action.USB_DEVICE_DETACHED";
        public const string ExtraDevice = "device";
        public const string ExtraPermissionGranted = "permission";

        /// <summary>The USB devices plugged into the device (by device name, "/dev/bus/usb/001/002").</summary>
        public static Dictionary<string, UsbDevice> AttachedDevices { get; } = new Dictionary<string, UsbDevice>();
        /// <summary>Whether the user allows access when the app asks (the system's USB permission dialog).</summary>
        public static bool UserAllowsAccess { get; set; } = true;
        /// <summary>The finger a scanner reads next (an image file's bytes); consumed by the capture. Null: no finger.</summary>
        public static Func<byte[]> NextFinger { get; set; }

        /// <summary>What a scanner's sensor reads of the next finger: its 8-bit grey pixels row by row, and their size;
        /// null when no finger is on it.</summary>
        public static byte[] ReadFinger(out int width, out int height)
        {
            width = height = 0;
            var finger = NextFinger?.Invoke();
            var picture = finger == null ? null : BitmapFactory.DecodeByteArray(finger, 0, finger.Length);
            if (picture == null) return null;
            width = picture.Width;
            height = picture.Height;
            var pixels = new int[width * height];
            picture.GetPixels(pixels, 0, width, 0, 0, width, height);
            return pixels.Select(p => (byte)((((p >> 16) & 0xFF) * 299 + ((p >> 8) & 0xFF) * 587 + (p & 0xFF) * 114) / 1000)).ToArray();
        }
        static readonly HashSet<string> sGranted = new HashSet<string>();

        internal UsbManager() { }

        public IDictionary<string, UsbDevice> DeviceList { get { lock (AttachedDevices) return new Dictionary<string, UsbDevice>(AttachedDevices); } }

        public bool HasPermission(UsbDevice device) { lock (sGranted) return device != null && sGranted.Contains(device.DeviceName); }

        public void RequestPermission(UsbDevice device, PendingIntent pi)
        {
            bool granted = UserAllowsAccess;
            if (granted) lock (sGranted) sGranted.Add(device.DeviceName);
            if (pi == null) return;
            var extras = new Intent();
            extras.PutExtra(ExtraDevice, device);
            extras.PutExtra(ExtraPermissionGranted, granted);
            // the pending intent goes out with the answer in its extras
            foreach (var i in pi.Intents) i.PutExtras(extras);
            ActivityThread.Post(() => pi.Send());
        }

        public UsbDeviceConnection OpenDevice(UsbDevice device)
        {
            if (!HasPermission(device)) throw new Java.Lang.SecurityException("User has not given permission to device " + device);
            lock (AttachedDevices) if (!AttachedDevices.ContainsKey(device.DeviceName)) return null;
            return new UsbDeviceConnection(device);
        }
    }
}
