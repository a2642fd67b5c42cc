/*
 * Wraps a Java enum of beeper types so C# code can read its two constants, list them, look them up
 * by name and convert them to and from integer codes, all by calling into Java through JNI. Before
 * making its call, each member makes sure its JNI field or method ID is cached in its own static
 * field, resolving the Java class via class_ref. Java references that come back are handed to the
 * managed wrapper with TransferLocalRef, which then owns and releases them. The managed side
 * stores no enum values; each property read or method call goes back to Java.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Quarobex.Ibscanultimate {

    public partial class IBScanDevice {

    // Metadata.xml XPath class reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/class[@name='IBScanDevice.BeeperType']"
    [Register ("com/quarobex/ibscanultimate/IBScanDevice$BeeperType", DoNotGenerateAcw=true)]
    public sealed class BeeperType : Java.Lang.Enum {
        /// <summary>
        /// Zero until the first read of BeeperTypeMonotone; after that it holds the JNI field ID
        /// for every later read.
        /// </summary>
        static IntPtr BEEPER_TYPE_MONOTONE_jfieldId;
        // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/class[@name='IBScanDevice.BeeperType']/field[@name='BEEPER_TYPE_MONOTONE']"
        [Register ("BEEPER_TYPE_MONOTONE")]
        public static Com.Quarobex.Ibscanultimate.IBScanDevice.BeeperType BeeperTypeMonotone {
            get {
                // The ID is fetched only when first needed, so using the type does no JNI lookup
                // until a member is touched.
                if (BEEPER_TYPE_MONOTONE_jfieldId == IntPtr.Zero)
                    BEEPER_TYPE_MONOTONE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BEEPER_TYPE_MONOTONE", "Lcom/quarobex/ibscanultimate/IBScanDevice$BeeperType;");
                // The wrapper adopts the returned local reference. A later read wraps the same
                // Java constant again instead of reusing a managed copy.
                return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanDevice.BeeperType> (JNIEnv.GetStaticObjectField (class_ref, BEEPER_TYPE_MONOTONE_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        static IntPtr BEEPER_TYPE_NONE_jfieldId;
        // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/class[@name='IBScanDevice.BeeperType']/field[@name='BEEPER_TYPE_NONE']"
        [Register ("BEEPER_TYPE_NONE")]
        public static Com.Quarobex.Ibscanultimate.IBScanDevice.BeeperType BeeperTypeNone {
            get {
                // Follows the same steps as the monotone constant, with a separate cache field so
                // each constant keeps its own ID.
                if (BEEPER_TYPE_NONE_jfieldId == IntPtr.Zero)
                    BEEPER_TYPE_NONE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BEEPER_TYPE_NONE", "Lcom/quarobex/ibscanultimate/IBScanDevice$BeeperType;");
                return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanDevice.BeeperType> (JNIEnv.GetStaticObjectField (class_ref, BEEPER_TYPE_NONE_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// FindClass fills this through the ref argument below. Every ID lookup and static call in
        /// this type shares it.
        /// </summary>
        internal static IntPtr java_class_handle;
        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/quarobex/ibscanultimate/IBScanDevice$BeeperType", ref java_class_handle);
            }
        }

        /// <summary>
        /// Lets the base class match this peer to the Java beeper-type class, and ThresholdType
        /// matches it to the BeeperType managed type.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override Type ThresholdType {
            get { return typeof (BeeperType); }
        }

        /// <summary>
        /// Used when Java hands back a beeper-type reference, for example from the constants or
        /// Values. There is no public constructor, so every instance stands for an existing Java
        /// constant.
        /// </summary>
        internal BeeperType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        static IntPtr id_fromCode_I;
        [Register ("fromCode", "(I)Lcom/quarobex/ibscanultimate/IBScanDevice$BeeperType;", "")]
        protected static unsafe Com.Quarobex.Ibscanultimate.IBScanDevice.BeeperType FromCode (int code)
        {
            // fromCode is static in Java, so the call uses GetStaticMethodID and
            // CallStaticObjectMethod on class_ref rather than on an instance handle.
            if (id_fromCode_I == IntPtr.Zero)
                id_fromCode_I = JNIEnv.GetStaticMethodID (class_ref, "fromCode", "(I)Lcom/quarobex/ibscanultimate/IBScanDevice$BeeperType;");
            JValue* __args = stackalloc JValue [1];
            // The int goes into a single stack-allocated JValue, the form CallStaticObjectMethod
            // takes for its argument list.
            __args [0] = new JValue (code);
            return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanDevice.BeeperType> (JNIEnv.CallStaticObjectMethod (class_ref, id_fromCode_I, __args), JniHandleOwnership.TransferLocalRef);
        }

        static IntPtr id_toCode;
        [Register ("toCode", "()I", "")]
        protected int ToCode ()
        {
            if (id_toCode == IntPtr.Zero)
                id_toCode = JNIEnv.GetMethodID (class_ref, "toCode", "()I");
            // Runs the Java toCode on the object behind Handle. FromCode goes the other way, so a
            // type and its integer code convert in both directions on the Java side.
            return JNIEnv.CallIntMethod (Handle, id_toCode);
        }

        static IntPtr id_valueOf_Ljava_lang_String_;
        [Register ("valueOf", "(Ljava/lang/String;)Lcom/quarobex/ibscanultimate/IBScanDevice$BeeperType;", "")]
        public static unsafe Com.Quarobex.Ibscanultimate.IBScanDevice.BeeperType ValueOf (string name)
        {
            if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
                id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/quarobex/ibscanultimate/IBScanDevice$BeeperType;");
            // NewString creates a Java string local reference; the try/finally below deletes it on
            // both normal and exceptional exit.
            IntPtr native_name = JNIEnv.NewString (name);
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (native_name);
                // An unknown name makes the Java valueOf throw, and that exception surfaces in C#
                // from this call.
                return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanDevice.BeeperType> (JNIEnv.CallStaticObjectMethod (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef (native_name);
            }
        }

        static IntPtr id_values;
        [Register ("values", "()[Lcom/quarobex/ibscanultimate/IBScanDevice$BeeperType;", "")]
        public static Com.Quarobex.Ibscanultimate.IBScanDevice.BeeperType[] Values ()
        {
            if (id_values == IntPtr.Zero)
                id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/quarobex/ibscanultimate/IBScanDevice$BeeperType;");
            // Each call gets a fresh Java array and copies it into a managed BeeperType array, so
            // callers get a separate array every time.
            return (Com.Quarobex.Ibscanultimate.IBScanDevice.BeeperType[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (Com.Quarobex.Ibscanultimate.IBScanDevice.BeeperType));
        }
    }
    }
}
