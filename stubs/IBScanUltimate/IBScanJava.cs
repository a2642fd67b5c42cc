// Stand-in for the Java side of the IBScan Ultimate SDK (com.quarobex.ibscanultimate), the classes the
// 004_ComQuarobex binding calls through JNIEnv. Register() is what installing the app's Java libraries does: the device
// calls it at start. A plain scanner: IBScan finds the scanners plugged in (UsbManager.AttachedDevices with this
// stand-in's UsbVendorId) and asks the system for permission to use them; an opened IBScanDevice captures the finger on
// the scanner (UsbManager.ReadFinger, the device's `finger FILE`) as 8-bit grey pixels, one segment per finger of the
// capture type (the picture cut into that many strips), and reports through the listener the app set, off the main
// thread as the SDK does. With no finger the capture ends with CAPTURE_TIMEOUT. No WSQ encoding is done here (no
// served package does it): wsqEncodeToFile writes the grey pixels as given.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.Graphics;
using Android.Hardware.Usb;
using Android.Runtime;

namespace Com.Quarobex.Ibscanultimate.StandIn
{
    public static class IBScanJava
    {
        /// <summary>The USB vendor id of the scanners (this stand-in's).</summary>
        public const int UsbVendorId = 0x113F;

        private const string Package = "com/quarobex/ibscanultimate/";

        private static IntPtr instance;

        public static void Register()
        {
            JNIEnv.RegisterClass(Package + "IBScan")
                .StaticMethod("getInstance", "(Landroid/content/Context;)Lcom/quarobex/ibscanultimate/IBScan;", c =>
                {
                    if (instance == IntPtr.Zero)
                    {
                        instance = JNIEnv.NewJavaObject(Package + "IBScan");
                    }
                    return instance;
                })
                .StaticMethod("isScanDevice", "(Landroid/hardware/usb/UsbDevice;)Z", c => c.Object<UsbDevice>(0)?.VendorId == UsbVendorId)
                .Method("setScanListener", "(Lcom/quarobex/ibscanultimate/IBScanListener;)V", c => c.State["listener"] = c.Object<IBScanListener>(0))
                .Method("getDeviceCount", "()I", c => Scanners().Count)
                .Method("hasPermission", "(I)Z", c => Scanners().Any(d => d.DeviceId == c.Int(0) && Manager.HasPermission(d)))
                .Method("requestPermission", "(I)V", c =>
                {
                    UsbDevice device = Scanners().FirstOrDefault(d => d.DeviceId == c.Int(0));
                    if (device != null)
                    {
                        Manager.RequestPermission(device, null);
                    }
                    var listener = c.State.TryGetValue("listener", out object l) ? (IBScanListener)l : null;
                    bool granted = device != null && Manager.HasPermission(device);
                    Task.Run(() => listener?.ScanDevicePermissionGranted(c.Int(0), granted));
                })
                .Method("openDevice", "(I)Lcom/quarobex/ibscanultimate/IBScanDevice;", c =>
                {
                    UsbDevice device = Scanners().ElementAtOrDefault(c.Int(0));
                    if (device == null)
                    {
                        throw Error(IBScanException.Type.DeviceNotFound);
                    }
                    if (!Manager.HasPermission(device))
                    {
                        throw Error(IBScanException.Type.DeviceNotInitialized);
                    }
                    (c.State.TryGetValue("listener", out object l) ? (IBScanListener)l : null)?.ScanDeviceInitProgress(c.Int(0), 100);
                    IntPtr opened = JNIEnv.NewJavaObject(Package + "IBScanDevice");
                    JNIEnv.GetInstanceState(opened)["opened"] = true;
                    return opened;
                });

            JNIEnv.RegisterClass(Package + "IBScanDevice")
                .Method("setScanDeviceListener", "(Lcom/quarobex/ibscanultimate/IBScanDeviceListener;)V", c => c.State["listener"] = c.Object<IBScanDeviceListener>(0))
                .Method("isOpened", "()Z", c => c.State.ContainsKey("opened"))
                .Method("close", "()V", c => c.State.Remove("opened"))
                .Method("getOperableLEDs", "()Lcom/quarobex/ibscanultimate/IBScanDevice$LedState;", c => JNIEnv.NewJavaObject(Package + "IBScanDevice$LedState"))
                .Method("isCaptureAvailable", "(Lcom/quarobex/ibscanultimate/IBScanDevice$ImageType;Lcom/quarobex/ibscanultimate/IBScanDevice$ImageResolution;)Z",
                    c => FingerCount(c.Object(0)) > 0 && c.Object(1) == IBScanDevice.ImageResolution.Resolution500)
                .Method("beginCaptureImage", "(Lcom/quarobex/ibscanultimate/IBScanDevice$ImageType;Lcom/quarobex/ibscanultimate/IBScanDevice$ImageResolution;I)V", c =>
                {
                    if (!c.State.ContainsKey("opened"))
                    {
                        throw Error(IBScanException.Type.DeviceNotInitialized);
                    }
                    var device = Java.Lang.Object.GetObject<IBScanDevice>(c.Self, JniHandleOwnership.DoNotTransfer);
                    var imageType = c.Object<IBScanDevice.ImageType>(0);
                    var listener = c.State.TryGetValue("listener", out object l) ? (IBScanDeviceListener)l : null;
                    byte[] grey = UsbManager.ReadFinger(out int width, out int height);
                    Task.Run(() => Capture(device, listener, imageType, grey, width, height));
                })
                .Method("wsqEncodeToFile", "(Ljava/lang/String;[BIIIIIDLjava/lang/String;)I", c =>
                {
                    File.WriteAllBytes(c.String(0), c.Object<byte[]>(1));
                    return 0;
                });

            JNIEnv.RegisterClass(Package + "IBScanDevice$ImageData")
                .Method("toBitmap", "()Landroid/graphics/Bitmap;", c =>
                {
                    int width = Convert.ToInt32(c.State["width"]);
                    int height = Convert.ToInt32(c.State["height"]);
                    int[] colors = ((byte[])c.State["buffer"]).Select(g => unchecked((int)0xFF000000) | g << 16 | g << 8 | g).ToArray();
                    return Bitmap.CreateBitmap(colors, width, height, Bitmap.Config.Argb8888);
                });

            JNIEnv.RegisterClass(Package + "IBScanException")
                .Method("getType", "()Lcom/quarobex/ibscanultimate/IBScanException$Type;", c => c.State["type"]);
        }

        private static UsbManager Manager => (UsbManager)Android.App.Application.Context.GetSystemService(Android.Content.Context.UsbService);

        private static List<UsbDevice> Scanners() => Manager.DeviceList.Values.Where(d => d.VendorId == UsbVendorId).ToList();

        private static IBScanException Error(IBScanException.Type pType)
        {
            IntPtr error = JNIEnv.NewJavaObject(Package + "IBScanException");
            JNIEnv.GetInstanceState(error)["type"] = pType;
            return Java.Lang.Object.GetObject<IBScanException>(error, JniHandleOwnership.DoNotTransfer);
        }

        /// <summary>Fingers on the platen for a capture type; 0 for a type this scanner doesn't capture.</summary>
        private static int FingerCount(object pImageType)
        {
            if (pImageType == IBScanDevice.ImageType.FlatSingleFinger || pImageType == IBScanDevice.ImageType.RollSingleFinger) return 1;
            if (pImageType == IBScanDevice.ImageType.FlatTwoFingers) return 2;
            if (pImageType == IBScanDevice.ImageType.FlatThreeFingers) return 3;
            return pImageType == IBScanDevice.ImageType.FlatFourFingers ? 4 : 0;
        }

        private static void Capture(IBScanDevice pDevice, IBScanDeviceListener pListener, IBScanDevice.ImageType pImageType, byte[] pGrey, int pWidth, int pHeight)
        {
            if (pListener == null)
            {
                return;
            }
            pListener.DeviceAcquisitionBegun(pDevice, pImageType);
            if (pGrey == null)
            {
                pListener.DeviceImageResultExtendedAvailable(pDevice, Error(IBScanException.Type.CaptureTimeout), null, pImageType, 0, new IBScanDevice.ImageData[0], new IBScanDevice.SegmentPosition[0]);
                return;
            }
            int fingers = FingerCount(pImageType);
            pListener.DeviceFingerCountChanged(pDevice, IBScanDevice.FingerCountState.FingerCountOk);
            pListener.DeviceFingerQualityChanged(pDevice, Enumerable.Repeat(IBScanDevice.FingerQualityState.Good, fingers).ToArray());
            pListener.DeviceAcquisitionCompleted(pDevice, pImageType);
            IBScanDevice.ImageData image = Image(pGrey, pWidth, pHeight, 0, pWidth);
            int strip = pWidth / fingers;
            var segments = Enumerable.Range(0, fingers).Select(i => Image(pGrey, pWidth, pHeight, i * strip, strip)).ToArray();
            var positions = Enumerable.Range(0, fingers).Select(i => Java.Lang.Object.GetObject<IBScanDevice.SegmentPosition>(JNIEnv.NewJavaObject(Package + "IBScanDevice$SegmentPosition"), JniHandleOwnership.DoNotTransfer)).ToArray();
            pListener.DeviceImageResultAvailable(pDevice, image, pImageType, segments);
            pListener.DeviceImageResultExtendedAvailable(pDevice, null, image, pImageType, fingers, segments, positions);
        }

        /// <summary>The columns from pLeft, pStrip wide, of the grey picture as an 8-bit grey image.</summary>
        private static IBScanDevice.ImageData Image(byte[] pGrey, int pWidth, int pHeight, int pLeft, int pStrip)
        {
            var buffer = new byte[pStrip * pHeight];
            for (int y = 0; y < pHeight; y++)
            {
                Array.Copy(pGrey, y * pWidth + pLeft, buffer, y * pStrip, pStrip);
            }
            IntPtr image = JNIEnv.NewJavaObject(Package + "IBScanDevice$ImageData");
            var fields = JNIEnv.GetInstanceState(image);
            fields["buffer"] = buffer;
            fields["width"] = pStrip;
            fields["height"] = pHeight;
            fields["pitch"] = pStrip;
            fields["bitsPerPixel"] = (short)8;
            return Java.Lang.Object.GetObject<IBScanDevice.ImageData>(image, JniHandleOwnership.DoNotTransfer);
        }
    }
}
