// Stand-in for OpenCV's Android helpers (Org.Opencv.Android): OpenCVLoader, Utils (Bitmap <-> Mat over the
// SkiaSharp-backed Bitmap), and the camera views CameraBridgeViewBase/JavaCameraView. OpenCVLoader.InitDebug loads
// OpenCvSharp's native library and answers whether it could. The camera views show no preview: EnableView opens the
// device camera (Android.Hardware.Camera, ConnectCamera) and tells the listener OnCameraViewStarted(frame size);
// DisableView tells OnCameraViewStopped and releases it. A frame reaches the listener when DeliverFrame(Mat rgba) or
// DeliverPicture(path) is called (by the device or a test): the listener's OnCameraFrame gets it as
// ICvCameraViewFrame (Rgba()/Gray()). JavaCameraView's preview is the device camera's: while it runs, each picture the
// device gives the camera (`camera FILE`) reaches the listener as three frames of the preview's size (a frame a second).
using System;
using System.IO;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Org.Opencv.Core;
using SkiaSharp;
using Cv = OpenCvSharp;

namespace Org.Opencv.Android
{
    public static class OpenCVLoader
    {
        public const string OPENCV_VERSION = "4.13.0";

        /// <summary>Loads the native OpenCV library; false when it can't be loaded on this machine.</summary>
        public static bool InitDebug()
        {
            try
            {
                return !string.IsNullOrEmpty(Cv.Cv2.GetVersionString());
            }
            catch (Exception e) when (e is DllNotFoundException || e is TypeInitializationException || e is BadImageFormatException || e is EntryPointNotFoundException)
            {
                Log.Error("OpenCVLoader", "OpenCV native library not loaded: " + e.Message);
                return false;
            }
        }

        public static bool InitLocal() => InitDebug();
    }

    public static class Utils
    {
        /// <summary>The bitmap's pixels as an RGBA CV_8UC4 Mat of the same size (Java's Utils.bitmapToMat).</summary>
        public static void BitmapToMat(Bitmap bmp, Mat mat) => BitmapToMat(bmp, mat, false);

        public static void BitmapToMat(Bitmap bmp, Mat mat, bool unPremultiplyAlpha)
        {
            if (bmp == null)
                throw new ArgumentNullException(nameof(bmp));
            if (mat == null)
                throw new ArgumentNullException(nameof(mat));
            var sk = bmp.SKBitmap;
            var alpha = unPremultiplyAlpha ? SKAlphaType.Unpremul : SKAlphaType.Premul;
            using (var rgba = new SKBitmap(new SKImageInfo(sk.Width, sk.Height, SKColorType.Rgba8888, alpha)))
            {
                if (!sk.CopyTo(rgba, SKColorType.Rgba8888))
                    using (var canvas = new SKCanvas(rgba))
                        canvas.DrawBitmap(sk, 0, 0);
                var bytes = rgba.Bytes;
                mat.Create(sk.Height, sk.Width, CvType.Cv8uc4);
                var rowBytes = sk.Width * 4;
                for (var y = 0; y < sk.Height; y++)
                    System.Runtime.InteropServices.Marshal.Copy(bytes, y * rgba.RowBytes, mat.Native.Ptr(y), rowBytes);
            }
        }

        /// <summary>Writes a CV_8UC1/3/4 Mat of the bitmap's size into the bitmap (Java's Utils.matToBitmap).</summary>
        public static void MatToBitmap(Mat mat, Bitmap bmp) => MatToBitmap(mat, bmp, false);

        public static void MatToBitmap(Mat mat, Bitmap bmp, bool premultiplyAlpha)
        {
            if (mat == null)
                throw new ArgumentNullException(nameof(mat));
            if (bmp == null)
                throw new ArgumentNullException(nameof(bmp));
            if (mat.Cols() != bmp.Width || mat.Rows() != bmp.Height)
                throw new ArgumentException("Mat and Bitmap sizes differ: " + mat + " vs " + bmp.Width + "x" + bmp.Height);
            using (var rgba = new Cv.Mat())
            {
                switch (mat.Channels())
                {
                    case 1: Cv.Cv2.CvtColor(mat.Native, rgba, Cv.ColorConversionCodes.GRAY2RGBA); break;
                    case 3: Cv.Cv2.CvtColor(mat.Native, rgba, Cv.ColorConversionCodes.RGB2RGBA); break;
                    case 4: mat.Native.CopyTo(rgba); break;
                    default: throw new ArgumentException("Mat must have 1, 3 or 4 channels: " + mat);
                }
                // OpenCV's Java Utils.matToBitmap accepts only 8-bit Mats and raises an error for
                // any other depth; this stub converts the other depths to CV_8UC4 instead.
                if (rgba.Depth() != CvType.Cv8u)
                    rgba.ConvertTo(rgba, Cv.MatType.CV_8UC4);
                var bytes = new byte[bmp.Width * bmp.Height * 4];
                using (var tight = rgba.IsContinuous() ? rgba : rgba.Clone())
                    System.Runtime.InteropServices.Marshal.Copy(tight.Data, bytes, 0, bytes.Length);
                var alpha = premultiplyAlpha ? SKAlphaType.Premul : SKAlphaType.Unpremul;
                var handle = System.Runtime.InteropServices.GCHandle.Alloc(bytes, System.Runtime.InteropServices.GCHandleType.Pinned);
                try
                {
                    using (var src = new SKBitmap())
                    {
                        var info = new SKImageInfo(bmp.Width, bmp.Height, SKColorType.Rgba8888, alpha);
                        src.InstallPixels(info, handle.AddrOfPinnedObject(), info.RowBytes);
                        using (var canvas = new SKCanvas(bmp.SKBitmap))
                        {
                            canvas.Clear();
                            canvas.DrawBitmap(src, 0, 0);
                        }
                    }
                }
                finally
                {
                    handle.Free();
                }
            }
        }

        /// <summary>A picture file as an RGBA CV_8UC4 Mat (null when it can't be read).</summary>
        public static Mat LoadRgba(string path)
        {
            var bmp = BitmapFactory.DecodeFile(path);
            if (bmp == null)
                return null;
            var mat = new Mat();
            BitmapToMat(bmp, mat);
            return mat;
        }
    }

    public abstract class CameraBridgeViewBase : SurfaceView
    {
        public const int CameraIdAny = -1;
        public const int CameraIdBack = 99;
        public const int CameraIdFront = 98;
        public const int Rgba = 1;
        public const int Gray = 2;

        public interface ICvCameraViewFrame : IJavaObject
        {
            Mat Rgba();

            Mat Gray();
        }

        public interface ICvCameraViewListener : IJavaObject
        {
            void OnCameraViewStarted(int width, int height);

            void OnCameraViewStopped();

            Mat OnCameraFrame(Mat inputFrame);
        }

        public interface ICvCameraViewListener2 : IJavaObject
        {
            void OnCameraViewStarted(int width, int height);

            void OnCameraViewStopped();

            Mat OnCameraFrame(ICvCameraViewFrame inputFrame);
        }

        private ICvCameraViewListener2 listener;
        private bool enabled;
        private bool started;

        protected CameraBridgeViewBase(Context context, int cameraId) : base(context)
        {
            MCameraIndex = cameraId;
        }

        protected CameraBridgeViewBase(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            MCameraIndex = CameraIdAny;
        }

        protected int MFrameWidth { get; set; }

        protected int MFrameHeight { get; set; }

        protected int MMaxWidth { get; set; }

        protected int MMaxHeight { get; set; }

        protected int MCameraIndex { get; set; }

        /// <summary>The last frame the listener returned (what the view would show).</summary>
        public Mat LastShownFrame { get; private set; }

        public bool IsStarted => started;

        public void SetCameraIndex(int cameraIndex) => MCameraIndex = cameraIndex;

        public void SetCvCameraViewListener2(ICvCameraViewListener2 listener) => this.listener = listener;

        public void SetCvCameraViewListener(ICvCameraViewListener listener) =>
            this.listener = listener == null ? null : new ListenerAdapter(listener);

        public void SetMaxFrameSize(int maxWidth, int maxHeight)
        {
            MMaxWidth = maxWidth;
            MMaxHeight = maxHeight;
        }

        /// <summary>
        /// OpenCV's view connects the camera only once its surface exists; this stub connects at
        /// once when EnableView is called.
        /// </summary>
        public void EnableView()
        {
            enabled = true;
            if (started)
                return;
            if (!ConnectCamera(Width, Height))
            {
                Log.Error("CameraBridge", "It seems that your device does not support camera (or it is locked).");
                return;
            }
            started = true;
            listener?.OnCameraViewStarted(MFrameWidth, MFrameHeight);
        }

        public void DisableView()
        {
            enabled = false;
            if (!started)
                return;
            started = false;
            DisconnectCamera();
            listener?.OnCameraViewStopped();
        }

        public bool IsViewEnabled => enabled;

        protected abstract bool ConnectCamera(int width, int height);

        protected abstract void DisconnectCamera();

        /// <summary>Hands one camera frame (RGBA CV_8UC4) to the listener; returns what the listener gives back.</summary>
        public Mat DeliverFrame(Mat rgba)
        {
            if (!started || listener == null || rgba == null)
                return null;
            var frame = new Frame(rgba);
            // OpenCV's view draws the frame the listener returns on its surface; this stub draws
            // nothing and only keeps that frame in LastShownFrame.
            LastShownFrame = listener.OnCameraFrame(frame);
            return LastShownFrame;
        }

        /// <summary>Hands a picture file to the listener as a frame (see DeliverFrame).</summary>
        public Mat DeliverPicture(string path)
        {
            var mat = Utils.LoadRgba(path);
            return mat == null ? null : DeliverFrame(mat);
        }

        private sealed class Frame : Java.Lang.Object, ICvCameraViewFrame
        {
            private readonly Mat rgba;
            private Mat gray;

            public Frame(Mat rgba)
            {
                this.rgba = rgba;
            }

            public Mat Rgba() => rgba;

            public Mat Gray()
            {
                if (gray == null)
                {
                    gray = new Mat();
                    Org.Opencv.Imgproc.Imgproc.CvtColor(rgba, gray, Org.Opencv.Imgproc.Imgproc.ColorRgba2gray);
                }
                return gray;
            }
        }

        private sealed class ListenerAdapter : Java.Lang.Object, ICvCameraViewListener2
        {
            private readonly ICvCameraViewListener inner;

            public ListenerAdapter(ICvCameraViewListener inner)
            {
                this.inner = inner;
            }

            public void OnCameraViewStarted(int width, int height) => inner.OnCameraViewStarted(width, height);

            public void OnCameraViewStopped() => inner.OnCameraViewStopped();

            public Mat OnCameraFrame(ICvCameraViewFrame inputFrame) => inner.OnCameraFrame(inputFrame.Rgba());
        }
    }

    public class JavaCameraView : CameraBridgeViewBase
    {
        public JavaCameraView(Context context, int cameraId) : base(context, cameraId)
        {
        }

        public JavaCameraView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected global::Android.Hardware.Camera MCamera { get; set; }

        /// <summary>Opens the camera (MCameraIndex, or the first one) and takes its preview size as the frame size.</summary>
        protected override bool ConnectCamera(int width, int height)
        {
            try
            {
                // For CameraIdBack and CameraIdFront, OpenCV's JavaCameraView looks for a camera
                // facing that way; here any index of 90 or more, front included, goes to
                // Camera.Open(), which opens the first back-facing camera.
                MCamera = MCameraIndex >= 0 && MCameraIndex < 90
                    ? global::Android.Hardware.Camera.Open(MCameraIndex)
                    : global::Android.Hardware.Camera.Open();
            }
            catch (Exception e)
            {
                Log.Error("JavaCameraView", "Camera could not be opened: " + e.Message);
                MCamera = null;
            }
            if (MCamera == null)
                return false;
            var size = MCamera.GetParameters()?.PreviewSize;
            // OpenCV picks the largest supported preview size that fits both the view and the max
            // frame size; this stub takes the camera's current preview size, or 640×480 when there
            // is none, and clamps each side to the max on its own.
            var w = size?.Width ?? 640;
            var h = size?.Height ?? 480;
            if (MMaxWidth > 0 && w > MMaxWidth)
                w = MMaxWidth;
            if (MMaxHeight > 0 && h > MMaxHeight)
                h = MMaxHeight;
            MFrameWidth = w;
            MFrameHeight = h;
            MCamera.StartPreview();
            var camera = MCamera;
            // OpenCV's view gets its frames from the camera's preview callback and works on them
            // in a worker thread; here the frames come from a one-second timer on the main looper
            // instead.
            var preview = new global::Android.OS.Handler(global::Android.OS.Looper.MainLooper);
            Bitmap bitmap = null;
            int shown = 0;
            void NextFrame()
            {
                if (MCamera != camera)
                    return;
                var picture = global::Android.Hardware.Camera.NextPicture?.Invoke();
                if (picture != null)
                {
                    bitmap = BitmapFactory.DecodeByteArray(picture, 0, picture.Length);
                    shown = 0;
                }
                // a picture stays before the camera for three frames, as a page held up to it
                if (bitmap != null && shown++ < 3)
                {
                    var frame = new Mat();
                    Utils.BitmapToMat(bitmap, frame);
                    Org.Opencv.Imgproc.Imgproc.Resize(frame, frame, new Size(MFrameWidth, MFrameHeight));
                    DeliverFrame(frame);
                }
                preview.PostDelayed(NextFrame, 1000);
            }
            preview.PostDelayed(NextFrame, 1000);
            return true;
        }

        protected override void DisconnectCamera()
        {
            var camera = MCamera;
            MCamera = null;
            if (camera == null)
                return;
            camera.StopPreview();
            camera.SetPreviewCallback(null);
            camera.Release();
        }
    }
}
