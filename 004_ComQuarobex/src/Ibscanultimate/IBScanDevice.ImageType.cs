/*
 * Binds the Java ImageType enum, which has six constants: flat captures of one, two, three or four
 * fingers, a rolled single finger, and TYPE_NONE. It also offers conversion from and to an int
 * code. Each constant getter caches its static field ID on first use, reads the field through
 * class_ref, and wraps the returned local reference. FromCode calls the static Java fromCode, and
 * ToCode calls toCode on the constant's Handle.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Quarobex.Ibscanultimate
{
    public partial class IBScanDevice
    {
        [Register("com/quarobex/ibscanultimate/IBScanDevice$ImageType", DoNotGenerateAcw = true)]
        public sealed partial class ImageType : Java.Lang.Enum
        {
#pragma warning disable 1591
            /// <summary>
            /// Field ID for FLAT_FOUR_FINGERS; zero until the getter below first runs.
            /// </summary>
            static IntPtr FLAT_FOUR_FINGERS_jfieldId;
            [Register("FLAT_FOUR_FINGERS")]
            public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType FlatFourFingers
            {
                get
                {
                    // The descriptor is the enum type itself, so lookup succeeds only for a static
                    // field of type ImageType with exactly this name.
                    if (FLAT_FOUR_FINGERS_jfieldId == IntPtr.Zero)
                        FLAT_FOUR_FINGERS_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "FLAT_FOUR_FINGERS", "Lcom/quarobex/ibscanultimate/IBScanDevice$ImageType;");
                    // The local reference returned here becomes the wrapper's through
                    // TransferLocalRef.
                    IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, FLAT_FOUR_FINGERS_jfieldId);
                    return Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType>(__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr FLAT_SINGLE_FINGER_jfieldId;
            [Register("FLAT_SINGLE_FINGER")]
            public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType FlatSingleFinger
            {
                get
                {
                    // Cached independently of the other constants, so first access to
                    // FlatSingleFinger performs only this one lookup.
                    if (FLAT_SINGLE_FINGER_jfieldId == IntPtr.Zero)
                        FLAT_SINGLE_FINGER_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "FLAT_SINGLE_FINGER", "Lcom/quarobex/ibscanultimate/IBScanDevice$ImageType;");
                    IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, FLAT_SINGLE_FINGER_jfieldId);
                    return Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType>(__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr FLAT_THREE_FINGERS_jfieldId;
            [Register("FLAT_THREE_FINGERS")]
            public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType FlatThreeFingers
            {
                get
                {
                    if (FLAT_THREE_FINGERS_jfieldId == IntPtr.Zero)
                        FLAT_THREE_FINGERS_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "FLAT_THREE_FINGERS", "Lcom/quarobex/ibscanultimate/IBScanDevice$ImageType;");
                    IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, FLAT_THREE_FINGERS_jfieldId);
                    return Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType>(__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr FLAT_TWO_FINGERS_jfieldId;
            [Register("FLAT_TWO_FINGERS")]
            public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType FlatTwoFingers
            {
                get
                {
                    if (FLAT_TWO_FINGERS_jfieldId == IntPtr.Zero)
                        FLAT_TWO_FINGERS_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "FLAT_TWO_FINGERS", "Lcom/quarobex/ibscanultimate/IBScanDevice$ImageType;");
                    IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, FLAT_TWO_FINGERS_jfieldId);
                    return Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType>(__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr ROLL_SINGLE_FINGER_jfieldId;
            [Register("ROLL_SINGLE_FINGER")]
            public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType RollSingleFinger
            {
                get
                {
                    // ROLL_SINGLE_FINGER is read the same way as the flat constants, with its own
                    // cached ID.
                    if (ROLL_SINGLE_FINGER_jfieldId == IntPtr.Zero)
                        ROLL_SINGLE_FINGER_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "ROLL_SINGLE_FINGER", "Lcom/quarobex/ibscanultimate/IBScanDevice$ImageType;");
                    IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, ROLL_SINGLE_FINGER_jfieldId);
                    return Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType>(__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr TYPE_NONE_jfieldId;
            [Register("TYPE_NONE")]
            public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType TypeNone
            {
                get
                {
                    // TYPE_NONE is an ordinary enum constant read like the rest; the getter does
                    // not map it to a managed null.
                    if (TYPE_NONE_jfieldId == IntPtr.Zero)
                        TYPE_NONE_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "TYPE_NONE", "Lcom/quarobex/ibscanultimate/IBScanDevice$ImageType;");
                    IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, TYPE_NONE_jfieldId);
                    return Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType>(__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// The runtime uses this to wrap Java constants; it is internal so managed code never
            /// builds new ImageType values.
            /// </summary>
            internal ImageType(IntPtr javaReference, JniHandleOwnership transfer)
                : base(javaReference, transfer)
            {
            }

            static IntPtr id_fromCode_I;
            [Register("fromCode", "(I)Lcom/quarobex/ibscanultimate/IBScanDevice$ImageType;", "")]
            protected static unsafe global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType FromCode(int code)
            {
                if (id_fromCode_I == IntPtr.Zero)
                    id_fromCode_I = JNIEnv.GetStaticMethodID(class_ref, "fromCode", "(I)Lcom/quarobex/ibscanultimate/IBScanDevice$ImageType;");
                // The int code is the only argument. Java chooses the matching constant, and the
                // returned local reference is handed to the wrapper.
                JValue* __args = stackalloc JValue[1];
                __args[0] = new JValue(code);
                return Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType>(JNIEnv.CallStaticObjectMethod(class_ref, id_fromCode_I, __args), JniHandleOwnership.TransferLocalRef);
            }

            static IntPtr id_valueOf_Ljava_lang_String_;
            static IntPtr id_values;

            internal static IntPtr java_class_handle;
            internal static IntPtr class_ref
            {
                // The first access resolves the Java class and stores it in java_class_handle,
                // which later calls reuse.
                get { return JNIEnv.FindClass("com/quarobex/ibscanultimate/IBScanDevice$ImageType", ref java_class_handle); }
            }

            /// <summary>
            /// Reports the Java class this binding maps, for the base class's dispatch and
            /// wrapping.
            /// </summary>
            protected override IntPtr ThresholdClass
            {
                get { return class_ref; }
            }

            /// <summary>
            /// Used together with ThresholdClass to tell an exact ImageType from a managed
            /// subclass.
            /// </summary>
            protected override global::System.Type ThresholdType
            {
                get { return typeof(ImageType); }
            }

            static IntPtr id_toCode;
            [Register("toCode", "()I", "")]
            protected int ToCode()
            {
                if (id_toCode == IntPtr.Zero)
                    id_toCode = JNIEnv.GetMethodID(class_ref, "toCode", "()I");
                // Calls the instance toCode with the cached ID and returns the int Java associates
                // with this constant.
                return JNIEnv.CallIntMethod(Handle, id_toCode);
            }

            static IntPtr id_toDescription;
#pragma warning restore 1591
        }
    }
}
