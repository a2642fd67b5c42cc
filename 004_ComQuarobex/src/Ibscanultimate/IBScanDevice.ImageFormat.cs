/*
 * Wraps the Java ImageFormat enum so managed code can read its constants GRAY, RGB24, RGB32 and
 * UNKNOWN, parse a name, list all values, and convert to and from an integer code. Every member
 * reaches Java through class_ref, which resolves the Java class into java_class_handle. Each
 * member also caches its own field or method ID in a static IntPtr on first use. The constant
 * getters read a static field and wrap the returned local reference, while ToCode calls through
 * the constant's own Handle.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Quarobex.Ibscanultimate
{
    public partial class IBScanDevice
    {
        [Register("com/quarobex/ibscanultimate/IBScanDevice$ImageFormat", DoNotGenerateAcw = true)]
        public sealed partial class ImageFormat : Java.Lang.Enum
        {
#pragma warning disable 1591
            /// <summary>
            /// JNI field ID for GRAY; it stays zero until the Gray getter first runs.
            /// </summary>
            static IntPtr GRAY_jfieldId;
            [Register("GRAY")]
            public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageFormat Gray
            {
                get
                {
                    // Resolved once. The descriptor names the enum type itself, so GRAY must be a
                    // static field of that type on the Java class.
                    if (GRAY_jfieldId == IntPtr.Zero)
                        GRAY_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "GRAY", "Lcom/quarobex/ibscanultimate/IBScanDevice$ImageFormat;");
                    // GetStaticObjectField returns a local reference. TransferLocalRef below gives
                    // it to the managed wrapper instead of leaving it for deletion here.
                    IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, GRAY_jfieldId);
                    return Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageFormat>(__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr RGB24_jfieldId;
            [Register("RGB24")]
            public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageFormat Rgb24
            {
                get
                {
                    // RGB24 follows the Gray pattern with its own cached field ID, so each
                    // constant pays for its lookup only on first access.
                    if (RGB24_jfieldId == IntPtr.Zero)
                        RGB24_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "RGB24", "Lcom/quarobex/ibscanultimate/IBScanDevice$ImageFormat;");
                    IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, RGB24_jfieldId);
                    return Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageFormat>(__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr RGB32_jfieldId;
            [Register("RGB32")]
            public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageFormat Rgb32
            {
                get
                {
                    if (RGB32_jfieldId == IntPtr.Zero)
                        RGB32_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "RGB32", "Lcom/quarobex/ibscanultimate/IBScanDevice$ImageFormat;");
                    IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, RGB32_jfieldId);
                    return Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageFormat>(__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr UNKNOWN_jfieldId;
            [Register("UNKNOWN")]
            public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageFormat Unknown
            {
                get
                {
                    if (UNKNOWN_jfieldId == IntPtr.Zero)
                        UNKNOWN_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "UNKNOWN", "Lcom/quarobex/ibscanultimate/IBScanDevice$ImageFormat;");
                    IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, UNKNOWN_jfieldId);
                    return Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageFormat>(__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// The binding runtime uses this to wrap an existing Java constant, and transfer says
            /// whether the wrapper takes over the reference. It is internal, so callers get
            /// instances only through the getters, FromCode, ValueOf or Values.
            /// </summary>
            internal ImageFormat(IntPtr javaReference, JniHandleOwnership transfer)
                : base(javaReference, transfer)
            {
            }

            static IntPtr id_fromCode_I;
            [Register("fromCode", "(I)Lcom/quarobex/ibscanultimate/IBScanDevice$ImageFormat;", "")]
            protected static unsafe global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageFormat FromCode(int code)
            {
                if (id_fromCode_I == IntPtr.Zero)
                    id_fromCode_I = JNIEnv.GetStaticMethodID(class_ref, "fromCode", "(I)Lcom/quarobex/ibscanultimate/IBScanDevice$ImageFormat;");
                // A single JValue carries the int code to the static Java fromCode(int). The Java
                // side picks the constant, and the returned local reference is owned by the
                // wrapper.
                JValue* __args = stackalloc JValue[1];
                __args[0] = new JValue(code);
                return Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageFormat>(JNIEnv.CallStaticObjectMethod(class_ref, id_fromCode_I, __args), JniHandleOwnership.TransferLocalRef);
            }

            static IntPtr id_valueOf_Ljava_lang_String_;
            [Register("valueOf", "(Ljava/lang/String;)Lcom/quarobex/ibscanultimate/IBScanDevice$ImageFormat;", "")]
            public static unsafe global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageFormat ValueOf(string name)
            {
                if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
                    id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID(class_ref, "valueOf", "(Ljava/lang/String;)Lcom/quarobex/ibscanultimate/IBScanDevice$ImageFormat;");
                // The managed string is copied into a new Java string local reference. The finally
                // block deletes it even when the call throws.
                IntPtr native_name = JNIEnv.NewString(name);
                try
                {
                    JValue* __args = stackalloc JValue[1];
                    __args[0] = new JValue(native_name);
                    // Java enum valueOf throws for a name that matches no constant, so an unknown
                    // name does not produce a null result.
                    return Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageFormat>(JNIEnv.CallStaticObjectMethod(class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_name);
                }
            }

            static IntPtr id_values;
            [Register("values", "()[Lcom/quarobex/ibscanultimate/IBScanDevice$ImageFormat;", "")]
            public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageFormat[] Values()
            {
                if (id_values == IntPtr.Zero)
                    id_values = JNIEnv.GetStaticMethodID(class_ref, "values", "()[Lcom/quarobex/ibscanultimate/IBScanDevice$ImageFormat;");
                // values() returns a Java array, which GetArray converts into a managed
                // ImageFormat array while taking ownership of the array's local reference.
                return (global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageFormat[])JNIEnv.GetArray(JNIEnv.CallStaticObjectMethod(class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof(global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageFormat));
            }

            internal static IntPtr java_class_handle;
            internal static IntPtr class_ref
            {
                // Passing java_class_handle by ref lets FindClass store the class reference there,
                // so later accesses reuse it instead of searching again.
                get { return JNIEnv.FindClass("com/quarobex/ibscanultimate/IBScanDevice$ImageFormat", ref java_class_handle); }
            }

            /// <summary>
            /// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
            /// managed type this binding maps; the base uses them to choose between virtual and
            /// non-virtual dispatch.
            /// </summary>
            protected override IntPtr ThresholdClass
            {
                get { return class_ref; }
            }

            protected override global::System.Type ThresholdType
            {
                get { return typeof(ImageFormat); }
            }

            static IntPtr id_toCode;
            [Register("toCode", "()I", "")]
            protected int ToCode()
            {
                if (id_toCode == IntPtr.Zero)
                    id_toCode = JNIEnv.GetMethodID(class_ref, "toCode", "()I");
                // This is an instance call on the constant's own Handle that returns the int Java
                // assigns to it; it is the reverse of FromCode.
                return JNIEnv.CallIntMethod(Handle, id_toCode);
            }
#pragma warning restore 1591
        }
    }
}
