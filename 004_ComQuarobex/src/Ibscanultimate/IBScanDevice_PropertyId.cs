/*
 * Exposes the constants of the Java enum IBScanDevice$PropertyId to C# as static properties of a
 * nested binding class. Every property routes through GetEnumValue, which resolves the Java static
 * field once by name, stores its JNI field ID in a variable owned by that property, and then reads
 * the field again on each access. The cached field IDs are the only state shared between calls.
 * The returned objects are managed peers of the Java enum instances, so they can be passed back to
 * Java methods that expect a PropertyId.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Com.Quarobex.Ibscanultimate;
using System;

namespace Com.Quarobex.Ibscanultimate
{
	public partial class IBScanDevice
	{
		public sealed partial class PropertyId
		{
            /// <summary>
            /// Resolves one enum constant by its Java field name. The field ID is passed by ref so
            /// that the lookup result is written back into the caller's own storage, and later
            /// calls for the same constant skip the lookup. The descriptor string is the JNI type
            /// signature of the nested Java class, with '$' separating the outer and inner class as
            /// Java names nested types. The field must have exactly this type for the lookup to
            /// succeed.
            /// </summary>
            static PropertyId GetEnumValue(string name, ref IntPtr fieldId)
            {
                // IntPtr.Zero marks a constant that has not been looked up yet. After the first
                // successful call, the stored ID stays valid for as long as the class remains
                // loaded.
                if (fieldId == IntPtr.Zero)
                    fieldId = JNIEnv.GetStaticFieldID(class_ref, name, "Lcom/quarobex/ibscanultimate/IBScanDevice$PropertyId;");
                // The field itself is read on every access, not cached, so each property read
                // costs one JNI call. TransferLocalRef hands the local reference returned by
                // GetStaticObjectField to GetObject, which becomes responsible for releasing it.
                // Callers should therefore not delete that reference themselves.
                return GetObject<PropertyId>(JNIEnv.GetStaticObjectField(class_ref, fieldId), JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Each property follows the same pattern. The Register attribute names the Java
            /// constant. The same name is passed as a string to GetEnumValue, together with a
            /// field-ID variable dedicated to that constant. Both names must match the Java field
            /// exactly, or the field lookup fails on first access.
            /// </summary>
            [Register("CAPTURE_AREA_THRESHOLD")]
            public static PropertyId CaptureAreaThreshold => GetEnumValue("CAPTURE_AREA_THRESHOLD", ref CAPTURE_AREA_THRESHOLD_jfieldId);
            [Register("CAPTURE_TIMEOUT")]
            public static PropertyId CaptureTimeout => GetEnumValue("CAPTURE_TIMEOUT", ref CAPTURE_TIMEOUT_jfieldId);
            [Register("DEVICE_ID")]
            public static PropertyId DeviceId => GetEnumValue("DEVICE_ID", ref DEVICE_ID_jfieldId);
            [Register("DEVICE_INDEX")]
            public static PropertyId DeviceIndex => GetEnumValue("DEVICE_INDEX", ref DEVICE_INDEX_jfieldId);
            [Register("ENABLE_CAPTURE_ON_RELEASE")]
            public static PropertyId EnableCaptureOnRelease => GetEnumValue("ENABLE_CAPTURE_ON_RELEASE", ref ENABLE_CAPTURE_ON_RELEASE_jfieldId);
            [Register("ENABLE_DECIMATION")]
            public static PropertyId EnableDecimation => GetEnumValue("ENABLE_DECIMATION", ref ENABLE_DECIMATION_jfieldId);
            [Register("ENABLE_ENCRYPTION")]
            public static PropertyId EnableEncryption => GetEnumValue("ENABLE_ENCRYPTION", ref ENABLE_ENCRYPTION_jfieldId);
            [Register("ENABLE_POWER_SAVE_MODE")]
            public static PropertyId EnablePowerSaveMode => GetEnumValue("ENABLE_POWER_SAVE_MODE", ref ENABLE_POWER_SAVE_MODE_jfieldId);
            [Register("ENABLE_TOF")]
            public static PropertyId EnableTof => GetEnumValue("ENABLE_TOF", ref ENABLE_TOF_jfieldId);
            [Register("ENABLE_WET_FINGER_DETECT")]
            public static PropertyId EnableWetFingerDetect => GetEnumValue("ENABLE_WET_FINGER_DETECT", ref ENABLE_WET_FINGER_DETECT_jfieldId);
            [Register("FIRMWARE")]
            public static PropertyId Firmware => GetEnumValue("FIRMWARE", ref FIRMWARE_jfieldId);
            [Register("IBIA_DEVICE_ID")]
            public static PropertyId IbiaDeviceId => GetEnumValue("IBIA_DEVICE_ID", ref IBIA_DEVICE_ID_jfieldId);
            [Register("IBIA_VENDOR_ID")]
            public static PropertyId IbiaVendorId => GetEnumValue("IBIA_VENDOR_ID", ref IBIA_VENDOR_ID_jfieldId);
            [Register("IBIA_VERSION")]
            public static PropertyId IbiaVersion => GetEnumValue("IBIA_VERSION", ref IBIA_VERSION_jfieldId);
            [Register("IGNORE_FINGER_TIME")]
            public static PropertyId IgnoreFingerTime => GetEnumValue("IGNORE_FINGER_TIME", ref IGNORE_FINGER_TIME_jfieldId);
            /// <summary>
            /// Height and width are separate constants, so reading both dimensions means two
            /// property lookups on the device.
            /// </summary>
            [Register("IMAGE_HEIGHT")]
            public static PropertyId ImageHeight => GetEnumValue("IMAGE_HEIGHT", ref IMAGE_HEIGHT_jfieldId);
            [Register("IMAGE_WIDTH")]
            public static PropertyId ImageWidth => GetEnumValue("IMAGE_WIDTH", ref IMAGE_WIDTH_jfieldId);
            [Register("MIN_CAPTURE_TIME_IN_SUPER_DRY_MODE")]
            public static PropertyId MinCaptureTimeInSuperDryMode => GetEnumValue("MIN_CAPTURE_TIME_IN_SUPER_DRY_MODE", ref MIN_CAPTURE_TIME_IN_SUPER_DRY_MODE_jfieldId);
            [Register("NO_PREVIEW_IMAGE")]
            public static PropertyId NoPreviewImage => GetEnumValue("NO_PREVIEW_IMAGE", ref NO_PREVIEW_IMAGE_jfieldId);
            /// <summary>
            /// The C# name keeps the Java spelling of the constant, converted to Pascal case as
            /// written. The string passed to GetEnumValue must stay in its original uppercase form.
            /// </summary>
            [Register("POLLINGTIME_TO_BGETIMAGE")]
            public static PropertyId PollingtimeToBgetimage => GetEnumValue("POLLINGTIME_TO_BGETIMAGE", ref POLLINGTIME_TO_BGETIMAGE_jfieldId);
            [Register("PRODUCT_ID")]
            public static PropertyId ProductId => GetEnumValue("PRODUCT_ID", ref PRODUCT_ID_jfieldId);
            [Register("PRODUCTION_DATE")]
            public static PropertyId ProductionDate => GetEnumValue("PRODUCTION_DATE", ref PRODUCTION_DATE_jfieldId);
            [Register("RECOMMENDED_LEVEL")]
            public static PropertyId RecommendedLevel => GetEnumValue("RECOMMENDED_LEVEL", ref RECOMMENDED_LEVEL_jfieldId);
            /// <summary>
            /// Reserved constants are exposed with the same mechanism as every other constant.
            /// Their field-ID variables are distinct, so resolving one of them does not resolve the
            /// others.
            /// </summary>
            [Register("RESERVED_1")]
            public static PropertyId Reserved1 => GetEnumValue("RESERVED_1", ref RESERVED_1_jfieldId);
            [Register("RESERVED_100")]
            public static PropertyId Reserved100 => GetEnumValue("RESERVED_100", ref RESERVED_100_jfieldId);
            [Register("RESERVED_2")]
            public static PropertyId Reserved2 => GetEnumValue("RESERVED_2", ref RESERVED_2_jfieldId);
            /// <summary>
            /// The flat and roll variants are separate Java fields, and each has its own cached
            /// field ID.
            /// </summary>
            [Register("RESERVED_CAPTURE_BRIGHTNESS_THRESHOLD_FOR_FLAT")]
            public static PropertyId ReservedCaptureBrightnessThresholdForFlat => GetEnumValue("RESERVED_CAPTURE_BRIGHTNESS_THRESHOLD_FOR_FLAT", ref RESERVED_CAPTURE_BRIGHTNESS_THRESHOLD_FOR_FLAT_jfieldId);
            [Register("RESERVED_CAPTURE_BRIGHTNESS_THRESHOLD_FOR_ROLL")]
            public static PropertyId ReservedCaptureBrightnessThresholdForRoll => GetEnumValue("RESERVED_CAPTURE_BRIGHTNESS_THRESHOLD_FOR_ROLL", ref RESERVED_CAPTURE_BRIGHTNESS_THRESHOLD_FOR_ROLL_jfieldId);
            [Register("RESERVED_ENABLE_TOF_FOR_ROLL")]
            public static PropertyId ReservedEnableTofForRoll => GetEnumValue("RESERVED_ENABLE_TOF_FOR_ROLL", ref RESERVED_ENABLE_TOF_FOR_ROLL_jfieldId);
            [Register("RESERVED_ENHANCED_RESULT_IMAGE")]
            public static PropertyId ReservedEnhancedResultImage => GetEnumValue("RESERVED_ENHANCED_RESULT_IMAGE", ref RESERVED_ENHANCED_RESULT_IMAGE_jfieldId);
            [Register("RESERVED_IMAGE_PROCESS_THRESHOLD")]
            public static PropertyId ReservedImageProcessThreshold => GetEnumValue("RESERVED_IMAGE_PROCESS_THRESHOLD", ref RESERVED_IMAGE_PROCESS_THRESHOLD_jfieldId);
            [Register("RETRY_WRONG_COMMUNICATION")]
            public static PropertyId RetryWrongCommunication => GetEnumValue("RETRY_WRONG_COMMUNICATION", ref RETRY_WRONG_COMMUNICATION_jfieldId);
            [Register("REVISION")]
            public static PropertyId Revision => GetEnumValue("REVISION", ref REVISION_jfieldId);
            /// <summary>
            /// The rolled-image dimensions are distinct constants from ImageHeight and ImageWidth.
            /// Asking for one pair does not return the other.
            /// </summary>
            [Register("ROLLED_IMAGE_HEIGHT")]
            public static PropertyId RolledImageHeight => GetEnumValue("ROLLED_IMAGE_HEIGHT", ref ROLLED_IMAGE_HEIGHT_jfieldId);
            [Register("ROLLED_IMAGE_WIDTH")]
            public static PropertyId RolledImageWidth => GetEnumValue("ROLLED_IMAGE_WIDTH", ref ROLLED_IMAGE_WIDTH_jfieldId);
            [Register("ROLL_IMAGE_OVERRIDE")]
            public static PropertyId RollImageOverride => GetEnumValue("ROLL_IMAGE_OVERRIDE", ref ROLL_IMAGE_OVERRIDE_jfieldId);
            [Register("ROLL_LEVEL")]
            public static PropertyId RollLevel => GetEnumValue("ROLL_LEVEL", ref ROLL_LEVEL_jfieldId);
            /// <summary>
            /// This is the last constant mapped here. A new Java constant needs a matching Register
            /// attribute, a property, and its own zero-initialised field-ID variable to follow the
            /// same lazy lookup.
            /// </summary>
            [Register("ROLL_MIN_WIDTH")]
            public static PropertyId RollMinWidth => GetEnumValue("ROLL_MIN_WIDTH", ref ROLL_MIN_WIDTH_jfieldId);
        }
	}
}
