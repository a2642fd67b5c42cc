/*
 * Presents a Java enum with left-hand and right-hand constants as a C# peer type, and every read
 * and call goes to Java through JNI. The two static properties fetch the Java constants, ValueOf
 * and Values look up constants by name or list them, and ToCode reads a constant's integer code.
 * Each member caches its JNI field or method ID in a static field on first use, after class_ref
 * has found the Java class. The wrapper adopts returned local references through TransferLocalRef.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Quarobex.Ibscanultimate {

    public partial class IBScanDevice {

    // Metadata.xml XPath class reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/class[@name='IBScanDevice.CombineImageWhichHand']"
    [Register ("com/quarobex/ibscanultimate/IBScanDevice$CombineImageWhichHand", DoNotGenerateAcw=true)]
    public sealed class CombineImageWhichHand : Java.Lang.Enum {
        /// <summary>
        /// Starts as IntPtr.Zero; the CombineImageLeftHand getter stores the field ID here the
        /// first time it runs.
        /// </summary>
        static IntPtr COMBINE_IMAGE_LEFT_HAND_jfieldId;
        // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/class[@name='IBScanDevice.CombineImageWhichHand']/field[@name='COMBINE_IMAGE_LEFT_HAND']"
        [Register ("COMBINE_IMAGE_LEFT_HAND")]
        public static Com.Quarobex.Ibscanultimate.IBScanDevice.CombineImageWhichHand CombineImageLeftHand {
            get {
                if (COMBINE_IMAGE_LEFT_HAND_jfieldId == IntPtr.Zero)
                    COMBINE_IMAGE_LEFT_HAND_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "COMBINE_IMAGE_LEFT_HAND", "Lcom/quarobex/ibscanultimate/IBScanDevice$CombineImageWhichHand;");
                // Each call reads the Java static field again and wraps it as a peer that owns the
                // returned local reference.
                return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanDevice.CombineImageWhichHand> (JNIEnv.GetStaticObjectField (class_ref, COMBINE_IMAGE_LEFT_HAND_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        static IntPtr COMBINE_IMAGE_RIGHT_HAND_jfieldId;
        // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/class[@name='IBScanDevice.CombineImageWhichHand']/field[@name='COMBINE_IMAGE_RIGHT_HAND']"
        [Register ("COMBINE_IMAGE_RIGHT_HAND")]
        public static Com.Quarobex.Ibscanultimate.IBScanDevice.CombineImageWhichHand CombineImageRightHand {
            get {
                // The right-hand constant follows the same lookup-then-read steps as the left-hand
                // one, using its own cached ID.
                if (COMBINE_IMAGE_RIGHT_HAND_jfieldId == IntPtr.Zero)
                    COMBINE_IMAGE_RIGHT_HAND_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "COMBINE_IMAGE_RIGHT_HAND", "Lcom/quarobex/ibscanultimate/IBScanDevice$CombineImageWhichHand;");
                return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanDevice.CombineImageWhichHand> (JNIEnv.GetStaticObjectField (class_ref, COMBINE_IMAGE_RIGHT_HAND_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Keeps the Java class reference that FindClass fills in; every member here depends on it.
        /// </summary>
        internal static IntPtr java_class_handle;
        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/quarobex/ibscanultimate/IBScanDevice$CombineImageWhichHand", ref java_class_handle);
            }
        }

        /// <summary>
        /// Together with ThresholdType, tells the base peer class which Java class and managed type
        /// this object belongs to.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override Type ThresholdType {
            get { return typeof (CombineImageWhichHand); }
        }

        /// <summary>
        /// Used when a Java reference to one of these constants is wrapped. With no public
        /// constructor, C# code only ever gets the Java constants.
        /// </summary>
        internal CombineImageWhichHand (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        static IntPtr id_toCode;
        [Register ("toCode", "()I", "")]
        protected int ToCode ()
        {
            // toCode is an instance method, so its ID comes from GetMethodID and the call targets
            // this object's Handle.
            if (id_toCode == IntPtr.Zero)
                id_toCode = JNIEnv.GetMethodID (class_ref, "toCode", "()I");
            return JNIEnv.CallIntMethod (Handle, id_toCode);
        }

        static IntPtr id_valueOf_Ljava_lang_String_;
        [Register ("valueOf", "(Ljava/lang/String;)Lcom/quarobex/ibscanultimate/IBScanDevice$CombineImageWhichHand;", "")]
        public static unsafe Com.Quarobex.Ibscanultimate.IBScanDevice.CombineImageWhichHand ValueOf (string name)
        {
            if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
                id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/quarobex/ibscanultimate/IBScanDevice$CombineImageWhichHand;");
            // The Java string for name is a local reference owned by this method.
            IntPtr native_name = JNIEnv.NewString (name);
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (native_name);
                return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanDevice.CombineImageWhichHand> (JNIEnv.CallStaticObjectMethod (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
            } finally {
                // Deleting in finally frees the string whether valueOf returns a constant or
                // throws for an unknown name.
                JNIEnv.DeleteLocalRef (native_name);
            }
        }

        static IntPtr id_values;
        [Register ("values", "()[Lcom/quarobex/ibscanultimate/IBScanDevice$CombineImageWhichHand;", "")]
        public static Com.Quarobex.Ibscanultimate.IBScanDevice.CombineImageWhichHand[] Values ()
        {
            if (id_values == IntPtr.Zero)
                id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/quarobex/ibscanultimate/IBScanDevice$CombineImageWhichHand;");
            // The Java array from values() is converted into a managed array and its local
            // reference released; each call produces a new array.
            return (Com.Quarobex.Ibscanultimate.IBScanDevice.CombineImageWhichHand[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (Com.Quarobex.Ibscanultimate.IBScanDevice.CombineImageWhichHand));
        }
    }
    }
}
