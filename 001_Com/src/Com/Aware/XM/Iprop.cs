/*
 * Exposes a Java class to C# through JNI. Static properties each return one of that class's static
 * fields, whose type is the class itself. Static methods return an instance for a given int or
 * string, or an array of instances, and the Value property reads an int from an instance. Every
 * JNI field and method ID is resolved on first use and kept in a static IntPtr, and all lookups go
 * through class_ref, which resolves the Java class once. Returned Java references are handed to
 * managed wrappers with TransferLocalRef, so callers never release them.
 */
using System;
using Java.Interop;
using Android.Runtime;
using Java.Lang;

namespace Com.Aware.XM {
    [global::Android.Runtime.Register ("com/aware/xm/Iprop", DoNotGenerateAcw=true)]
    public class Iprop : global::Java.Lang.Object {
        /// <summary>
        /// Cached JNI field ID for the Java static field AWARE_QUALITY_SCORE. IntPtr.Zero means it
        /// has not been resolved yet. Once set, it is reused for every later read, so the name
        /// lookup runs only on the first access.
        /// </summary>
        static IntPtr AWARE_QUALITY_SCORE_jfieldId;
        [global::Android.Runtime.Register ("AWARE_QUALITY_SCORE")]
        public static global::Com.Aware.XM.Iprop AwareQualityScore {
            get {
                // The field is resolved lazily rather than in a static constructor. A misspelled
                // name or descriptor therefore fails on the first read of this property, not when
                // the type is loaded.
                if (AWARE_QUALITY_SCORE_jfieldId == IntPtr.Zero)
                    AWARE_QUALITY_SCORE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "AWARE_QUALITY_SCORE", "Lcom/aware/xm/Iprop;");
                // GetStaticObjectField returns a JNI local reference. TransferLocalRef hands that
                // reference to the managed wrapper that GetObject returns, so nothing here deletes
                // it. Each read makes a fresh JNI call; only the field ID is cached, not the
                // returned object.
                return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Iprop> (JNIEnv.GetStaticObjectField  (class_ref, AWARE_QUALITY_SCORE_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Same lazy pattern as above. Each property has its own ID field, so adding or renaming a
        /// property means changing the ID field, the Java name string and the Register name
        /// together.
        /// </summary>
        static IntPtr BITS_PER_PIXEL_jfieldId;
        /// <summary>
        /// The Register name must be the exact Java field name. The C# property name (BitsPerPixel
        /// here) is free to differ and plays no part in the JNI lookup.
        /// </summary>
        [global::Android.Runtime.Register ("BITS_PER_PIXEL")]
        public static global::Com.Aware.XM.Iprop BitsPerPixel {
            get {
                if (BITS_PER_PIXEL_jfieldId == IntPtr.Zero)
                    BITS_PER_PIXEL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BITS_PER_PIXEL", "Lcom/aware/xm/Iprop;");
                return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Iprop> (JNIEnv.GetStaticObjectField  (class_ref, BITS_PER_PIXEL_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        static IntPtr CAPTURE_EQUIP_COMPLIANCE_jfieldId;
        [global::Android.Runtime.Register ("CAPTURE_EQUIP_COMPLIANCE")]
        public static global::Com.Aware.XM.Iprop CaptureEquipCompliance {
            get {
                if (CAPTURE_EQUIP_COMPLIANCE_jfieldId == IntPtr.Zero)
                    CAPTURE_EQUIP_COMPLIANCE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CAPTURE_EQUIP_COMPLIANCE", "Lcom/aware/xm/Iprop;");
                return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Iprop> (JNIEnv.GetStaticObjectField  (class_ref, CAPTURE_EQUIP_COMPLIANCE_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        static IntPtr CAPTURE_EQUIP_ID_jfieldId;
        [global::Android.Runtime.Register ("CAPTURE_EQUIP_ID")]
        public static global::Com.Aware.XM.Iprop CaptureEquipId {
            get {
                if (CAPTURE_EQUIP_ID_jfieldId == IntPtr.Zero)
                    CAPTURE_EQUIP_ID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CAPTURE_EQUIP_ID", "Lcom/aware/xm/Iprop;");
                return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Iprop> (JNIEnv.GetStaticObjectField  (class_ref, CAPTURE_EQUIP_ID_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        static IntPtr CBEFF_PRODUCT_OWNER_jfieldId;
        [global::Android.Runtime.Register ("CBEFF_PRODUCT_OWNER")]
        public static global::Com.Aware.XM.Iprop CbeffProductOwner {
            get {
                if (CBEFF_PRODUCT_OWNER_jfieldId == IntPtr.Zero)
                    CBEFF_PRODUCT_OWNER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CBEFF_PRODUCT_OWNER", "Lcom/aware/xm/Iprop;");
                return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Iprop> (JNIEnv.GetStaticObjectField  (class_ref, CBEFF_PRODUCT_OWNER_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        static IntPtr CBEFF_PRODUCT_TYPE_jfieldId;
        [global::Android.Runtime.Register ("CBEFF_PRODUCT_TYPE")]
        public static global::Com.Aware.XM.Iprop CbeffProductType {
            get {
                if (CBEFF_PRODUCT_TYPE_jfieldId == IntPtr.Zero)
                    CBEFF_PRODUCT_TYPE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CBEFF_PRODUCT_TYPE", "Lcom/aware/xm/Iprop;");
                return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Iprop> (JNIEnv.GetStaticObjectField  (class_ref, CBEFF_PRODUCT_TYPE_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        static IntPtr FINGER_POSITION_jfieldId;
        [global::Android.Runtime.Register ("FINGER_POSITION")]
        public static global::Com.Aware.XM.Iprop FingerPosition {
            get {
                if (FINGER_POSITION_jfieldId == IntPtr.Zero)
                    FINGER_POSITION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FINGER_POSITION", "Lcom/aware/xm/Iprop;");
                return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Iprop> (JNIEnv.GetStaticObjectField  (class_ref, FINGER_POSITION_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        static IntPtr FORMATTED_IMAGE_HEIGHT_jfieldId;
        [global::Android.Runtime.Register ("FORMATTED_IMAGE_HEIGHT")]
        public static global::Com.Aware.XM.Iprop FormattedImageHeight {
            get {
                if (FORMATTED_IMAGE_HEIGHT_jfieldId == IntPtr.Zero)
                    FORMATTED_IMAGE_HEIGHT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FORMATTED_IMAGE_HEIGHT", "Lcom/aware/xm/Iprop;");
                return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Iprop> (JNIEnv.GetStaticObjectField  (class_ref, FORMATTED_IMAGE_HEIGHT_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        static IntPtr FORMATTED_IMAGE_WIDTH_jfieldId;
        [global::Android.Runtime.Register ("FORMATTED_IMAGE_WIDTH")]
        public static global::Com.Aware.XM.Iprop FormattedImageWidth {
            get {
                if (FORMATTED_IMAGE_WIDTH_jfieldId == IntPtr.Zero)
                    FORMATTED_IMAGE_WIDTH_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FORMATTED_IMAGE_WIDTH", "Lcom/aware/xm/Iprop;");
                return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Iprop> (JNIEnv.GetStaticObjectField  (class_ref, FORMATTED_IMAGE_WIDTH_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// ImageHeight and ImageWidth read different Java fields from FormattedImageHeight and
        /// FormattedImageWidth. Each pair resolves and caches its IDs independently.
        /// </summary>
        static IntPtr IMAGE_HEIGHT_jfieldId;
        [global::Android.Runtime.Register ("IMAGE_HEIGHT")]
        public static global::Com.Aware.XM.Iprop ImageHeight {
            get {
                if (IMAGE_HEIGHT_jfieldId == IntPtr.Zero)
                    IMAGE_HEIGHT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "IMAGE_HEIGHT", "Lcom/aware/xm/Iprop;");
                return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Iprop> (JNIEnv.GetStaticObjectField  (class_ref, IMAGE_HEIGHT_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        static IntPtr IMAGE_WIDTH_jfieldId;
        [global::Android.Runtime.Register ("IMAGE_WIDTH")]
        public static global::Com.Aware.XM.Iprop ImageWidth {
            get {
                if (IMAGE_WIDTH_jfieldId == IntPtr.Zero)
                    IMAGE_WIDTH_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "IMAGE_WIDTH", "Lcom/aware/xm/Iprop;");
                return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Iprop> (JNIEnv.GetStaticObjectField  (class_ref, IMAGE_WIDTH_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        static IntPtr IMPRESSION_TYPE_jfieldId;
        [global::Android.Runtime.Register ("IMPRESSION_TYPE")]
        public static global::Com.Aware.XM.Iprop ImpressionType {
            get {
                if (IMPRESSION_TYPE_jfieldId == IntPtr.Zero)
                    IMPRESSION_TYPE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "IMPRESSION_TYPE", "Lcom/aware/xm/Iprop;");
                return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Iprop> (JNIEnv.GetStaticObjectField  (class_ref, IMPRESSION_TYPE_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        static IntPtr INPUT_IMAGE_FORMAT_jfieldId;
        [global::Android.Runtime.Register ("INPUT_IMAGE_FORMAT")]
        public static global::Com.Aware.XM.Iprop InputImageFormat {
            get {
                if (INPUT_IMAGE_FORMAT_jfieldId == IntPtr.Zero)
                    INPUT_IMAGE_FORMAT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "INPUT_IMAGE_FORMAT", "Lcom/aware/xm/Iprop;");
                return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Iprop> (JNIEnv.GetStaticObjectField  (class_ref, INPUT_IMAGE_FORMAT_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        static IntPtr MAX_MINUTIA_COUNT_jfieldId;
        [global::Android.Runtime.Register ("MAX_MINUTIA_COUNT")]
        public static global::Com.Aware.XM.Iprop MaxMinutiaCount {
            get {
                if (MAX_MINUTIA_COUNT_jfieldId == IntPtr.Zero)
                    MAX_MINUTIA_COUNT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MAX_MINUTIA_COUNT", "Lcom/aware/xm/Iprop;");
                return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Iprop> (JNIEnv.GetStaticObjectField  (class_ref, MAX_MINUTIA_COUNT_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        static IntPtr NFIQ_QUALITY_SCORE_jfieldId;
        [global::Android.Runtime.Register ("NFIQ_QUALITY_SCORE")]
        public static global::Com.Aware.XM.Iprop NfiqQualityScore {
            get {
                if (NFIQ_QUALITY_SCORE_jfieldId == IntPtr.Zero)
                    NFIQ_QUALITY_SCORE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NFIQ_QUALITY_SCORE", "Lcom/aware/xm/Iprop;");
                return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Iprop> (JNIEnv.GetStaticObjectField  (class_ref, NFIQ_QUALITY_SCORE_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        static IntPtr NUMBER_OF_MINUTIA_jfieldId;
        [global::Android.Runtime.Register ("NUMBER_OF_MINUTIA")]
        public static global::Com.Aware.XM.Iprop NumberOfMinutia {
            get {
                if (NUMBER_OF_MINUTIA_jfieldId == IntPtr.Zero)
                    NUMBER_OF_MINUTIA_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NUMBER_OF_MINUTIA", "Lcom/aware/xm/Iprop;");
                return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Iprop> (JNIEnv.GetStaticObjectField  (class_ref, NUMBER_OF_MINUTIA_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        static IntPtr NUM_CORE_DELTA_jfieldId;
        [global::Android.Runtime.Register ("NUM_CORE_DELTA")]
        public static global::Com.Aware.XM.Iprop NumCoreDelta {
            get {
                if (NUM_CORE_DELTA_jfieldId == IntPtr.Zero)
                    NUM_CORE_DELTA_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NUM_CORE_DELTA", "Lcom/aware/xm/Iprop;");
                return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Iprop> (JNIEnv.GetStaticObjectField  (class_ref, NUM_CORE_DELTA_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// OffsetX and OffsetY follow the same lookup and ownership rules as the properties above.
        /// Only the Java field name string tells them apart.
        /// </summary>
        static IntPtr OFFSET_X_jfieldId;
        [global::Android.Runtime.Register ("OFFSET_X")]
        public static global::Com.Aware.XM.Iprop OffsetX {
            get {
                if (OFFSET_X_jfieldId == IntPtr.Zero)
                    OFFSET_X_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "OFFSET_X", "Lcom/aware/xm/Iprop;");
                return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Iprop> (JNIEnv.GetStaticObjectField  (class_ref, OFFSET_X_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        static IntPtr OFFSET_Y_jfieldId;
        [global::Android.Runtime.Register ("OFFSET_Y")]
        public static global::Com.Aware.XM.Iprop OffsetY {
            get {
                if (OFFSET_Y_jfieldId == IntPtr.Zero)
                    OFFSET_Y_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "OFFSET_Y", "Lcom/aware/xm/Iprop;");
                return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Iprop> (JNIEnv.GetStaticObjectField  (class_ref, OFFSET_Y_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        static IntPtr SLANT_ANGLE_jfieldId;
        [global::Android.Runtime.Register ("SLANT_ANGLE")]
        public static global::Com.Aware.XM.Iprop SlantAngle {
            get {
                if (SLANT_ANGLE_jfieldId == IntPtr.Zero)
                    SLANT_ANGLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SLANT_ANGLE", "Lcom/aware/xm/Iprop;");
                return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Iprop> (JNIEnv.GetStaticObjectField  (class_ref, SLANT_ANGLE_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        static IntPtr TEMPLATE_TYPE_jfieldId;
        [global::Android.Runtime.Register ("TEMPLATE_TYPE")]
        public static global::Com.Aware.XM.Iprop TemplateType {
            get {
                if (TEMPLATE_TYPE_jfieldId == IntPtr.Zero)
                    TEMPLATE_TYPE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TEMPLATE_TYPE", "Lcom/aware/xm/Iprop;");
                return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Iprop> (JNIEnv.GetStaticObjectField  (class_ref, TEMPLATE_TYPE_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        static IntPtr UNITS_jfieldId;
        [global::Android.Runtime.Register ("UNITS")]
        public static global::Com.Aware.XM.Iprop Units {
            get {
                if (UNITS_jfieldId == IntPtr.Zero)
                    UNITS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UNITS", "Lcom/aware/xm/Iprop;");
                return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Iprop> (JNIEnv.GetStaticObjectField  (class_ref, UNITS_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        static IntPtr WRITE_CORE_DELTA_jfieldId;
        [global::Android.Runtime.Register ("WRITE_CORE_DELTA")]
        public static global::Com.Aware.XM.Iprop WriteCoreDelta {
            get {
                if (WRITE_CORE_DELTA_jfieldId == IntPtr.Zero)
                    WRITE_CORE_DELTA_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "WRITE_CORE_DELTA", "Lcom/aware/xm/Iprop;");
                return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Iprop> (JNIEnv.GetStaticObjectField  (class_ref, WRITE_CORE_DELTA_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Holds the Java class handle once it has been found. class_ref passes it by ref so the
        /// lookup result is stored here and reused.
        /// </summary>
        internal static IntPtr java_class_handle;
        /// <summary>
        /// Every field and method lookup in this class goes through this property. FindClass with a
        /// ref handle returns the stored handle when it is already set; otherwise it locates the
        /// Java class by its slash-separated name and fills the handle.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/aware/xm/Iprop", ref java_class_handle);
            }
        }

        /// <summary>
        /// Used by Value to pick virtual or non-virtual dispatch. It names the Java class whose
        /// getValue implementation is called when the managed object is a subclass.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        /// <summary>
        /// Compared with GetType() in Value. An exact match means the object is a plain Iprop
        /// wrapper rather than a managed subclass.
        /// </summary>
        protected override global::System.Type ThresholdType {
            get { return typeof (Iprop); }
        }

        /// <summary>
        /// Wraps an existing Java object handle. The transfer value says whether the wrapper takes
        /// over the reference, as with TransferLocalRef above, or leaves it to the caller, as with
        /// DoNotTransfer in n_GetValue.
        /// </summary>
        protected Iprop (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <summary>
        /// Cached delegate for the getValue connector, created once and returned on each later
        /// request.
        /// </summary>
        static Delegate cb_getValue;
        /// <summary>
        /// Named in the Register attribute on Value as its connector. It wraps n_GetValue with
        /// JNINativeWrapper.CreateDelegate so that a Java call to getValue can be routed into
        /// managed code.
        /// </summary>
        static Delegate GetGetValueHandler ()
        {
            if (cb_getValue == null)
                cb_getValue = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetValue);
            return cb_getValue;
        }

        /// <summary>
        /// Entry point for a Java-side call to getValue. It finds the managed wrapper for
        /// native__this and returns its Value, so a managed override of Value supplies the result.
        /// </summary>
        static int n_GetValue (IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer is used because native__this belongs to the Java caller for the length
            // of the call. Taking ownership would release a reference this method does not own.
            global::Com.Aware.XM.Iprop __this = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Iprop> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.Value;
        }

        /// <summary>
        /// Cached method ID for getValue, used only on the virtual path below.
        /// </summary>
        static IntPtr id_getValue;
        public virtual unsafe int Value {
            [Register ("getValue", "()I", "GetGetValueHandler")]
            get {
                if (id_getValue == IntPtr.Zero)
                    id_getValue = JNIEnv.GetMethodID (class_ref, "getValue", "()I");
                // For an exact Iprop wrapper, a normal virtual call lets Java dispatch. For a
                // managed subclass, the call is non-virtual on ThresholdClass. Otherwise Java
                // could dispatch back through n_GetValue into the managed override, which would
                // call here again and recurse without end. The non-virtual path looks up its
                // method ID on each call instead of using id_getValue.
                if (GetType () == ThresholdType)
                    return JNIEnv.CallIntMethod  (Handle, id_getValue);
                else
                    return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getValue", "()I"));
            }
        }

        /// <summary>
        /// Cached static method ID for asArray, resolved on first call like the field IDs.
        /// </summary>
        static IntPtr id_asArray;
        [Register ("asArray", "()[Lcom/aware/xm/Iprop;", "")]
        public static unsafe global::Com.Aware.XM.Iprop[] AsArray ()
        {
            if (id_asArray == IntPtr.Zero)
                id_asArray = JNIEnv.GetStaticMethodID (class_ref, "asArray", "()[Lcom/aware/xm/Iprop;");
            // The call returns a local reference to a Java array. GetArray copies it into a
            // managed Iprop[], wrapping each element as Iprop, and TransferLocalRef lets it
            // release the array reference afterward.
            return (global::Com.Aware.XM.Iprop[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_asArray), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Aware.XM.Iprop));
        }

        /// <summary>
        /// Cached static method ID for fromString. Its signature takes a java.lang.String and
        /// returns this class.
        /// </summary>
        static IntPtr id_fromString_Ljava_lang_String_;
        [Register ("fromString", "(Ljava/lang/String;)Lcom/aware/xm/Iprop;", "")]
        public static unsafe global::Com.Aware.XM.Iprop FromString (string p0)
        {
            if (id_fromString_Ljava_lang_String_ == IntPtr.Zero)
                id_fromString_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "fromString", "(Ljava/lang/String;)Lcom/aware/xm/Iprop;");
            // The managed string is copied into a new Java string. The result is a local reference
            // that this method owns and must delete.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            // The try makes sure the Java string is deleted even when the Java call throws.
            // Without it, each failing call would leave a local reference behind until the native
            // frame ends.
            try {
                // A single JValue on the stack holds the one argument. This avoids a heap
                // allocation and is why the method is declared unsafe.
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (native_p0);
                return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Iprop> (JNIEnv.CallStaticObjectMethod  (class_ref, id_fromString_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
            } finally {
                // Deletes only the argument string. The returned object's reference has already
                // been handed to its wrapper by TransferLocalRef.
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        /// <summary>
        /// Cached static method ID for fromValue. Its signature takes an int and returns this
        /// class.
        /// </summary>
        static IntPtr id_fromValue_I;
        [Register ("fromValue", "(I)Lcom/aware/xm/Iprop;", "")]
        public static unsafe global::Com.Aware.XM.Iprop FromValue (int p0)
        {
            if (id_fromValue_I == IntPtr.Zero)
                id_fromValue_I = JNIEnv.GetStaticMethodID (class_ref, "fromValue", "(I)Lcom/aware/xm/Iprop;");
            // The int is passed by value inside the JValue, so no Java object is created for the
            // argument. That is why, unlike FromString, this method has no try/finally cleanup.
            // For example, FromValue(5) places 5 directly in args[0] and passes it to fromValue.
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Iprop> (JNIEnv.CallStaticObjectMethod  (class_ref, id_fromValue_I, __args), JniHandleOwnership.TransferLocalRef);
        }

    }
}
