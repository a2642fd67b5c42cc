/*
 * Binds the Java ImageResolution enum, which has two constants, RESOLUTION_1000 and
 * RESOLUTION_500, together with name lookup, the values array and int-code conversion. Every
 * member follows the same lazy pattern: class_ref supplies the Java class, and each getter or
 * method stores its JNI ID in a static field the first time it runs. Java results come back as
 * local references that the wrapping calls take ownership of.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Quarobex.Ibscanultimate
{
    public partial class IBScanDevice
    {
        [Register("com/quarobex/ibscanultimate/IBScanDevice$ImageResolution", DoNotGenerateAcw = true)]
        public sealed partial class ImageResolution : Java.Lang.Enum
        {
#pragma warning disable 1591
            /// <summary>
            /// Zero until the Resolution1000 getter resolves it on first access.
            /// </summary>
            static IntPtr RESOLUTION_1000_jfieldId;
            [Register("RESOLUTION_1000")]
            public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageResolution Resolution1000
            {
                get
                {
                    // The field name and type descriptor must match the Java enum exactly. A
                    // mismatch shows up as a failure the first time the getter runs, not when the
                    // class loads.
                    if (RESOLUTION_1000_jfieldId == IntPtr.Zero)
                        RESOLUTION_1000_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "RESOLUTION_1000", "Lcom/quarobex/ibscanultimate/IBScanDevice$ImageResolution;");
                    // The local reference read here passes to the wrapper through TransferLocalRef
                    // on the next line.
                    IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, RESOLUTION_1000_jfieldId);
                    return Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageResolution>(__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr RESOLUTION_500_jfieldId;
            [Register("RESOLUTION_500")]
            public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageResolution Resolution500
            {
                get
                {
                    // RESOLUTION_500 has its own ID field, so reading one constant never resolves
                    // the other.
                    if (RESOLUTION_500_jfieldId == IntPtr.Zero)
                        RESOLUTION_500_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "RESOLUTION_500", "Lcom/quarobex/ibscanultimate/IBScanDevice$ImageResolution;");
                    IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, RESOLUTION_500_jfieldId);
                    return Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageResolution>(__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Wraps an existing Java constant for the binding runtime. It is internal, so managed
            /// code cannot create further resolution values.
            /// </summary>
            internal ImageResolution(IntPtr javaReference, JniHandleOwnership transfer)
                : base(javaReference, transfer)
            {
            }

            static IntPtr id_fromCode_I;
            [Register("fromCode", "(I)Lcom/quarobex/ibscanultimate/IBScanDevice$ImageResolution;", "")]
            protected static unsafe global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageResolution FromCode(int code)
            {
                if (id_fromCode_I == IntPtr.Zero)
                    id_fromCode_I = JNIEnv.GetStaticMethodID(class_ref, "fromCode", "(I)Lcom/quarobex/ibscanultimate/IBScanDevice$ImageResolution;");
                // The code travels as the one JValue argument of the static Java fromCode(int),
                // which decides which constant it maps to.
                JValue* __args = stackalloc JValue[1];
                __args[0] = new JValue(code);
                return Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageResolution>(JNIEnv.CallStaticObjectMethod(class_ref, id_fromCode_I, __args), JniHandleOwnership.TransferLocalRef);
            }

            static IntPtr id_valueOf_Ljava_lang_String_;
            [Register("valueOf", "(Ljava/lang/String;)Lcom/quarobex/ibscanultimate/IBScanDevice$ImageResolution;", "")]
            public static unsafe global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageResolution ValueOf(string name)
            {
                if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
                    id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID(class_ref, "valueOf", "(Ljava/lang/String;)Lcom/quarobex/ibscanultimate/IBScanDevice$ImageResolution;");
                // The Java string made from name is a local reference owned here. The finally
                // block releases it whether valueOf returns or throws.
                IntPtr native_name = JNIEnv.NewString(name);
                try
                {
                    JValue* __args = stackalloc JValue[1];
                    __args[0] = new JValue(native_name);
                    return Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageResolution>(JNIEnv.CallStaticObjectMethod(class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_name);
                }
            }

            static IntPtr id_values;
            [Register("values", "()[Lcom/quarobex/ibscanultimate/IBScanDevice$ImageResolution;", "")]
            public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageResolution[] Values()
            {
                if (id_values == IntPtr.Zero)
                    id_values = JNIEnv.GetStaticMethodID(class_ref, "values", "()[Lcom/quarobex/ibscanultimate/IBScanDevice$ImageResolution;");
                // Converts the Java array returned by values() into a managed ImageResolution
                // array of the same length.
                return (global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageResolution[])JNIEnv.GetArray(JNIEnv.CallStaticObjectMethod(class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof(global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageResolution));
            }

            internal static IntPtr java_class_handle;
            internal static IntPtr class_ref
            {
                // FindClass fills java_class_handle on first use and then returns it.
                get { return JNIEnv.FindClass("com/quarobex/ibscanultimate/IBScanDevice$ImageResolution", ref java_class_handle); }
            }

            protected override IntPtr ThresholdClass
            {
                get { return class_ref; }
            }

            /// <summary>
            /// Lets the base class detect a managed subclass, for which calls would go
            /// non-virtually to ThresholdClass.
            /// </summary>
            protected override global::System.Type ThresholdType
            {
                get { return typeof(ImageResolution); }
            }

            static IntPtr id_toCode;
            [Register("toCode", "()I", "")]
            protected int ToCode()
            {
                if (id_toCode == IntPtr.Zero)
                    id_toCode = JNIEnv.GetMethodID(class_ref, "toCode", "()I");
                // Returns the int code Java holds for this constant, called on the instance Handle
                // with the cached method ID.
                return JNIEnv.CallIntMethod(Handle, id_toCode);
            }
#pragma warning restore 1591
        }
    }
}
