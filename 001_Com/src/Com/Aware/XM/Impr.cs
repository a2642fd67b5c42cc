/*
 * Exposes a Java enum class to managed code through JNI: six constants, each constant's integer
 * value, and the static asArray, fromString and fromValue calls. class_ref finds the Java class
 * once and keeps its handle in java_class_handle. Each member caches its own field or method ID on
 * first use, so the JNI lookup runs once per member rather than once per call. Java results are
 * wrapped by GetObject or GetArray with TransferLocalRef, which then own the local reference. The
 * cb_getValue, GetGetValueHandler and n_GetValue trio lets Java call into a managed override of
 * Value.
 */
using System;
using Android.Runtime;

namespace Com.Aware.XM
{

    /// <summary>
    /// <para>Supported Scanner Impressions. </para>
    /// </summary>
    /// <java-name>
    /// com/aware/xm/Impr
    /// </java-name>
    [global::Android.Runtime.RegisterAttribute("com/aware/xm/Impr", DoNotGenerateAcw = true)]
    public class Impr : global::Java.Lang.Object
    {

        /// <summary>
        /// One cached field ID per constant, each IntPtr.Zero until that constant's property is
        /// first read.
        /// </summary>
        static IntPtr LIVE_SCAN_CONTACTLESS_jfieldId;

        static IntPtr LIVE_SCAN_PLAIN_jfieldId;

        static IntPtr LIVE_SCAN_ROLLED_jfieldId;

        static IntPtr NONLIVE_SCAN_PLAIN_jfieldId;

        static IntPtr NONLIVE_SCAN_ROLLED_jfieldId;

        static IntPtr SWIPE_jfieldId;
        /// <summary>
        /// The class handle that FindClass fills on first use and reuses on every later class_ref
        /// call.
        /// </summary>
        internal new static IntPtr java_class_handle;
        /// <java-name>
        /// LIVE_SCAN_CONTACTLESS
        /// </java-name>
        [global::Android.Runtime.RegisterAttribute("LIVE_SCAN_CONTACTLESS")]
        public static global::Com.Aware.XM.Impr LiveScanContactless
        {
            get
            {
                // The field name and the descriptor Lcom/aware/xm/Impr; must both match the Java
                // side exactly, or the lookup fails when the property is first read.
                if (LIVE_SCAN_CONTACTLESS_jfieldId == IntPtr.Zero)
                    LIVE_SCAN_CONTACTLESS_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "LIVE_SCAN_CONTACTLESS", "Lcom/aware/xm/Impr;");
                // The local reference from GetStaticObjectField is handed over with
                // TransferLocalRef, so GetObject releases it and the caller only holds the
                // wrapper.
                return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Impr>(JNIEnv.GetStaticObjectField(class_ref, LIVE_SCAN_CONTACTLESS_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <java-name>
        /// LIVE_SCAN_PLAIN
        /// </java-name>
        [global::Android.Runtime.RegisterAttribute("LIVE_SCAN_PLAIN")]
        public static global::Com.Aware.XM.Impr LiveScanPlain
        {
            get
            {
                if (LIVE_SCAN_PLAIN_jfieldId == IntPtr.Zero)
                    LIVE_SCAN_PLAIN_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "LIVE_SCAN_PLAIN", "Lcom/aware/xm/Impr;");
                return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Impr>(JNIEnv.GetStaticObjectField(class_ref, LIVE_SCAN_PLAIN_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <java-name>
        /// LIVE_SCAN_ROLLED
        /// </java-name>
        [global::Android.Runtime.RegisterAttribute("LIVE_SCAN_ROLLED")]
        public static global::Com.Aware.XM.Impr LiveScanRolled
        {
            get
            {
                if (LIVE_SCAN_ROLLED_jfieldId == IntPtr.Zero)
                    LIVE_SCAN_ROLLED_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "LIVE_SCAN_ROLLED", "Lcom/aware/xm/Impr;");
                return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Impr>(JNIEnv.GetStaticObjectField(class_ref, LIVE_SCAN_ROLLED_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <java-name>
        /// NONLIVE_SCAN_PLAIN
        /// </java-name>
        [global::Android.Runtime.RegisterAttribute("NONLIVE_SCAN_PLAIN")]
        public static global::Com.Aware.XM.Impr NonliveScanPlain
        {
            get
            {
                if (NONLIVE_SCAN_PLAIN_jfieldId == IntPtr.Zero)
                    NONLIVE_SCAN_PLAIN_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "NONLIVE_SCAN_PLAIN", "Lcom/aware/xm/Impr;");
                return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Impr>(JNIEnv.GetStaticObjectField(class_ref, NONLIVE_SCAN_PLAIN_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <java-name>
        /// NONLIVE_SCAN_ROLLED
        /// </java-name>
        [global::Android.Runtime.RegisterAttribute("NONLIVE_SCAN_ROLLED")]
        public static global::Com.Aware.XM.Impr NonliveScanRolled
        {
            get
            {
                if (NONLIVE_SCAN_ROLLED_jfieldId == IntPtr.Zero)
                    NONLIVE_SCAN_ROLLED_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "NONLIVE_SCAN_ROLLED", "Lcom/aware/xm/Impr;");
                return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Impr>(JNIEnv.GetStaticObjectField(class_ref, NONLIVE_SCAN_ROLLED_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <java-name>
        /// SWIPE
        /// </java-name>
        [global::Android.Runtime.RegisterAttribute("SWIPE")]
        public static global::Com.Aware.XM.Impr Swipe
        {
            get
            {
                if (SWIPE_jfieldId == IntPtr.Zero)
                    SWIPE_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "SWIPE", "Lcom/aware/xm/Impr;");
                return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Impr>(JNIEnv.GetStaticObjectField(class_ref, SWIPE_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Reading this property is what triggers the class lookup, so the class is resolved on
        /// whichever member is used first.
        /// </summary>
        internal static new IntPtr class_ref { get { return JNIEnv.FindClass("com/aware/xm/Impr", ref java_class_handle); } }

        /// <summary>
        /// Value compares GetType() against ThresholdType and calls through ThresholdClass when the
        /// object is a subclass.
        /// </summary>
        protected override IntPtr ThresholdClass { get { return class_ref; } }

        protected override global::System.Type ThresholdType { get { return typeof(Impr); } }

        /// <summary>
        /// Used by GetObject to wrap an existing Java reference. DoNotTransfer leaves the reference
        /// with its owner, while TransferLocalRef makes the wrapper responsible for it.
        /// </summary>
        protected Impr(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>
        /// The callback delegate, built on the first GetGetValueHandler call and reused afterward.
        /// </summary>
        static Delegate cb_getValue;

        /// <summary>
        /// The Register attribute on Value's getter names this method as the connector the runtime
        /// calls to get the native handler for getValue.
        /// </summary>
        static Delegate GetGetValueHandler()
        {
            if (cb_getValue == null)
                cb_getValue = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>)n_GetValue);
            return cb_getValue;
        }

        /// <summary>
        /// Runs when Java calls getValue on a managed subclass. It wraps the Java caller's
        /// reference without taking ownership and returns the managed Value, which is where an
        /// override answers.
        /// </summary>
        static int n_GetValue(IntPtr jnienv, IntPtr native__this)
        {
            return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Impr>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).Value;
        }

        static IntPtr id_getValue;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/enum[@name='Impr']/method[@name='getValue' and count(parameter)=0]"
        public virtual unsafe int Value
        {
            [global::Android.Runtime.RegisterAttribute("getValue", "()I", "GetGetValueHandler")]
            get
            {
                // Only the exact-type branch uses this cached ID.
                if (id_getValue == IntPtr.Zero)
                    id_getValue = JNIEnv.GetMethodID(class_ref, "getValue", "()I");
                // With an exact Impr, the virtual call runs the Java getValue directly. A subclass
                // takes the non-virtual path so that base.Value inside an override reaches the
                // Java implementation instead of looping back through n_GetValue. That path looks
                // up the method ID on each call.
                if (GetType() == ThresholdType)
                    return JNIEnv.CallIntMethod(Handle, id_getValue);
                else
                    return JNIEnv.CallNonvirtualIntMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getValue", "()I"));
            }
        }

        static IntPtr id_asArray;
        [global::Android.Runtime.RegisterAttribute("asArray", "()[Lcom/aware/xm/Impr;", "")]
        public static unsafe global::Com.Aware.XM.Impr[] AsArray()
        {
            if (id_asArray == IntPtr.Zero)
                id_asArray = JNIEnv.GetStaticMethodID(class_ref, "asArray", "()[Lcom/aware/xm/Impr;");
            // GetArray turns the returned Java array into a managed Impr[] and releases its local
            // reference, so every call produces a new array.
            return (global::Com.Aware.XM.Impr[])JNIEnv.GetArray(JNIEnv.CallStaticObjectMethod(class_ref, id_asArray), JniHandleOwnership.TransferLocalRef, typeof(global::Com.Aware.XM.Impr));
        }

        static IntPtr id_fromString_Ljava_lang_String_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/enum[@name='Impr']/method[@name='fromString' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [global::Android.Runtime.RegisterAttribute("fromString", "(Ljava/lang/String;)Lcom/aware/xm/Impr;", "")]
        public static unsafe global::Com.Aware.XM.Impr FromString(string p0)
        {
            if (id_fromString_Ljava_lang_String_ == IntPtr.Zero)
                id_fromString_Ljava_lang_String_ = JNIEnv.GetStaticMethodID(class_ref, "fromString", "(Ljava/lang/String;)Lcom/aware/xm/Impr;");
            // The Java string made here is a local reference owned by this method, and the finally
            // block deletes it even if the call throws.
            IntPtr native_p0 = JNIEnv.NewString(p0);
            try
            {
                // A single-element argument block matching the one-parameter fromString signature.
                JValue* __args = stackalloc JValue[1];
                __args[0] = new JValue(native_p0);
                var __rm = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Impr>(JNIEnv.CallStaticObjectMethod(class_ref, id_fromString_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                return __rm;
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p0);
            }
        }

        static IntPtr id_fromValue_I;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/enum[@name='Impr']/method[@name='fromValue' and count(parameter)=1 and parameter[1][@type='int']]"
        [global::Android.Runtime.RegisterAttribute("fromValue", "(I)Lcom/aware/xm/Impr;", "")]
        public static unsafe global::Com.Aware.XM.Impr FromValue(int p0)
        {
            if (id_fromValue_I == IntPtr.Zero)
                id_fromValue_I = JNIEnv.GetStaticMethodID(class_ref, "fromValue", "(I)Lcom/aware/xm/Impr;");
            // p0 is forwarded unchanged. Any mapping or rejection of unknown values happens in the
            // Java fromValue.
            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(p0);
            var __rm = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Impr>(JNIEnv.CallStaticObjectMethod(class_ref, id_fromValue_I, __args), JniHandleOwnership.TransferLocalRef);
            return __rm;
        }
    }
}
