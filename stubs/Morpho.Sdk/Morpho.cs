// Stand-in for the MorphoSmart fingerprint SDK's Android binding (Com.Morpho.Android.Usb, Com.Morpho.Morphosmart.Sdk):
// a plain device. USBManager.Initialize asks the system for permission to use the MorphoSmart scanners plugged in
// (UsbManager.AttachedDevices, those with this stand-in's MorphoDevice.UsbVendorId); MorphoDevice.OpenUsbDeviceFD opens
// the one at that bus and address once permission is given, else answers ErrorCodes.MorphoerrConnect. Capture and
// GetImage read the finger on the scanner (UsbManager.ReadFinger, the device's `finger FILE`) as 8-bit grey pixels,
// report each acquisition to the observer (command message 8, "acquisition completed") and fill the image or the
// template list; with no finger they answer ErrorCodes.MorphoerrTimeout, on a device that is not open
// MorphoerrComNotOpen. No WSQ compression is done here (no served package does it): a "compressed" image is the grey
// pixels as read. The Java enums are classes with static instances and a Value, as Xamarin binds them. The numeric
// error codes are this stand-in's (the app only tests for 0).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Hardware.Usb;

namespace Com.Morpho.Android.Usb
{
    public class USBManager : Java.Lang.Object
    {
        private static readonly USBManager instance = new USBManager();

        public static USBManager Instance => instance;

        public Context Context { get; private set; }

        public string Action { get; private set; }

        /// <summary>Remembers the context and the permission action, and asks for permission to use each MorphoSmart
        /// plugged in.</summary>
        public virtual void Initialize(Context context, string action)
        {
            Context = context;
            Action = action;
            var manager = (UsbManager)context.GetSystemService(Context.UsbService);
            foreach (var device in manager.DeviceList.Values.Where(d => d.VendorId == Morphosmart.Sdk.MorphoDevice.UsbVendorId))
            {
                if (!manager.HasPermission(device))
                    manager.RequestPermission(device, null);
            }
        }
    }
}

namespace Com.Morpho.Morphosmart.Sdk
{
    public static class ErrorCodes
    {
        public const int MorphoOk = 0;
        public const int MorphoerrInternal = -1;
        public const int MorphoerrProtocole = -2;
        public const int MorphoerrConnect = -3;
        public const int MorphoerrCloseCom = -4;
        public const int MorphoerrBadparameter = -5;
        public const int MorphoerrTimeout = -19;
        public const int MorphoerrCmdeAborted = -26;
        public const int MorphoerrComNotOpen = -34;
    }

    /// <summary>Base of the SDK's Java enums as bound (Java.Lang.Enum): a name and the SDK's int value.</summary>
    public abstract class MorphoEnum : Java.Lang.Enum
    {
        private readonly string name;

        protected MorphoEnum(string name, int value)
        {
            this.name = name;
            Value = value;
        }

        public int Value { get; }

        public override string Name() => name;

        public override string ToString() => name;
    }

    public sealed class CallbackMask : MorphoEnum
    {
        private CallbackMask(string name, int value) : base(name, value) { }

        public static CallbackMask MorphoCallbackImageCmd { get; } = new CallbackMask("MORPHO_CALLBACK_IMAGE_CMD", 1);
        public static CallbackMask MorphoCallbackEnrollmentCmd { get; } = new CallbackMask("MORPHO_CALLBACK_ENROLLMENT_CMD", 2);
        public static CallbackMask MorphoCallbackCommandCmd { get; } = new CallbackMask("MORPHO_CALLBACK_COMMAND_CMD", 4);
    }

    public sealed class CompressionAlgorithm : MorphoEnum
    {
        private CompressionAlgorithm(string name, int value) : base(name, value) { }

        public static CompressionAlgorithm MorphoNoCompress { get; } = new CompressionAlgorithm("MORPHO_NO_COMPRESS", 0);
        public static CompressionAlgorithm MorphoCompressWsq { get; } = new CompressionAlgorithm("MORPHO_COMPRESS_WSQ", 2);
    }

    public sealed class Coder : MorphoEnum
    {
        private Coder(string name, int value) : base(name, value) { }

        public static Coder MorphoDefaultCoder { get; } = new Coder("MORPHO_DEFAULT_CODER", 0);
        public static Coder MorphoMsoV9Coder { get; } = new Coder("MORPHO_MSO_V9_CODER", 1);
    }

    public sealed class DetectionMode : MorphoEnum
    {
        private DetectionMode(string name, int value) : base(name, value) { }

        public static DetectionMode MorphoDefaultDetectMode { get; } = new DetectionMode("MORPHO_DEFAULT_DETECT_MODE", 0);
    }

    public sealed class EnrollmentType : MorphoEnum
    {
        private EnrollmentType(string name, int value) : base(name, value) { }

        public static EnrollmentType OneAcquisitions { get; } = new EnrollmentType("ONE_ACQUISITIONS", 1);
        public static EnrollmentType ThreeAcquisitions { get; } = new EnrollmentType("THREE_ACQUISITIONS", 3);
    }

    public sealed class LatentDetection : MorphoEnum
    {
        private LatentDetection(string name, int value) : base(name, value) { }

        public static LatentDetection LatentDetectDisable { get; } = new LatentDetection("LATENT_DETECT_DISABLE", 0);
        public static LatentDetection LatentDetectEnable { get; } = new LatentDetection("LATENT_DETECT_ENABLE", 1);
    }

    public sealed class StrategyAcquisitionMode : MorphoEnum
    {
        private StrategyAcquisitionMode(string name, int value) : base(name, value) { }

        public static StrategyAcquisitionMode MorphoAcqExpertMode { get; } = new StrategyAcquisitionMode("MORPHO_ACQ_EXPERT_MODE", 0);
    }

    public sealed class TemplateFVPType : MorphoEnum
    {
        private TemplateFVPType(string name, int value) : base(name, value) { }

        public static TemplateFVPType MorphoNoPkFvp { get; } = new TemplateFVPType("MORPHO_NO_PK_FVP", 0);
        public static TemplateFVPType MorphoPkFvp { get; } = new TemplateFVPType("MORPHO_PK_FVP", 1);
    }

    public sealed class TemplateType : MorphoEnum
    {
        private TemplateType(string name, int value) : base(name, value) { }

        public static TemplateType MorphoNoPkFp { get; } = new TemplateType("MORPHO_NO_PK_FP", 0);
        public static TemplateType MorphoPkIsoFmr { get; } = new TemplateType("MORPHO_PK_ISO_FMR", 6);
    }

    /// <summary>What the SDK's callback observer receives: a message type and its payload.</summary>
    public class CallbackMessage : Java.Lang.Object
    {
        public CallbackMessage(int messageType, Java.Lang.Object message)
        {
            MessageType = messageType;
            Message = message;
        }

        public int MessageType { get; }

        public Java.Lang.Object Message { get; }
    }

    public class MorphoImageHeader : Java.Lang.Object
    {
        public int NbRow { get; set; }

        public int NbColumn { get; set; }

        public int ResX { get; set; }

        public int ResY { get; set; }

        public int NbBitsPerPixel { get; set; } = 8;
    }

    public class MorphoImage : Java.Lang.Object
    {
        public MorphoImage()
        {
        }

        public MorphoImageHeader MorphoImageHeader { get; set; } = new MorphoImageHeader();

        /// <summary>Raw grey pixels, one byte each, NbRow × NbColumn (empty until a capture fills it).</summary>
        public byte[] Image { get; set; } = new byte[0];

        public byte[] CompressedImage { get; set; } = new byte[0];

        public CompressionAlgorithm CompressionAlgorithm { get; set; } = CompressionAlgorithm.MorphoNoCompress;

        public virtual byte[] GetImage() => Image;

        public virtual byte[] GetCompressedImage() => CompressedImage;
    }

    public class TemplateList : Java.Lang.Object
    {
        private readonly List<MorphoImage> images = new List<MorphoImage>();

        public TemplateList()
        {
        }

        public bool ActivateFullImageRetrieving { get; set; }

        public int NbTemplate => images.Count;

        public int NbImage => images.Count;

        public virtual MorphoImage GetImage(int index)
        {
            if (index < 0 || index >= images.Count)
                throw new ArgumentOutOfRangeException(nameof(index));
            return images[index];
        }

        public virtual void PutImage(MorphoImage image) => images.Add(image);
    }

    public class MorphoDevice : Java.Lang.Object
    {
        /// <summary>The USB vendor id of the MorphoSmart scanners (this stand-in's).</summary>
        public const int UsbVendorId = 0x079B;

        /// <summary>Command message: an acquisition is completed.</summary>
        private const int AcquisitionCompleted = 8;

        private bool open;

        public MorphoDevice()
        {
        }

        public StrategyAcquisitionMode StrategyAcquisitionMode { get; private set; } = StrategyAcquisitionMode.MorphoAcqExpertMode;

        /// <summary>Opens the MorphoSmart at that USB bus and address, when one is plugged in and may be used.</summary>
        public virtual int OpenUsbDeviceFD(int bus, int address, int fileDescriptor, int timeOut)
        {
            UsbDevice device;
            string name = string.Format("/dev/bus/usb/{0:000}/{1:000}", bus, address);
            lock (UsbManager.AttachedDevices)
                UsbManager.AttachedDevices.TryGetValue(name, out device);
            var manager = (UsbManager)global::Android.App.Application.Context.GetSystemService(Context.UsbService);
            open = device != null && device.VendorId == UsbVendorId && manager.HasPermission(device);
            return open ? ErrorCodes.MorphoOk : ErrorCodes.MorphoerrConnect;
        }

        public virtual int CloseDevice()
        {
            open = false;
            return ErrorCodes.MorphoOk;
        }

        public virtual int SetStrategyAcquisitionMode(StrategyAcquisitionMode strategyAcquisitionMode)
        {
            StrategyAcquisitionMode = strategyAcquisitionMode ?? throw new ArgumentNullException(nameof(strategyAcquisitionMode));
            return ErrorCodes.MorphoOk;
        }

        public virtual int Capture(int timeOut, int acquisitionThreshold, int advancedSecurityLevelsRequired, int fingerNumber,
            TemplateType templateType, TemplateFVPType templateFVPType, int maxSizeTemplate, EnrollmentType enrollType,
            LatentDetection latentDetection, Coder coderChoice, int detectModeChoice, TemplateList templateList,
            int callbackCmd, Java.Util.IObserver callback)
        {
            if (templateList == null)
                return ErrorCodes.MorphoerrBadparameter;
            int ret = Acquire(enrollType.Value, callbackCmd, callback, out MorphoImage image);
            if (ret == ErrorCodes.MorphoOk && templateList.ActivateFullImageRetrieving)
                templateList.PutImage(image);
            return ret;
        }

        public virtual int GetImage(int timeOut, int acquisitionThreshold, CompressionAlgorithm compressAlgo, int compressRate,
            int detectModeChoice, LatentDetection latentDetection, MorphoImage morphoImage, int callbackCmd,
            Java.Util.IObserver callback)
        {
            if (morphoImage == null)
                return ErrorCodes.MorphoerrBadparameter;
            int ret = Acquire(1, callbackCmd, callback, out MorphoImage image);
            if (ret == ErrorCodes.MorphoOk)
            {
                morphoImage.MorphoImageHeader = image.MorphoImageHeader;
                morphoImage.Image = image.Image;
                morphoImage.CompressionAlgorithm = compressAlgo;
                morphoImage.CompressedImage = image.Image;
            }
            return ret;
        }

        /// <summary>Reads the finger on the scanner as grey pixels, reporting each of the acquisitions.</summary>
        private int Acquire(int acquisitions, int callbackCmd, Java.Util.IObserver callback, out MorphoImage image)
        {
            image = null;
            if (!open)
                return ErrorCodes.MorphoerrComNotOpen;
            byte[] grey = UsbManager.ReadFinger(out int width, out int height);
            if (grey == null)
                return ErrorCodes.MorphoerrTimeout;
            image = new MorphoImage
            {
                MorphoImageHeader = new MorphoImageHeader { NbRow = height, NbColumn = width, ResX = 500, ResY = 500 },
                Image = grey
            };
            for (int i = 0; i < acquisitions && callback != null && (callbackCmd & CallbackMask.MorphoCallbackCommandCmd.Value) != 0; i++)
                callback.Update(new Java.Util.Observable(), new CallbackMessage(CallbackMask.MorphoCallbackCommandCmd.Value, new Java.Lang.Integer(AcquisitionCompleted)));
            return ErrorCodes.MorphoOk;
        }
    }
}
