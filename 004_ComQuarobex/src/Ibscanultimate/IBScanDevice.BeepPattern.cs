/*
 * Exposes a Java enum of beep patterns to C# as a managed peer type, so every instance comes from
 * the Java runtime through JNI. Each static property reads one Java enum constant, and each method
 * calls the Java method of the same name. Every member caches its JNI field or method ID in a
 * static field on first use, and finds the Java class through class_ref. Returned Java references
 * are wrapped with TransferLocalRef, so the wrapper takes over and releases the local reference.
 * No member keeps enum values in managed fields, so every access goes back into Java.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Quarobex.Ibscanultimate {

    public partial class IBScanDevice {

    // Metadata.xml XPath class reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/class[@name='IBScanDevice.BeepPattern']"
    [Register ("com/quarobex/ibscanultimate/IBScanDevice$BeepPattern", DoNotGenerateAcw=true)]
    public sealed class BeepPattern : Java.Lang.Enum {
        /// <summary>
        /// Cached JNI field ID. IntPtr.Zero means it has not been looked up yet; the getter below
        /// fills it once and reuses it afterwards.
        /// </summary>
        static IntPtr BEEP_PATTERN_GENERIC_jfieldId;
        // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/class[@name='IBScanDevice.BeepPattern']/field[@name='BEEP_PATTERN_GENERIC']"
        [Register ("BEEP_PATTERN_GENERIC")]
        public static Com.Quarobex.Ibscanultimate.IBScanDevice.BeepPattern BeepPatternGeneric {
            get {
                // The lookup needs class_ref, so the first read of any constant also triggers the
                // class lookup. The signature string must match the Java field's declared type
                // exactly, or the lookup fails.
                if (BEEP_PATTERN_GENERIC_jfieldId == IntPtr.Zero)
                    BEEP_PATTERN_GENERIC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BEEP_PATTERN_GENERIC", "Lcom/quarobex/ibscanultimate/IBScanDevice$BeepPattern;");
                // Every read fetches the Java static field again and wraps it. Java enum constants
                // are single objects, so repeated reads refer to the same Java constant.
                return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanDevice.BeepPattern> (JNIEnv.GetStaticObjectField (class_ref, BEEP_PATTERN_GENERIC_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Uses the same lazy lookup as the generic pattern, but has its own cache slot, so the two
        /// IDs are kept apart.
        /// </summary>
        static IntPtr BEEP_PATTERN_REPEAT_jfieldId;
        // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/class[@name='IBScanDevice.BeepPattern']/field[@name='BEEP_PATTERN_REPEAT']"
        [Register ("BEEP_PATTERN_REPEAT")]
        public static Com.Quarobex.Ibscanultimate.IBScanDevice.BeepPattern BeepPatternRepeat {
            get {
                if (BEEP_PATTERN_REPEAT_jfieldId == IntPtr.Zero)
                    BEEP_PATTERN_REPEAT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BEEP_PATTERN_REPEAT", "Lcom/quarobex/ibscanultimate/IBScanDevice$BeepPattern;");
                return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanDevice.BeepPattern> (JNIEnv.GetStaticObjectField (class_ref, BEEP_PATTERN_REPEAT_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Holds the Java class reference once FindClass has resolved it. It is passed by ref
        /// below, so the lookup happens once and every member reuses it.
        /// </summary>
        internal static IntPtr java_class_handle;
        /// <summary>
        /// Every JNI ID lookup and static call in this type goes through this property.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/quarobex/ibscanultimate/IBScanDevice$BeepPattern", ref java_class_handle);
            }
        }

        /// <summary>
        /// The base Java.Lang.Object uses this class and ThresholdType to know which Java class and
        /// managed type this peer stands for.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override Type ThresholdType {
            get { return typeof (BeepPattern); }
        }

        /// <summary>
        /// GetObject uses this constructor to wrap a reference that already exists in Java. With no
        /// public constructor, C# code cannot create patterns, only obtain the Java ones.
        /// </summary>
        internal BeepPattern (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <summary>
        /// Static method ID for the Java fromCode(int), fetched with GetStaticMethodID because the
        /// Java method is static.
        /// </summary>
        static IntPtr id_fromCode_I;
        [Register ("fromCode", "(I)Lcom/quarobex/ibscanultimate/IBScanDevice$BeepPattern;", "")]
        protected static unsafe Com.Quarobex.Ibscanultimate.IBScanDevice.BeepPattern FromCode (int code)
        {
            if (id_fromCode_I == IntPtr.Zero)
                id_fromCode_I = JNIEnv.GetStaticMethodID (class_ref, "fromCode", "(I)Lcom/quarobex/ibscanultimate/IBScanDevice$BeepPattern;");
            // One stack-allocated JValue carries the int argument for the duration of this call.
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (code);
            // The Java method decides which pattern a code maps to, including what happens for a
            // code with no pattern; the result is wrapped as a peer.
            return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanDevice.BeepPattern> (JNIEnv.CallStaticObjectMethod (class_ref, id_fromCode_I, __args), JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Instance method ID, fetched with GetMethodID because toCode runs on a particular Java
        /// object.
        /// </summary>
        static IntPtr id_toCode;
        [Register ("toCode", "()I", "")]
        protected int ToCode ()
        {
            if (id_toCode == IntPtr.Zero)
                id_toCode = JNIEnv.GetMethodID (class_ref, "toCode", "()I");
            // Calls toCode on this peer's Java object through Handle.
            return JNIEnv.CallIntMethod (Handle, id_toCode);
        }

        static IntPtr id_valueOf_Ljava_lang_String_;
        [Register ("valueOf", "(Ljava/lang/String;)Lcom/quarobex/ibscanultimate/IBScanDevice$BeepPattern;", "")]
        public static unsafe Com.Quarobex.Ibscanultimate.IBScanDevice.BeepPattern ValueOf (string name)
        {
            if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
                id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/quarobex/ibscanultimate/IBScanDevice$BeepPattern;");
            // The name becomes a Java string held as a local reference that this method owns and
            // must free.
            IntPtr native_name = JNIEnv.NewString (name);
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (native_name);
                return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanDevice.BeepPattern> (JNIEnv.CallStaticObjectMethod (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
            } finally {
                // Runs even when valueOf throws, which a Java enum's valueOf does for a name with
                // no matching constant, so the string reference is always deleted.
                JNIEnv.DeleteLocalRef (native_name);
            }
        }

        static IntPtr id_values;
        [Register ("values", "()[Lcom/quarobex/ibscanultimate/IBScanDevice$BeepPattern;", "")]
        public static Com.Quarobex.Ibscanultimate.IBScanDevice.BeepPattern[] Values ()
        {
            if (id_values == IntPtr.Zero)
                id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/quarobex/ibscanultimate/IBScanDevice$BeepPattern;");
            // GetArray turns the Java array into a managed array of peers and releases the array's
            // local reference. A new array is built on each call, so editing it changes no enum.
            return (Com.Quarobex.Ibscanultimate.IBScanDevice.BeepPattern[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (Com.Quarobex.Ibscanultimate.IBScanDevice.BeepPattern));
        }
    }
    }
}
