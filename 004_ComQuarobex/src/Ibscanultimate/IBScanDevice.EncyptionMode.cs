/*
 * Binds a Java enum of encryption key modes, with custom and random constants, to a C# peer type
 * that reaches Java only through JNI. The constant properties read Java static fields. FromCode
 * turns an integer code into a mode, and the public ToCode turns a mode back into its code. Each
 * member caches its JNI ID in a static field on first use, after class_ref has located the Java
 * class, and wraps returned references with TransferLocalRef.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Quarobex.Ibscanultimate {

    public partial class IBScanDevice {

    // Metadata.xml XPath class reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/class[@name='IBScanDevice.EncyptionMode']"
    [Register ("com/quarobex/ibscanultimate/IBScanDevice$EncyptionMode", DoNotGenerateAcw=true)]
    public sealed partial class EncyptionMode : Java.Lang.Enum {
        /// <summary>
        /// IntPtr.Zero means the custom-key field ID has not been fetched yet; the getter sets it
        /// once.
        /// </summary>
        static IntPtr ENCRYPTION_KEY_CUSTOM_jfieldId;
        // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/class[@name='IBScanDevice.EncyptionMode']/field[@name='ENCRYPTION_KEY_CUSTOM']"
        [Register ("ENCRYPTION_KEY_CUSTOM")]
        public static Com.Quarobex.Ibscanultimate.IBScanDevice.EncyptionMode EncryptionKeyCustom {
            get {
                if (ENCRYPTION_KEY_CUSTOM_jfieldId == IntPtr.Zero)
                    ENCRYPTION_KEY_CUSTOM_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ENCRYPTION_KEY_CUSTOM", "Lcom/quarobex/ibscanultimate/IBScanDevice$EncyptionMode;");
                // Wrapped with TransferLocalRef so the peer releases the local reference that Java
                // returned.
                return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanDevice.EncyptionMode> (JNIEnv.GetStaticObjectField (class_ref, ENCRYPTION_KEY_CUSTOM_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        static IntPtr ENCRYPTION_KEY_RANDOM_jfieldId;
        // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/class[@name='IBScanDevice.EncyptionMode']/field[@name='ENCRYPTION_KEY_RANDOM']"
        [Register ("ENCRYPTION_KEY_RANDOM")]
        public static Com.Quarobex.Ibscanultimate.IBScanDevice.EncyptionMode EncryptionKeyRandom {
            get {
                // The random-key constant uses its own cached ID through the same lazy lookup.
                if (ENCRYPTION_KEY_RANDOM_jfieldId == IntPtr.Zero)
                    ENCRYPTION_KEY_RANDOM_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ENCRYPTION_KEY_RANDOM", "Lcom/quarobex/ibscanultimate/IBScanDevice$EncyptionMode;");
                return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanDevice.EncyptionMode> (JNIEnv.GetStaticObjectField (class_ref, ENCRYPTION_KEY_RANDOM_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Stores the Java class that FindClass finds; every lookup and static call in this type
        /// reuses it.
        /// </summary>
        internal static IntPtr java_class_handle;
        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/quarobex/ibscanultimate/IBScanDevice$EncyptionMode", ref java_class_handle);
            }
        }

        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType let the base class tie this peer to the Java
        /// encryption-mode class and to its managed type.
        /// </summary>
        protected override Type ThresholdType {
            get { return typeof (EncyptionMode); }
        }

        /// <summary>
        /// Only Java-created instances exist: this constructor wraps references returned by the
        /// constants or by FromCode.
        /// </summary>
        internal EncyptionMode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        static IntPtr id_fromCode_I;
        [Register ("fromCode", "(I)Lcom/quarobex/ibscanultimate/IBScanDevice$EncyptionMode;", "")]
        protected static unsafe Com.Quarobex.Ibscanultimate.IBScanDevice.EncyptionMode FromCode (int code)
        {
            if (id_fromCode_I == IntPtr.Zero)
                id_fromCode_I = JNIEnv.GetStaticMethodID (class_ref, "fromCode", "(I)Lcom/quarobex/ibscanultimate/IBScanDevice$EncyptionMode;");
            // The code travels in one stack-allocated JValue; the Java fromCode decides which
            // mode, if any, it maps to.
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (code);
            return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanDevice.EncyptionMode> (JNIEnv.CallStaticObjectMethod (class_ref, id_fromCode_I, __args), JniHandleOwnership.TransferLocalRef);
        }

        static IntPtr id_toCode;
        [Register ("toCode", "()I", "")]
        public int ToCode ()
        {
            if (id_toCode == IntPtr.Zero)
                id_toCode = JNIEnv.GetMethodID (class_ref, "toCode", "()I");
            // Calls the Java toCode on this object's Handle. Because the method is public, callers
            // can read a mode's integer code directly.
            return JNIEnv.CallIntMethod (Handle, id_toCode);
        }

        static IntPtr id_valueOf_Ljava_lang_String_;
        static IntPtr id_values;
    }
    }
}
