/*
 * Wraps a Java enum class so managed code can reach its seven constants, each constant's integer
 * value, and its static lookup methods through JNI. Each constant getter, Value, AsArray and the
 * two lookups resolve the Java class through class_ref. Each then looks up its field or method ID
 * the first time it runs and keeps the ID in a static IntPtr, so later calls skip the lookup. Java
 * references that come back are passed to GetObject or GetArray with TransferLocalRef, which wraps
 * them and takes over the local reference. Value also carries the callback plumbing a managed
 * subclass would need for Java to call back into it.
 */
using System;
using Android.Runtime;

namespace Com.Aware.XM
{
    /// <summary>
    /// <para>Supported Image formats. </para>
    /// </summary>
    /// <java-name>
    /// com/aware/xm/Ifmt
    /// </java-name>
    [global::Android.Runtime.RegisterAttribute("com/aware/xm/Ifmt", DoNotGenerateAcw = true)]
    public class Ifmt : global::Java.Lang.Object
    {

        /// <summary>
        /// Field IDs start at IntPtr.Zero, and each is filled on the first read of its matching
        /// property. Only the ID is kept; every read still fetches the constant through JNI and
        /// builds or finds a wrapper.
        /// </summary>
        static IntPtr BMP_jfieldId;

        static IntPtr J2K_jfieldId;

        static IntPtr JPEG_jfieldId;

        static IntPtr PNM_jfieldId;

        static IntPtr RAW_8BIT_jfieldId;

        static IntPtr TIF_jfieldId;

        static IntPtr WSQ_jfieldId;
        /// <summary>
        /// Filled by FindClass on the first class_ref call and passed by ref on every later call so
        /// the stored class handle is reused.
        /// </summary>
        internal new static IntPtr java_class_handle;
        /// <java-name>
        /// BMP
        /// </java-name>
        [global::Android.Runtime.RegisterAttribute("BMP")]
        public static global::Com.Aware.XM.Ifmt Bmp
        {
            get
            {
                // The lookup uses the Java field name plus its type descriptor, so a renamed Java
                // constant or changed type breaks this string pair at run time, not at compile
                // time.
                if (BMP_jfieldId == IntPtr.Zero)
                    BMP_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "BMP", "Lcom/aware/xm/Ifmt;");
                // GetStaticObjectField returns a new local reference. TransferLocalRef lets
                // GetObject wrap it and take ownership, so no DeleteLocalRef is needed here.
                return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Ifmt>(JNIEnv.GetStaticObjectField(class_ref, BMP_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <java-name>
        /// J2K
        /// </java-name>
        [global::Android.Runtime.RegisterAttribute("J2K")]
        public static global::Com.Aware.XM.Ifmt J2k
        {
            get
            {
                if (J2K_jfieldId == IntPtr.Zero)
                    J2K_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "J2K", "Lcom/aware/xm/Ifmt;");
                return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Ifmt>(JNIEnv.GetStaticObjectField(class_ref, J2K_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <java-name>
        /// JPEG
        /// </java-name>
        [global::Android.Runtime.RegisterAttribute("JPEG")]
        public static global::Com.Aware.XM.Ifmt Jpeg
        {
            get
            {
                if (JPEG_jfieldId == IntPtr.Zero)
                    JPEG_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "JPEG", "Lcom/aware/xm/Ifmt;");
                return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Ifmt>(JNIEnv.GetStaticObjectField(class_ref, JPEG_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <java-name>
        /// PNM
        /// </java-name>
        [global::Android.Runtime.RegisterAttribute("PNM")]
        public static global::Com.Aware.XM.Ifmt Pnm
        {
            get
            {
                if (PNM_jfieldId == IntPtr.Zero)
                    PNM_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "PNM", "Lcom/aware/xm/Ifmt;");
                return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Ifmt>(JNIEnv.GetStaticObjectField(class_ref, PNM_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <java-name>
        /// RAW_8BIT
        /// </java-name>
        [global::Android.Runtime.RegisterAttribute("RAW_8BIT")]
        public static global::Com.Aware.XM.Ifmt Raw8bit
        {
            get
            {
                if (RAW_8BIT_jfieldId == IntPtr.Zero)
                    RAW_8BIT_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "RAW_8BIT", "Lcom/aware/xm/Ifmt;");
                return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Ifmt>(JNIEnv.GetStaticObjectField(class_ref, RAW_8BIT_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <java-name>
        /// TIF
        /// </java-name>
        [global::Android.Runtime.RegisterAttribute("TIF")]
        public static global::Com.Aware.XM.Ifmt Tif
        {
            get
            {
                if (TIF_jfieldId == IntPtr.Zero)
                    TIF_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "TIF", "Lcom/aware/xm/Ifmt;");
                return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Ifmt>(JNIEnv.GetStaticObjectField(class_ref, TIF_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <java-name>
        /// WSQ
        /// </java-name>
        [global::Android.Runtime.RegisterAttribute("WSQ")]
        public static global::Com.Aware.XM.Ifmt Wsq
        {
            get
            {
                if (WSQ_jfieldId == IntPtr.Zero)
                    WSQ_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "WSQ", "Lcom/aware/xm/Ifmt;");
                return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Ifmt>(JNIEnv.GetStaticObjectField(class_ref, WSQ_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Every member reads this property rather than java_class_handle directly, so the class is
        /// found lazily on whichever member is used first.
        /// </summary>
        internal static new IntPtr class_ref { get { return JNIEnv.FindClass("com/aware/xm/Ifmt", ref java_class_handle); } }

        /// <summary>
        /// Value compares GetType() against ThresholdType and uses ThresholdClass for its
        /// non-virtual path.
        /// </summary>
        protected override IntPtr ThresholdClass { get { return class_ref; } }

        protected override global::System.Type ThresholdType { get { return typeof(Ifmt); } }

        /// <summary>
        /// Called when an existing Java reference is wrapped, as GetObject does for the constants.
        /// transfer says whether the wrapper takes over that reference or leaves it to the caller.
        /// </summary>
        protected Ifmt(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }


        /// <summary>
        /// Holds the callback delegate so GetGetValueHandler creates it once and hands back the
        /// same instance afterward.
        /// </summary>
        static Delegate cb_getValue;

        /// <summary>
        /// Named as the connector in the Register attribute on Value's getter, which is how the
        /// runtime finds the native callback when Java calls getValue on a managed subclass.
        /// </summary>
        static Delegate GetGetValueHandler()
        {
            if (cb_getValue == null)
                cb_getValue = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>)n_GetValue);
            return cb_getValue;
        }

        /// <summary>
        /// Entry point from Java. It wraps native__this with DoNotTransfer because the reference
        /// belongs to the Java caller, then answers with the managed Value, so a managed override
        /// is what runs.
        /// </summary>
        static int n_GetValue(IntPtr jnienv, IntPtr native__this)
        {
            return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Ifmt>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).Value;
        }

        static IntPtr id_getValue;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/enum[@name='Ifmt']/method[@name='getValue' and count(parameter)=0]"
        public virtual unsafe int Value
        {
            [global::Android.Runtime.RegisterAttribute("getValue", "()I", "GetGetValueHandler")]
            get
            {
                // The cached ID serves only the direct branch below.
                if (id_getValue == IntPtr.Zero)
                    id_getValue = JNIEnv.GetMethodID(class_ref, "getValue", "()I");
                // An exact Ifmt uses a normal virtual call. For a managed subclass, a virtual call
                // would dispatch back through n_GetValue into the override, so base.Value from
                // that override would re-enter itself. The Java getValue is therefore called
                // non-virtually, with its method ID looked up again on each call.
                if (GetType() == ThresholdType)
                    return JNIEnv.CallIntMethod(Handle, id_getValue);
                else
                    return JNIEnv.CallNonvirtualIntMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getValue", "()I"));
            }
        }

        static IntPtr id_asArray;
        [global::Android.Runtime.RegisterAttribute("asArray", "()[Lcom/aware/xm/Ifmt;", "")]
        public static unsafe global::Com.Aware.XM.Ifmt[] AsArray()
        {
            // CallStaticObjectMethod returns a local reference to a Java array. GetArray turns it
            // into a managed Ifmt[] and, with TransferLocalRef, releases that reference, so each
            // call yields a new array.
            if (id_asArray == IntPtr.Zero)
                id_asArray = JNIEnv.GetStaticMethodID(class_ref, "asArray", "()[Lcom/aware/xm/Ifmt;");
            return (global::Com.Aware.XM.Ifmt[])JNIEnv.GetArray(JNIEnv.CallStaticObjectMethod(class_ref, id_asArray), JniHandleOwnership.TransferLocalRef, typeof(global::Com.Aware.XM.Ifmt));
        }

        static IntPtr id_fromString_Ljava_lang_String_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/enum[@name='Ifmt']/method[@name='fromString' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [global::Android.Runtime.RegisterAttribute("fromString", "(Ljava/lang/String;)Lcom/aware/xm/Ifmt;", "")]
        public static unsafe global::Com.Aware.XM.Ifmt FromString(string p0)
        {
            if (id_fromString_Ljava_lang_String_ == IntPtr.Zero)
                id_fromString_Ljava_lang_String_ = JNIEnv.GetStaticMethodID(class_ref, "fromString", "(Ljava/lang/String;)Lcom/aware/xm/Ifmt;");
            // NewString gives a local reference this method owns. The finally block deletes it
            // whether the call returns or throws, so repeated calls do not pile up local
            // references.
            IntPtr native_p0 = JNIEnv.NewString(p0);
            try
            {
                // One stack slot for the single argument, matching the (Ljava/lang/String;)
                // signature. The slot carries the string's reference, not its characters.
                JValue* __args = stackalloc JValue[1];
                __args[0] = new JValue(native_p0);
                var __rm = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Ifmt>(JNIEnv.CallStaticObjectMethod(class_ref, id_fromString_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                return __rm;
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p0);
            }
        }

        static IntPtr id_fromValue_I;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/enum[@name='Ifmt']/method[@name='fromValue' and count(parameter)=1 and parameter[1][@type='int']]"
        [global::Android.Runtime.RegisterAttribute("fromValue", "(I)Lcom/aware/xm/Ifmt;", "")]
        public static unsafe global::Com.Aware.XM.Ifmt FromValue(int p0)
        {
            if (id_fromValue_I == IntPtr.Zero)
                id_fromValue_I = JNIEnv.GetStaticMethodID(class_ref, "fromValue", "(I)Lcom/aware/xm/Ifmt;");
            // The int is passed unchanged with no range check here, so the result for an unknown
            // value is whatever the Java fromValue returns or throws.
            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(p0);
            var __rm = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Ifmt>(JNIEnv.CallStaticObjectMethod(class_ref, id_fromValue_I, __args), JniHandleOwnership.TransferLocalRef);
            return __rm;
        }
    }
}
