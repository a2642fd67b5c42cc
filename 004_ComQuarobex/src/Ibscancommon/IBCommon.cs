/*
 * Lets C# code read and write the Java enums and the Java data class that describe one captured
 * image, through JNI calls against the Java classes. Every member follows the same path: class_ref
 * resolves the Java class and caches its handle, a static IntPtr caches the method or field ID on
 * first use, and the JNI call then runs against the class (for static members) or against the
 * wrapped object's Handle (for instance members). Java results come back as local references,
 * which GetObject, GetArray or JavaArray take over through TransferLocalRef. Any local reference
 * this code creates itself is deleted in a finally block. ImageDataExt ties the types together:
 * its object fields hold CaptureDeviceTechId, FingerPosition, ImageFormat and ImpressionType
 * values, and its other fields are plain Java byte and short values. Class handles and member IDs
 * are static, so once set they are shared by every instance.
 */
using Android.Runtime;
using System;
using System.Collections.Generic;

namespace Com.Quarobex.Ibscancommon
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon']"
    [global::Android.Runtime.Register ("com/quarobex/ibscancommon/IBCommon", DoNotGenerateAcw=true)]
    public class IBCommon : global::Java.Lang.Object {
        /// <summary>
        /// Holds the class reference that FindClass stores the first time class_ref is read, and
        /// reuses it after that. The `new` modifier hides the base class member of the same name,
        /// so lookups made from IBCommon use IBCommon's own Java class and not the base's.
        /// </summary>
        internal new static IntPtr java_class_handle;
        /// <summary>
        /// Every JNI lookup in IBCommon goes through this property. FindClass returns the cached
        /// handle once java_class_handle is set, and only searches by name on the first call. The
        /// name uses slashes rather than dots because JNI expects the internal form of a class
        /// name.
        /// </summary>
        internal new static IntPtr class_ref {
            get {
                return Android.Runtime.JNIEnv.FindClass ("com/quarobex/ibscancommon/IBCommon", ref java_class_handle);
            }
        }

        /// <summary>
        /// Tells the Java.Lang.Object base which Java class this wrapper binds. The runtime
        /// compares it against an instance's real class to tell an exact IBCommon from a managed
        /// subclass when it picks how to dispatch calls.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        /// <summary>
        /// The managed counterpart of ThresholdClass. The two must name the same type, or the
        /// runtime's check of whether an instance is exactly this wrapper gives the wrong answer.
        /// </summary>
        protected override global::System.Type ThresholdType {
            get { return typeof (IBCommon); }
        }

        /// <summary>
        /// Wraps a Java object that already exists. transfer tells the base whether to take over
        /// the passed reference, make its own copy of it, or leave it alone. IBCommon declares no
        /// other members of its own here, so its role is to hold the nested types below.
        /// </summary>
        protected IBCommon (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        // Metadata.xml XPath class reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.CaptureDeviceTechId']"
        [global::Android.Runtime.Register ("com/quarobex/ibscancommon/IBCommon$CaptureDeviceTechId", DoNotGenerateAcw=true)]
        public sealed class CaptureDeviceTechId : global::Java.Lang.Enum {
            /// <summary>
            /// Each nested type keeps its own class handle. If it shared the outer one, every
            /// method and field lookup below would run against IBCommon instead of the nested enum
            /// class, and that lookup would fail.
            /// </summary>
            internal new static IntPtr java_class_handle;
            /// <summary>
            /// The `$` is how JNI names a nested class, so this resolves the CaptureDeviceTechId
            /// class declared inside IBCommon on the Java side. Like the outer class_ref, it only
            /// searches on the first read.
            /// </summary>
            internal new static IntPtr class_ref {
                get {
                    return Android.Runtime.JNIEnv.FindClass ("com/quarobex/ibscancommon/IBCommon$CaptureDeviceTechId", ref java_class_handle);
                }
            }
            /// <summary>
            /// Returns the nested enum's class rather than IBCommon's. Dispatch checks for a
            /// CaptureDeviceTechId instance therefore compare against the enum class itself.
            /// </summary>
            protected override IntPtr ThresholdClass {
                get { return class_ref; }
            }

            protected override global::System.Type ThresholdType {
                get { return typeof (CaptureDeviceTechId); }
            }

            /// <summary>
            /// The constructor is internal, so outside code cannot make a CaptureDeviceTechId of
            /// its own. Every instance comes from wrapping a reference that Java returns: the
            /// static properties, FromCode, ValueOf, Values, or ImageDataExt.CaptureDeviceTechId.
            /// This keeps managed values tied to the Java constants.
            /// </summary>
            internal CaptureDeviceTechId (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

            /// <summary>
            /// FromCode maps an integer to a constant by calling Java's static fromCode(int), and
            /// the whole mapping lives on the Java side. This field caches the method ID after the
            /// first call. If Java hands back null, GetObject returns null too, so callers should
            /// check the result before using it.
            /// </summary>
            static IntPtr id_fromCode_I;
            // Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.CaptureDeviceTechId']/method[@name='fromCode' and count(parameter)=1 and parameter[1][@type='int']]"
            [Register ("fromCode", "(I)Lcom/quarobex/ibscancommon/IBCommon$CaptureDeviceTechId;", "")]
            public static unsafe global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId FromCode (int code)
            {
                // The zero check makes the lookup lazy: the ID is resolved on the first FromCode
                // call and reused after that. JNI method IDs stay valid while the class is loaded,
                // and the cached class reference keeps the class loaded.
                if (id_fromCode_I == IntPtr.Zero)
                    id_fromCode_I = JNIEnv.GetStaticMethodID (class_ref, "fromCode", "(I)Lcom/quarobex/ibscancommon/IBCommon$CaptureDeviceTechId;");
                // Reserves one JNI argument slot on the stack, because fromCode takes a single
                // int. stackalloc needs no heap allocation. The buffer only lives until this
                // method returns, which is long enough because the Java call below finishes before
                // then.
                JValue* __args = stackalloc JValue [1];
                // JValue(int) fills the slot as a jint, matching the (I) in the signature. For
                // example, FromCode(3) puts 3 in slot 0, and Java receives exactly 3, with no
                // range check on the managed side.
                __args [0] = new JValue (code);
                // CallStaticObjectMethod returns a new local reference. TransferLocalRef lets
                // GetObject take that reference over and release it, so repeated calls do not pile
                // up references. A Java exception thrown inside fromCode is raised again on the
                // managed side from this call.
                global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId __ret = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId> (JNIEnv.CallStaticObjectMethod  (class_ref, id_fromCode_I, __args), JniHandleOwnership.TransferLocalRef);
                return __ret;
            }

            /// <summary>
            /// ToCode asks the Java object for its integer code, the reverse of FromCode. If Java's
            /// toCode and fromCode agree, FromCode(c.ToCode()) brings back c's Java constant. That
            /// round trip lets a constant be stored as a plain number.
            /// </summary>
            static IntPtr id_toCode;
            // Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.CaptureDeviceTechId']/method[@name='toCode' and count(parameter)=0]"
            [Register ("toCode", "()I", "")]
            public unsafe int ToCode ()
            {
                // Uses GetMethodID rather than GetStaticMethodID because toCode is an instance
                // method. The ID comes from the class once and is then applied to each instance's
                // Handle.
                if (id_toCode == IntPtr.Zero)
                    id_toCode = JNIEnv.GetMethodID (class_ref, "toCode", "()I");
                // Handle must still refer to a live Java object, so do not call ToCode on a
                // wrapper that has been disposed. The int comes straight from Java, and nothing
                // maps it on the managed side.
                int __ret = JNIEnv.CallIntMethod (Handle, id_toCode);
                return __ret;
            }

            /// <summary>
            /// ValueOf looks a constant up by its exact Java name, not by the C# property name.
            /// ValueOf("ELECTRO_LUMINESCENT") matches, but ValueOf("ElectroLuminescent") does not.
            /// For a Java enum, a name with no matching constant makes valueOf throw, and that
            /// exception reaches the caller.
            /// </summary>
            static IntPtr id_valueOf_Ljava_lang_String_;
            // Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.CaptureDeviceTechId']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
            [Register ("valueOf", "(Ljava/lang/String;)Lcom/quarobex/ibscancommon/IBCommon$CaptureDeviceTechId;", "")]
            public static unsafe global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId ValueOf (string name)
            {
                // The signature names both the String parameter and the enum return type. JNI
                // matches on both, so this string must follow the Java declaration exactly, or the
                // lookup fails on first use.
                if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
                    id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/quarobex/ibscancommon/IBCommon$CaptureDeviceTechId;");
                // NewString copies the managed string into a new Java string and returns a local
                // reference. Nothing else owns that reference, so this method must delete it
                // itself.
                IntPtr native_name = JNIEnv.NewString (name);
                // The try begins right after the Java string exists. That way the finally below
                // releases it on every path, including when valueOf throws for an unknown name.
                try {
                    JValue* __args = stackalloc JValue [1];
                    __args [0] = new JValue (native_name);
                    // The result reference follows the same TransferLocalRef path as FromCode's.
                    // Only the argument's reference needs explicit cleanup here.
                    global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId __ret = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                    return __ret;
                } finally {
                    // Deleting the string's local reference in finally keeps the local reference
                    // table from filling up when ValueOf runs many times before control returns to
                    // Java.
                    JNIEnv.DeleteLocalRef (native_name);
                }
            }

            /// <summary>
            /// Values returns every constant the Java enum declares, in Java's declaration order.
            /// That order need not match the alphabetical order of the properties below. It is the
            /// only member that can list constants missing from those properties.
            /// </summary>
            static IntPtr id_values;
            // Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.CaptureDeviceTechId']/method[@name='values' and count(parameter)=0]"
            [Register ("values", "()[Lcom/quarobex/ibscancommon/IBCommon$CaptureDeviceTechId;", "")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId[] Values ()
            {
                // Values has its own cached ID, separate from FromCode's and ValueOf's, because
                // each static method has its own JNI ID even within one class.
                if (id_values == IntPtr.Zero)
                    id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/quarobex/ibscancommon/IBCommon$CaptureDeviceTechId;");
                // GetArray turns the Java array into a managed array by wrapping each element; the
                // typeof argument tells it which wrapper type to build. TransferLocalRef releases
                // the array's local reference once the conversion is done. The cast is needed
                // because GetArray's declared result is an untyped Array.
                return (global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId));
            }

            /// <summary>
            /// Each constant is a property, not a stored field. Every read fetches the Java static
            /// field again, and only the field ID is cached here after the first read. If a
            /// constant is used inside a tight loop, keep it in a local variable to avoid repeating
            /// the JNI call.
            /// </summary>
            static IntPtr ELECTRO_LUMINESCENT_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.CaptureDeviceTechId']/field[@name='ELECTRO_LUMINESCENT']"
            [Register ("ELECTRO_LUMINESCENT")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId ElectroLuminescent {
                get {
                    if (ELECTRO_LUMINESCENT_jfieldId == IntPtr.Zero) {
                        // The last argument is the field's type signature, not its value.
                        // GetStaticFieldID fails with a Java error if either the field name or
                        // this type string differs from the Java declaration.
                        ELECTRO_LUMINESCENT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ELECTRO_LUMINESCENT", "Lcom/quarobex/ibscancommon/IBCommon$CaptureDeviceTechId;");
                    }
                    // GetStaticObjectField returns a fresh local reference on each read. GetObject
                    // takes it over through TransferLocalRef and returns null if the Java field
                    // itself holds null.
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId>(JNIEnv.GetStaticObjectField(class_ref, ELECTRO_LUMINESCENT_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// GLASS_FIBER repeats the pattern above with its own ID field, so each constant's
            /// lookup is cached on its own. If two constants shared one ID field, one of them would
            /// return the other's value.
            /// </summary>
            static IntPtr GLASS_FIBER_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.CaptureDeviceTechId']/field[@name='GLASS_FIBER']"
            [Register ("GLASS_FIBER")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId GlassFiber {
                get {
                    if (GLASS_FIBER_jfieldId == IntPtr.Zero) {
                        GLASS_FIBER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "GLASS_FIBER", "Lcom/quarobex/ibscancommon/IBCommon$CaptureDeviceTechId;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId>(JNIEnv.GetStaticObjectField(class_ref, GLASS_FIBER_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// To add a constant that exists in Java, copy one of these blocks and change three
            /// names together: the ID field, the field name in GetStaticFieldID, and the Register
            /// attribute. A wrong lookup string only shows up at run time, on the first read.
            /// </summary>
            static IntPtr MECHANICAL_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.CaptureDeviceTechId']/field[@name='MECHANICAL']"
            [Register ("MECHANICAL")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId Mechanical {
                get {
                    if (MECHANICAL_jfieldId == IntPtr.Zero) {
                        MECHANICAL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MECHANICAL", "Lcom/quarobex/ibscancommon/IBCommon$CaptureDeviceTechId;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId>(JNIEnv.GetStaticObjectField(class_ref, MECHANICAL_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// The C# property name is a PascalCase form of the Java constant. Code that finds
            /// constants by name through ValueOf must use the Java spelling,
            /// MONOCHROMATIC_IR_OPTICAL_DIRECT_VIEW_ON_PLATEN, instead.
            /// </summary>
            static IntPtr MONOCHROMATIC_IR_OPTICAL_DIRECT_VIEW_ON_PLATEN_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.CaptureDeviceTechId']/field[@name='MONOCHROMATIC_IR_OPTICAL_DIRECT_VIEW_ON_PLATEN']"
            [Register ("MONOCHROMATIC_IR_OPTICAL_DIRECT_VIEW_ON_PLATEN")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId MonochromaticIrOpticalDirectViewOnPlaten {
                get {
                    if (MONOCHROMATIC_IR_OPTICAL_DIRECT_VIEW_ON_PLATEN_jfieldId == IntPtr.Zero) {
                        MONOCHROMATIC_IR_OPTICAL_DIRECT_VIEW_ON_PLATEN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MONOCHROMATIC_IR_OPTICAL_DIRECT_VIEW_ON_PLATEN", "Lcom/quarobex/ibscancommon/IBCommon$CaptureDeviceTechId;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId>(JNIEnv.GetStaticObjectField(class_ref, MONOCHROMATIC_IR_OPTICAL_DIRECT_VIEW_ON_PLATEN_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr MONOCHROMATIC_IR_OPTICAL_TIR_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.CaptureDeviceTechId']/field[@name='MONOCHROMATIC_IR_OPTICAL_TIR']"
            [Register ("MONOCHROMATIC_IR_OPTICAL_TIR")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId MonochromaticIrOpticalTir {
                get {
                    if (MONOCHROMATIC_IR_OPTICAL_TIR_jfieldId == IntPtr.Zero) {
                        MONOCHROMATIC_IR_OPTICAL_TIR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MONOCHROMATIC_IR_OPTICAL_TIR", "Lcom/quarobex/ibscancommon/IBCommon$CaptureDeviceTechId;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId>(JNIEnv.GetStaticObjectField(class_ref, MONOCHROMATIC_IR_OPTICAL_TIR_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr MONOCHROMATIC_IR_OPTICAL_TOUCHLESS_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.CaptureDeviceTechId']/field[@name='MONOCHROMATIC_IR_OPTICAL_TOUCHLESS']"
            [Register ("MONOCHROMATIC_IR_OPTICAL_TOUCHLESS")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId MonochromaticIrOpticalTouchless {
                get {
                    if (MONOCHROMATIC_IR_OPTICAL_TOUCHLESS_jfieldId == IntPtr.Zero) {
                        MONOCHROMATIC_IR_OPTICAL_TOUCHLESS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MONOCHROMATIC_IR_OPTICAL_TOUCHLESS", "Lcom/quarobex/ibscancommon/IBCommon$CaptureDeviceTechId;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId>(JNIEnv.GetStaticObjectField(class_ref, MONOCHROMATIC_IR_OPTICAL_TOUCHLESS_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr MONOCHROMATIC_VISIBLE_OPTICAL_DIRECT_VIEW_ON_PLATEN_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.CaptureDeviceTechId']/field[@name='MONOCHROMATIC_VISIBLE_OPTICAL_DIRECT_VIEW_ON_PLATEN']"
            [Register ("MONOCHROMATIC_VISIBLE_OPTICAL_DIRECT_VIEW_ON_PLATEN")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId MonochromaticVisibleOpticalDirectViewOnPlaten {
                get {
                    if (MONOCHROMATIC_VISIBLE_OPTICAL_DIRECT_VIEW_ON_PLATEN_jfieldId == IntPtr.Zero) {
                        MONOCHROMATIC_VISIBLE_OPTICAL_DIRECT_VIEW_ON_PLATEN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MONOCHROMATIC_VISIBLE_OPTICAL_DIRECT_VIEW_ON_PLATEN", "Lcom/quarobex/ibscancommon/IBCommon$CaptureDeviceTechId;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId>(JNIEnv.GetStaticObjectField(class_ref, MONOCHROMATIC_VISIBLE_OPTICAL_DIRECT_VIEW_ON_PLATEN_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// The MONOCHROMATIC_VISIBLE_OPTICAL group follows the same structure as the
            /// MONOCHROMATIC_IR_OPTICAL group above. Each is still a separate Java constant with
            /// its own cached ID, so a test against one never matches the other.
            /// </summary>
            static IntPtr MONOCHROMATIC_VISIBLE_OPTICAL_TIR_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.CaptureDeviceTechId']/field[@name='MONOCHROMATIC_VISIBLE_OPTICAL_TIR']"
            [Register ("MONOCHROMATIC_VISIBLE_OPTICAL_TIR")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId MonochromaticVisibleOpticalTir {
                get {
                    if (MONOCHROMATIC_VISIBLE_OPTICAL_TIR_jfieldId == IntPtr.Zero) {
                        MONOCHROMATIC_VISIBLE_OPTICAL_TIR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MONOCHROMATIC_VISIBLE_OPTICAL_TIR", "Lcom/quarobex/ibscancommon/IBCommon$CaptureDeviceTechId;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId>(JNIEnv.GetStaticObjectField(class_ref, MONOCHROMATIC_VISIBLE_OPTICAL_TIR_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr MONOCHROMATIC_VISIBLE_OPTICAL_TOUCHLESS_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.CaptureDeviceTechId']/field[@name='MONOCHROMATIC_VISIBLE_OPTICAL_TOUCHLESS']"
            [Register ("MONOCHROMATIC_VISIBLE_OPTICAL_TOUCHLESS")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId MonochromaticVisibleOpticalTouchless {
                get {
                    if (MONOCHROMATIC_VISIBLE_OPTICAL_TOUCHLESS_jfieldId == IntPtr.Zero) {
                        MONOCHROMATIC_VISIBLE_OPTICAL_TOUCHLESS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MONOCHROMATIC_VISIBLE_OPTICAL_TOUCHLESS", "Lcom/quarobex/ibscancommon/IBCommon$CaptureDeviceTechId;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId>(JNIEnv.GetStaticObjectField(class_ref, MONOCHROMATIC_VISIBLE_OPTICAL_TOUCHLESS_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr MULTISPECTRAL_OPTICAL_DIRECT_VIEW_ON_PLATEN_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.CaptureDeviceTechId']/field[@name='MULTISPECTRAL_OPTICAL_DIRECT_VIEW_ON_PLATEN']"
            [Register ("MULTISPECTRAL_OPTICAL_DIRECT_VIEW_ON_PLATEN")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId MultispectralOpticalDirectViewOnPlaten {
                get {
                    if (MULTISPECTRAL_OPTICAL_DIRECT_VIEW_ON_PLATEN_jfieldId == IntPtr.Zero) {
                        MULTISPECTRAL_OPTICAL_DIRECT_VIEW_ON_PLATEN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MULTISPECTRAL_OPTICAL_DIRECT_VIEW_ON_PLATEN", "Lcom/quarobex/ibscancommon/IBCommon$CaptureDeviceTechId;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId>(JNIEnv.GetStaticObjectField(class_ref, MULTISPECTRAL_OPTICAL_DIRECT_VIEW_ON_PLATEN_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr MULTISPECTRAL_OPTICAL_TIR_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.CaptureDeviceTechId']/field[@name='MULTISPECTRAL_OPTICAL_TIR']"
            [Register ("MULTISPECTRAL_OPTICAL_TIR")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId MultispectralOpticalTir {
                get {
                    if (MULTISPECTRAL_OPTICAL_TIR_jfieldId == IntPtr.Zero) {
                        MULTISPECTRAL_OPTICAL_TIR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MULTISPECTRAL_OPTICAL_TIR", "Lcom/quarobex/ibscancommon/IBCommon$CaptureDeviceTechId;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId>(JNIEnv.GetStaticObjectField(class_ref, MULTISPECTRAL_OPTICAL_TIR_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr MULTISPECTRAL_OPTICAL_TOUCHLESS_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.CaptureDeviceTechId']/field[@name='MULTISPECTRAL_OPTICAL_TOUCHLESS']"
            [Register ("MULTISPECTRAL_OPTICAL_TOUCHLESS")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId MultispectralOpticalTouchless {
                get {
                    if (MULTISPECTRAL_OPTICAL_TOUCHLESS_jfieldId == IntPtr.Zero) {
                        MULTISPECTRAL_OPTICAL_TOUCHLESS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MULTISPECTRAL_OPTICAL_TOUCHLESS", "Lcom/quarobex/ibscancommon/IBCommon$CaptureDeviceTechId;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId>(JNIEnv.GetStaticObjectField(class_ref, MULTISPECTRAL_OPTICAL_TOUCHLESS_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// This property can be the first member of the enum a program touches. class_ref
            /// resolves and caches the Java class on demand, so callers need no setup step and can
            /// read members in any order.
            /// </summary>
            static IntPtr PRESSURE_SENSITIVE_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.CaptureDeviceTechId']/field[@name='PRESSURE_SENSITIVE']"
            [Register ("PRESSURE_SENSITIVE")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId PressureSensitive {
                get {
                    if (PRESSURE_SENSITIVE_jfieldId == IntPtr.Zero) {
                        PRESSURE_SENSITIVE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRESSURE_SENSITIVE", "Lcom/quarobex/ibscancommon/IBCommon$CaptureDeviceTechId;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId>(JNIEnv.GetStaticObjectField(class_ref, PRESSURE_SENSITIVE_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr SEMICONDUCTOR_CAPACITIVE_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.CaptureDeviceTechId']/field[@name='SEMICONDUCTOR_CAPACITIVE']"
            [Register ("SEMICONDUCTOR_CAPACITIVE")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId SemiconductorCapacitive {
                get {
                    if (SEMICONDUCTOR_CAPACITIVE_jfieldId == IntPtr.Zero) {
                        SEMICONDUCTOR_CAPACITIVE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SEMICONDUCTOR_CAPACITIVE", "Lcom/quarobex/ibscancommon/IBCommon$CaptureDeviceTechId;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId>(JNIEnv.GetStaticObjectField(class_ref, SEMICONDUCTOR_CAPACITIVE_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr SEMICONDUCTOR_RF_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.CaptureDeviceTechId']/field[@name='SEMICONDUCTOR_RF']"
            [Register ("SEMICONDUCTOR_RF")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId SemiconductorRf {
                get {
                    if (SEMICONDUCTOR_RF_jfieldId == IntPtr.Zero) {
                        SEMICONDUCTOR_RF_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SEMICONDUCTOR_RF", "Lcom/quarobex/ibscancommon/IBCommon$CaptureDeviceTechId;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId>(JNIEnv.GetStaticObjectField(class_ref, SEMICONDUCTOR_RF_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// The string passed to GetStaticFieldID and the Register name must stay identical to
            /// the Java field name. The C# property name takes no part in the lookup, so only those
            /// two strings decide which Java field is read.
            /// </summary>
            static IntPtr SEMICONDUCTOR_THEMAL_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.CaptureDeviceTechId']/field[@name='SEMICONDUCTOR_THEMAL']"
            [Register ("SEMICONDUCTOR_THEMAL")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId SemiconductorThemal {
                get {
                    if (SEMICONDUCTOR_THEMAL_jfieldId == IntPtr.Zero) {
                        SEMICONDUCTOR_THEMAL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SEMICONDUCTOR_THEMAL", "Lcom/quarobex/ibscancommon/IBCommon$CaptureDeviceTechId;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId>(JNIEnv.GetStaticObjectField(class_ref, SEMICONDUCTOR_THEMAL_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr ULTRASOUND_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.CaptureDeviceTechId']/field[@name='ULTRASOUND']"
            [Register ("ULTRASOUND")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId Ultrasound {
                get {
                    if (ULTRASOUND_jfieldId == IntPtr.Zero) {
                        ULTRASOUND_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ULTRASOUND", "Lcom/quarobex/ibscancommon/IBCommon$CaptureDeviceTechId;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId>(JNIEnv.GetStaticObjectField(class_ref, ULTRASOUND_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// FromCode never substitutes this constant when Java returns null. If callers want a
            /// fallback to this value, they must supply it themselves.
            /// </summary>
            static IntPtr UNKNOWN_OR_UNSPECIFIED_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.CaptureDeviceTechId']/field[@name='UNKNOWN_OR_UNSPECIFIED']"
            [Register ("UNKNOWN_OR_UNSPECIFIED")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId UnknownOrUnspecified {
                get {
                    if (UNKNOWN_OR_UNSPECIFIED_jfieldId == IntPtr.Zero) {
                        UNKNOWN_OR_UNSPECIFIED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UNKNOWN_OR_UNSPECIFIED", "Lcom/quarobex/ibscancommon/IBCommon$CaptureDeviceTechId;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId>(JNIEnv.GetStaticObjectField(class_ref, UNKNOWN_OR_UNSPECIFIED_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr WHITE_LIGHT_OPTICAL_DIRECT_VIEW_ON_PLATEN_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.CaptureDeviceTechId']/field[@name='WHITE_LIGHT_OPTICAL_DIRECT_VIEW_ON_PLATEN']"
            [Register ("WHITE_LIGHT_OPTICAL_DIRECT_VIEW_ON_PLATEN")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId WhiteLightOpticalDirectViewOnPlaten {
                get {
                    if (WHITE_LIGHT_OPTICAL_DIRECT_VIEW_ON_PLATEN_jfieldId == IntPtr.Zero) {
                        WHITE_LIGHT_OPTICAL_DIRECT_VIEW_ON_PLATEN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "WHITE_LIGHT_OPTICAL_DIRECT_VIEW_ON_PLATEN", "Lcom/quarobex/ibscancommon/IBCommon$CaptureDeviceTechId;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId>(JNIEnv.GetStaticObjectField(class_ref, WHITE_LIGHT_OPTICAL_DIRECT_VIEW_ON_PLATEN_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr WHITE_LIGHT_OPTICAL_TIR_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.CaptureDeviceTechId']/field[@name='WHITE_LIGHT_OPTICAL_TIR']"
            [Register ("WHITE_LIGHT_OPTICAL_TIR")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId WhiteLightOpticalTir {
                get {
                    if (WHITE_LIGHT_OPTICAL_TIR_jfieldId == IntPtr.Zero) {
                        WHITE_LIGHT_OPTICAL_TIR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "WHITE_LIGHT_OPTICAL_TIR", "Lcom/quarobex/ibscancommon/IBCommon$CaptureDeviceTechId;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId>(JNIEnv.GetStaticObjectField(class_ref, WHITE_LIGHT_OPTICAL_TIR_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Adding or removing properties here never changes what Values returns, since that
            /// always comes from Java. A constant missing from this list can still be reached
            /// through Values, FromCode or ValueOf.
            /// </summary>
            static IntPtr WHITE_LIGHT_OPTICAL_TOUCHLESS_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.CaptureDeviceTechId']/field[@name='WHITE_LIGHT_OPTICAL_TOUCHLESS']"
            [Register ("WHITE_LIGHT_OPTICAL_TOUCHLESS")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId WhiteLightOpticalTouchless {
                get {
                    if (WHITE_LIGHT_OPTICAL_TOUCHLESS_jfieldId == IntPtr.Zero) {
                        WHITE_LIGHT_OPTICAL_TOUCHLESS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "WHITE_LIGHT_OPTICAL_TOUCHLESS", "Lcom/quarobex/ibscancommon/IBCommon$CaptureDeviceTechId;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId>(JNIEnv.GetStaticObjectField(class_ref, WHITE_LIGHT_OPTICAL_TOUCHLESS_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.FingerPosition']"
        [global::Android.Runtime.Register ("com/quarobex/ibscancommon/IBCommon$FingerPosition", DoNotGenerateAcw=true)]
        public sealed class FingerPosition : global::Java.Lang.Enum {
            /// <summary>
            /// FingerPosition has the same shape as CaptureDeviceTechId. Its own class handle makes
            /// every lookup below run against IBCommon$FingerPosition and never against the other
            /// enum classes.
            /// </summary>
            internal new static IntPtr java_class_handle;
            internal new static IntPtr class_ref {
                get {
                    return Android.Runtime.JNIEnv.FindClass ("com/quarobex/ibscancommon/IBCommon$FingerPosition", ref java_class_handle);
                }
            }
            protected override IntPtr ThresholdClass {
                get { return class_ref; }
            }

            protected override global::System.Type ThresholdType {
                get { return typeof (FingerPosition); }
            }

            /// <summary>
            /// Internal, as in every enum wrapper here, so a FingerPosition always wraps a constant
            /// that Java supplied, and callers cannot build their own.
            /// </summary>
            internal FingerPosition (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

            /// <summary>
            /// FromCode hands an int to Java's fromCode without checking it. For example, passing
            /// the int that LeftThumb.ToCode() returned gives back whatever Java maps that code to.
            /// An out-of-range int reaches Java unchanged, and if Java answers with null, so does
            /// this method.
            /// </summary>
            static IntPtr id_fromCode_I;
            // Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.FingerPosition']/method[@name='fromCode' and count(parameter)=1 and parameter[1][@type='int']]"
            [Register ("fromCode", "(I)Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;", "")]
            public static unsafe global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition FromCode (int code)
            {
                if (id_fromCode_I == IntPtr.Zero)
                    id_fromCode_I = JNIEnv.GetStaticMethodID (class_ref, "fromCode", "(I)Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;");
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (code);
                // GetObject finds or creates the managed FingerPosition for the returned Java
                // object. Its type argument fixes the wrapper type, so the result is never one of
                // the other enums.
                global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition __ret = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition> (JNIEnv.CallStaticObjectMethod  (class_ref, id_fromCode_I, __args), JniHandleOwnership.TransferLocalRef);
                return __ret;
            }

            /// <summary>
            /// This ID field has the same name as the one in CaptureDeviceTechId, but it is a
            /// separate static field. JNI method IDs belong to one class and cannot be reused for
            /// another.
            /// </summary>
            static IntPtr id_toCode;
            // Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.FingerPosition']/method[@name='toCode' and count(parameter)=0]"
            [Register ("toCode", "()I", "")]
            public unsafe int ToCode ()
            {
                if (id_toCode == IntPtr.Zero)
                    id_toCode = JNIEnv.GetMethodID (class_ref, "toCode", "()I");
                // The returned int is Java's code unchanged. Storing it and later passing it to
                // FromCode is the round trip these two methods support.
                int __ret = JNIEnv.CallIntMethod (Handle, id_toCode);
                return __ret;
            }

            /// <summary>
            /// ValueOf("LEFT_THUMB") returns the same Java constant that the LeftThumb property
            /// reads. A lower-case or C#-style name such as "LeftThumb" is rejected by Java's
            /// valueOf with an exception.
            /// </summary>
            static IntPtr id_valueOf_Ljava_lang_String_;
            // Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.FingerPosition']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
            [Register ("valueOf", "(Ljava/lang/String;)Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;", "")]
            public static unsafe global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition ValueOf (string name)
            {
                if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
                    id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;");
                // The Java string is created before the try, so if creating it fails there is no
                // reference for the finally block to delete.
                IntPtr native_name = JNIEnv.NewString (name);
                try {
                    JValue* __args = stackalloc JValue [1];
                    __args [0] = new JValue (native_name);
                    global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition __ret = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                    return __ret;
                } finally {
                    // By this point GetObject has already taken over the result, so the returned
                    // FingerPosition does not depend on the string reference that is released
                    // here.
                    JNIEnv.DeleteLocalRef (native_name);
                }
            }

            /// <summary>
            /// Values is how code enumerates the positions. The static properties below are
            /// separate members and cannot be iterated as a set.
            /// </summary>
            static IntPtr id_values;
            // Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.FingerPosition']/method[@name='values' and count(parameter)=0]"
            [Register ("values", "()[Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;", "")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition[] Values ()
            {
                if (id_values == IntPtr.Zero)
                    id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;");
                // The typeof argument makes GetArray build FingerPosition elements, and that is
                // what lets the cast to FingerPosition[] succeed.
                return (global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition));
            }

            /// <summary>
            /// From here on, each position constant reads its Java static field through its own
            /// cached ID, just as the CaptureDeviceTechId constants do. Only the class and field
            /// names change.
            /// </summary>
            static IntPtr LEFT_FULL_PALM_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.FingerPosition']/field[@name='LEFT_FULL_PALM']"
            [Register ("LEFT_FULL_PALM")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition LeftFullPalm {
                get {
                    if (LEFT_FULL_PALM_jfieldId == IntPtr.Zero) {
                        LEFT_FULL_PALM_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LEFT_FULL_PALM", "Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition>(JNIEnv.GetStaticObjectField(class_ref, LEFT_FULL_PALM_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr LEFT_HYPOTHENAR_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.FingerPosition']/field[@name='LEFT_HYPOTHENAR']"
            [Register ("LEFT_HYPOTHENAR")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition LeftHypothenar {
                get {
                    if (LEFT_HYPOTHENAR_jfieldId == IntPtr.Zero) {
                        LEFT_HYPOTHENAR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LEFT_HYPOTHENAR", "Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition>(JNIEnv.GetStaticObjectField(class_ref, LEFT_HYPOTHENAR_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Constants that name several fingers, like this one, are single Java values like the
            /// rest. Each comes from one static field read, not from combining other constants.
            /// </summary>
            static IntPtr LEFT_INDEX_AND_MIDDLE_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.FingerPosition']/field[@name='LEFT_INDEX_AND_MIDDLE']"
            [Register ("LEFT_INDEX_AND_MIDDLE")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition LeftIndexAndMiddle {
                get {
                    if (LEFT_INDEX_AND_MIDDLE_jfieldId == IntPtr.Zero) {
                        LEFT_INDEX_AND_MIDDLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LEFT_INDEX_AND_MIDDLE", "Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition>(JNIEnv.GetStaticObjectField(class_ref, LEFT_INDEX_AND_MIDDLE_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr LEFT_INDEX_AND_MIDDLE_AND_RING_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.FingerPosition']/field[@name='LEFT_INDEX_AND_MIDDLE_AND_RING']"
            [Register ("LEFT_INDEX_AND_MIDDLE_AND_RING")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition LeftIndexAndMiddleAndRing {
                get {
                    if (LEFT_INDEX_AND_MIDDLE_AND_RING_jfieldId == IntPtr.Zero) {
                        LEFT_INDEX_AND_MIDDLE_AND_RING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LEFT_INDEX_AND_MIDDLE_AND_RING", "Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition>(JNIEnv.GetStaticObjectField(class_ref, LEFT_INDEX_AND_MIDDLE_AND_RING_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr LEFT_INDEX_FINGER_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.FingerPosition']/field[@name='LEFT_INDEX_FINGER']"
            [Register ("LEFT_INDEX_FINGER")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition LeftIndexFinger {
                get {
                    if (LEFT_INDEX_FINGER_jfieldId == IntPtr.Zero) {
                        LEFT_INDEX_FINGER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LEFT_INDEX_FINGER", "Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition>(JNIEnv.GetStaticObjectField(class_ref, LEFT_INDEX_FINGER_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr LEFT_INTERDIGITAL_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.FingerPosition']/field[@name='LEFT_INTERDIGITAL']"
            [Register ("LEFT_INTERDIGITAL")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition LeftInterdigital {
                get {
                    if (LEFT_INTERDIGITAL_jfieldId == IntPtr.Zero) {
                        LEFT_INTERDIGITAL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LEFT_INTERDIGITAL", "Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition>(JNIEnv.GetStaticObjectField(class_ref, LEFT_INTERDIGITAL_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr LEFT_LITTLE_FINGER_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.FingerPosition']/field[@name='LEFT_LITTLE_FINGER']"
            [Register ("LEFT_LITTLE_FINGER")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition LeftLittleFinger {
                get {
                    if (LEFT_LITTLE_FINGER_jfieldId == IntPtr.Zero) {
                        LEFT_LITTLE_FINGER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LEFT_LITTLE_FINGER", "Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition>(JNIEnv.GetStaticObjectField(class_ref, LEFT_LITTLE_FINGER_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr LEFT_LOWER_PALM_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.FingerPosition']/field[@name='LEFT_LOWER_PALM']"
            [Register ("LEFT_LOWER_PALM")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition LeftLowerPalm {
                get {
                    if (LEFT_LOWER_PALM_jfieldId == IntPtr.Zero) {
                        LEFT_LOWER_PALM_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LEFT_LOWER_PALM", "Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition>(JNIEnv.GetStaticObjectField(class_ref, LEFT_LOWER_PALM_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr LEFT_MIDDLE_AND_RING_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.FingerPosition']/field[@name='LEFT_MIDDLE_AND_RING']"
            [Register ("LEFT_MIDDLE_AND_RING")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition LeftMiddleAndRing {
                get {
                    if (LEFT_MIDDLE_AND_RING_jfieldId == IntPtr.Zero) {
                        LEFT_MIDDLE_AND_RING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LEFT_MIDDLE_AND_RING", "Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition>(JNIEnv.GetStaticObjectField(class_ref, LEFT_MIDDLE_AND_RING_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr LEFT_MIDDLE_AND_RING_AND_LITTLE_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.FingerPosition']/field[@name='LEFT_MIDDLE_AND_RING_AND_LITTLE']"
            [Register ("LEFT_MIDDLE_AND_RING_AND_LITTLE")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition LeftMiddleAndRingAndLittle {
                get {
                    if (LEFT_MIDDLE_AND_RING_AND_LITTLE_jfieldId == IntPtr.Zero) {
                        LEFT_MIDDLE_AND_RING_AND_LITTLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LEFT_MIDDLE_AND_RING_AND_LITTLE", "Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition>(JNIEnv.GetStaticObjectField(class_ref, LEFT_MIDDLE_AND_RING_AND_LITTLE_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr LEFT_MIDDLE_FINGER_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.FingerPosition']/field[@name='LEFT_MIDDLE_FINGER']"
            [Register ("LEFT_MIDDLE_FINGER")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition LeftMiddleFinger {
                get {
                    if (LEFT_MIDDLE_FINGER_jfieldId == IntPtr.Zero) {
                        LEFT_MIDDLE_FINGER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LEFT_MIDDLE_FINGER", "Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition>(JNIEnv.GetStaticObjectField(class_ref, LEFT_MIDDLE_FINGER_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr LEFT_OTHER_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.FingerPosition']/field[@name='LEFT_OTHER']"
            [Register ("LEFT_OTHER")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition LeftOther {
                get {
                    if (LEFT_OTHER_jfieldId == IntPtr.Zero) {
                        LEFT_OTHER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LEFT_OTHER", "Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition>(JNIEnv.GetStaticObjectField(class_ref, LEFT_OTHER_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr LEFT_RING_AND_LITTLE_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.FingerPosition']/field[@name='LEFT_RING_AND_LITTLE']"
            [Register ("LEFT_RING_AND_LITTLE")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition LeftRingAndLittle {
                get {
                    if (LEFT_RING_AND_LITTLE_jfieldId == IntPtr.Zero) {
                        LEFT_RING_AND_LITTLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LEFT_RING_AND_LITTLE", "Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition>(JNIEnv.GetStaticObjectField(class_ref, LEFT_RING_AND_LITTLE_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr LEFT_RING_FINGER_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.FingerPosition']/field[@name='LEFT_RING_FINGER']"
            [Register ("LEFT_RING_FINGER")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition LeftRingFinger {
                get {
                    if (LEFT_RING_FINGER_jfieldId == IntPtr.Zero) {
                        LEFT_RING_FINGER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LEFT_RING_FINGER", "Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition>(JNIEnv.GetStaticObjectField(class_ref, LEFT_RING_FINGER_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr LEFT_THENAR_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.FingerPosition']/field[@name='LEFT_THENAR']"
            [Register ("LEFT_THENAR")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition LeftThenar {
                get {
                    if (LEFT_THENAR_jfieldId == IntPtr.Zero) {
                        LEFT_THENAR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LEFT_THENAR", "Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition>(JNIEnv.GetStaticObjectField(class_ref, LEFT_THENAR_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Reading LeftThumb twice makes two JNI field reads. Each read wraps the same Java
            /// constant, but do not rely on the two reads returning the same managed instance.
            /// </summary>
            static IntPtr LEFT_THUMB_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.FingerPosition']/field[@name='LEFT_THUMB']"
            [Register ("LEFT_THUMB")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition LeftThumb {
                get {
                    if (LEFT_THUMB_jfieldId == IntPtr.Zero) {
                        LEFT_THUMB_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LEFT_THUMB", "Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition>(JNIEnv.GetStaticObjectField(class_ref, LEFT_THUMB_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr LEFT_UPPER_PALM_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.FingerPosition']/field[@name='LEFT_UPPER_PALM']"
            [Register ("LEFT_UPPER_PALM")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition LeftUpperPalm {
                get {
                    if (LEFT_UPPER_PALM_jfieldId == IntPtr.Zero) {
                        LEFT_UPPER_PALM_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LEFT_UPPER_PALM", "Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition>(JNIEnv.GetStaticObjectField(class_ref, LEFT_UPPER_PALM_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr LEFT_WRITERS_PALM_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.FingerPosition']/field[@name='LEFT_WRITERS_PALM']"
            [Register ("LEFT_WRITERS_PALM")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition LeftWritersPalm {
                get {
                    if (LEFT_WRITERS_PALM_jfieldId == IntPtr.Zero) {
                        LEFT_WRITERS_PALM_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LEFT_WRITERS_PALM", "Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition>(JNIEnv.GetStaticObjectField(class_ref, LEFT_WRITERS_PALM_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// The PLAIN_ constants are listed after the LEFT_ group because the properties are in
            /// alphabetical order. Their place in this list says nothing about their Java order or
            /// their codes.
            /// </summary>
            static IntPtr PLAIN_LEFT_FOUR_FINGERS_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.FingerPosition']/field[@name='PLAIN_LEFT_FOUR_FINGERS']"
            [Register ("PLAIN_LEFT_FOUR_FINGERS")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition PlainLeftFourFingers {
                get {
                    if (PLAIN_LEFT_FOUR_FINGERS_jfieldId == IntPtr.Zero) {
                        PLAIN_LEFT_FOUR_FINGERS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PLAIN_LEFT_FOUR_FINGERS", "Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition>(JNIEnv.GetStaticObjectField(class_ref, PLAIN_LEFT_FOUR_FINGERS_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr PLAIN_RIGHT_FOUR_FINGERS_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.FingerPosition']/field[@name='PLAIN_RIGHT_FOUR_FINGERS']"
            [Register ("PLAIN_RIGHT_FOUR_FINGERS")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition PlainRightFourFingers {
                get {
                    if (PLAIN_RIGHT_FOUR_FINGERS_jfieldId == IntPtr.Zero) {
                        PLAIN_RIGHT_FOUR_FINGERS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PLAIN_RIGHT_FOUR_FINGERS", "Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition>(JNIEnv.GetStaticObjectField(class_ref, PLAIN_RIGHT_FOUR_FINGERS_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr PLAIN_THUMBS_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.FingerPosition']/field[@name='PLAIN_THUMBS']"
            [Register ("PLAIN_THUMBS")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition PlainThumbs {
                get {
                    if (PLAIN_THUMBS_jfieldId == IntPtr.Zero) {
                        PLAIN_THUMBS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PLAIN_THUMBS", "Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition>(JNIEnv.GetStaticObjectField(class_ref, PLAIN_THUMBS_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr RIGHT_FULL_PALM_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.FingerPosition']/field[@name='RIGHT_FULL_PALM']"
            [Register ("RIGHT_FULL_PALM")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition RightFullPalm {
                get {
                    if (RIGHT_FULL_PALM_jfieldId == IntPtr.Zero) {
                        RIGHT_FULL_PALM_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RIGHT_FULL_PALM", "Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition>(JNIEnv.GetStaticObjectField(class_ref, RIGHT_FULL_PALM_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr RIGHT_HYPOTHENAR_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.FingerPosition']/field[@name='RIGHT_HYPOTHENAR']"
            [Register ("RIGHT_HYPOTHENAR")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition RightHypothenar {
                get {
                    if (RIGHT_HYPOTHENAR_jfieldId == IntPtr.Zero) {
                        RIGHT_HYPOTHENAR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RIGHT_HYPOTHENAR", "Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition>(JNIEnv.GetStaticObjectField(class_ref, RIGHT_HYPOTHENAR_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Its name names the index finger of each hand, yet it sorts among the RIGHT_
            /// constants. Code that groups positions by a LEFT_ or RIGHT_ prefix will put it with
            /// the right hand.
            /// </summary>
            static IntPtr RIGHT_INDEX_AND_LEFT_INDEX_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.FingerPosition']/field[@name='RIGHT_INDEX_AND_LEFT_INDEX']"
            [Register ("RIGHT_INDEX_AND_LEFT_INDEX")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition RightIndexAndLeftIndex {
                get {
                    if (RIGHT_INDEX_AND_LEFT_INDEX_jfieldId == IntPtr.Zero) {
                        RIGHT_INDEX_AND_LEFT_INDEX_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RIGHT_INDEX_AND_LEFT_INDEX", "Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition>(JNIEnv.GetStaticObjectField(class_ref, RIGHT_INDEX_AND_LEFT_INDEX_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr RIGHT_INDEX_AND_MIDDLE_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.FingerPosition']/field[@name='RIGHT_INDEX_AND_MIDDLE']"
            [Register ("RIGHT_INDEX_AND_MIDDLE")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition RightIndexAndMiddle {
                get {
                    if (RIGHT_INDEX_AND_MIDDLE_jfieldId == IntPtr.Zero) {
                        RIGHT_INDEX_AND_MIDDLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RIGHT_INDEX_AND_MIDDLE", "Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition>(JNIEnv.GetStaticObjectField(class_ref, RIGHT_INDEX_AND_MIDDLE_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr RIGHT_INDEX_AND_MIDDLE_AND_RING_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.FingerPosition']/field[@name='RIGHT_INDEX_AND_MIDDLE_AND_RING']"
            [Register ("RIGHT_INDEX_AND_MIDDLE_AND_RING")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition RightIndexAndMiddleAndRing {
                get {
                    if (RIGHT_INDEX_AND_MIDDLE_AND_RING_jfieldId == IntPtr.Zero) {
                        RIGHT_INDEX_AND_MIDDLE_AND_RING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RIGHT_INDEX_AND_MIDDLE_AND_RING", "Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition>(JNIEnv.GetStaticObjectField(class_ref, RIGHT_INDEX_AND_MIDDLE_AND_RING_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr RIGHT_INDEX_FINGER_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.FingerPosition']/field[@name='RIGHT_INDEX_FINGER']"
            [Register ("RIGHT_INDEX_FINGER")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition RightIndexFinger {
                get {
                    if (RIGHT_INDEX_FINGER_jfieldId == IntPtr.Zero) {
                        RIGHT_INDEX_FINGER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RIGHT_INDEX_FINGER", "Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition>(JNIEnv.GetStaticObjectField(class_ref, RIGHT_INDEX_FINGER_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr RIGHT_INTERDIGITAL_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.FingerPosition']/field[@name='RIGHT_INTERDIGITAL']"
            [Register ("RIGHT_INTERDIGITAL")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition RightInterdigital {
                get {
                    if (RIGHT_INTERDIGITAL_jfieldId == IntPtr.Zero) {
                        RIGHT_INTERDIGITAL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RIGHT_INTERDIGITAL", "Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition>(JNIEnv.GetStaticObjectField(class_ref, RIGHT_INTERDIGITAL_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr RIGHT_LITTLE_FINGER_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.FingerPosition']/field[@name='RIGHT_LITTLE_FINGER']"
            [Register ("RIGHT_LITTLE_FINGER")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition RightLittleFinger {
                get {
                    if (RIGHT_LITTLE_FINGER_jfieldId == IntPtr.Zero) {
                        RIGHT_LITTLE_FINGER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RIGHT_LITTLE_FINGER", "Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition>(JNIEnv.GetStaticObjectField(class_ref, RIGHT_LITTLE_FINGER_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr RIGHT_LOWER_PALM_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.FingerPosition']/field[@name='RIGHT_LOWER_PALM']"
            [Register ("RIGHT_LOWER_PALM")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition RightLowerPalm {
                get {
                    if (RIGHT_LOWER_PALM_jfieldId == IntPtr.Zero) {
                        RIGHT_LOWER_PALM_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RIGHT_LOWER_PALM", "Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition>(JNIEnv.GetStaticObjectField(class_ref, RIGHT_LOWER_PALM_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr RIGHT_MIDDLE_AND_RING_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.FingerPosition']/field[@name='RIGHT_MIDDLE_AND_RING']"
            [Register ("RIGHT_MIDDLE_AND_RING")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition RightMiddleAndRing {
                get {
                    if (RIGHT_MIDDLE_AND_RING_jfieldId == IntPtr.Zero) {
                        RIGHT_MIDDLE_AND_RING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RIGHT_MIDDLE_AND_RING", "Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition>(JNIEnv.GetStaticObjectField(class_ref, RIGHT_MIDDLE_AND_RING_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr RIGHT_MIDDLE_AND_RING_AND_LITTLE_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.FingerPosition']/field[@name='RIGHT_MIDDLE_AND_RING_AND_LITTLE']"
            [Register ("RIGHT_MIDDLE_AND_RING_AND_LITTLE")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition RightMiddleAndRingAndLittle {
                get {
                    if (RIGHT_MIDDLE_AND_RING_AND_LITTLE_jfieldId == IntPtr.Zero) {
                        RIGHT_MIDDLE_AND_RING_AND_LITTLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RIGHT_MIDDLE_AND_RING_AND_LITTLE", "Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition>(JNIEnv.GetStaticObjectField(class_ref, RIGHT_MIDDLE_AND_RING_AND_LITTLE_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr RIGHT_MIDDLE_FINGER_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.FingerPosition']/field[@name='RIGHT_MIDDLE_FINGER']"
            [Register ("RIGHT_MIDDLE_FINGER")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition RightMiddleFinger {
                get {
                    if (RIGHT_MIDDLE_FINGER_jfieldId == IntPtr.Zero) {
                        RIGHT_MIDDLE_FINGER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RIGHT_MIDDLE_FINGER", "Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition>(JNIEnv.GetStaticObjectField(class_ref, RIGHT_MIDDLE_FINGER_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr RIGHT_OTHER_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.FingerPosition']/field[@name='RIGHT_OTHER']"
            [Register ("RIGHT_OTHER")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition RightOther {
                get {
                    if (RIGHT_OTHER_jfieldId == IntPtr.Zero) {
                        RIGHT_OTHER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RIGHT_OTHER", "Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition>(JNIEnv.GetStaticObjectField(class_ref, RIGHT_OTHER_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr RIGHT_RING_AND_LITTLE_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.FingerPosition']/field[@name='RIGHT_RING_AND_LITTLE']"
            [Register ("RIGHT_RING_AND_LITTLE")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition RightRingAndLittle {
                get {
                    if (RIGHT_RING_AND_LITTLE_jfieldId == IntPtr.Zero) {
                        RIGHT_RING_AND_LITTLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RIGHT_RING_AND_LITTLE", "Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition>(JNIEnv.GetStaticObjectField(class_ref, RIGHT_RING_AND_LITTLE_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr RIGHT_RING_FINGER_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.FingerPosition']/field[@name='RIGHT_RING_FINGER']"
            [Register ("RIGHT_RING_FINGER")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition RightRingFinger {
                get {
                    if (RIGHT_RING_FINGER_jfieldId == IntPtr.Zero) {
                        RIGHT_RING_FINGER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RIGHT_RING_FINGER", "Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition>(JNIEnv.GetStaticObjectField(class_ref, RIGHT_RING_FINGER_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr RIGHT_THENAR_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.FingerPosition']/field[@name='RIGHT_THENAR']"
            [Register ("RIGHT_THENAR")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition RightThenar {
                get {
                    if (RIGHT_THENAR_jfieldId == IntPtr.Zero) {
                        RIGHT_THENAR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RIGHT_THENAR", "Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition>(JNIEnv.GetStaticObjectField(class_ref, RIGHT_THENAR_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr RIGHT_THUMB_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.FingerPosition']/field[@name='RIGHT_THUMB']"
            [Register ("RIGHT_THUMB")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition RightThumb {
                get {
                    if (RIGHT_THUMB_jfieldId == IntPtr.Zero) {
                        RIGHT_THUMB_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RIGHT_THUMB", "Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition>(JNIEnv.GetStaticObjectField(class_ref, RIGHT_THUMB_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr RIGHT_UPPER_PALM_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.FingerPosition']/field[@name='RIGHT_UPPER_PALM']"
            [Register ("RIGHT_UPPER_PALM")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition RightUpperPalm {
                get {
                    if (RIGHT_UPPER_PALM_jfieldId == IntPtr.Zero) {
                        RIGHT_UPPER_PALM_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RIGHT_UPPER_PALM", "Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition>(JNIEnv.GetStaticObjectField(class_ref, RIGHT_UPPER_PALM_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr RIGHT_WRITERS_PALM_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.FingerPosition']/field[@name='RIGHT_WRITERS_PALM']"
            [Register ("RIGHT_WRITERS_PALM")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition RightWritersPalm {
                get {
                    if (RIGHT_WRITERS_PALM_jfieldId == IntPtr.Zero) {
                        RIGHT_WRITERS_PALM_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RIGHT_WRITERS_PALM", "Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition>(JNIEnv.GetStaticObjectField(class_ref, RIGHT_WRITERS_PALM_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// UNKNOWN and UNKNOWN_PALM below are two different Java constants. A test against one
            /// of them never matches the other.
            /// </summary>
            static IntPtr UNKNOWN_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.FingerPosition']/field[@name='UNKNOWN']"
            [Register ("UNKNOWN")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition Unknown {
                get {
                    if (UNKNOWN_jfieldId == IntPtr.Zero) {
                        UNKNOWN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UNKNOWN", "Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition>(JNIEnv.GetStaticObjectField(class_ref, UNKNOWN_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// This is the last FingerPosition constant. Like every getter in these enums, it
            /// returns null only when the Java static field itself holds null.
            /// </summary>
            static IntPtr UNKNOWN_PALM_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.FingerPosition']/field[@name='UNKNOWN_PALM']"
            [Register ("UNKNOWN_PALM")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition UnknownPalm {
                get {
                    if (UNKNOWN_PALM_jfieldId == IntPtr.Zero) {
                        UNKNOWN_PALM_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UNKNOWN_PALM", "Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition>(JNIEnv.GetStaticObjectField(class_ref, UNKNOWN_PALM_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImageFormat']"
        [global::Android.Runtime.Register ("com/quarobex/ibscancommon/IBCommon$ImageFormat", DoNotGenerateAcw=true)]
        public sealed class ImageFormat : global::Java.Lang.Enum {
            /// <summary>
            /// The same enum wrapper pattern again, bound to IBCommon$ImageFormat.
            /// ImageDataExt.ImageFormat stores one of these values to record how its image bytes
            /// are laid out.
            /// </summary>
            internal new static IntPtr java_class_handle;
            internal new static IntPtr class_ref {
                get {
                    return Android.Runtime.JNIEnv.FindClass ("com/quarobex/ibscancommon/IBCommon$ImageFormat", ref java_class_handle);
                }
            }
            protected override IntPtr ThresholdClass {
                get { return class_ref; }
            }

            protected override global::System.Type ThresholdType {
                get { return typeof (ImageFormat); }
            }

            /// <summary>
            /// The constructor is internal, as in the other enums. ImageFormat values reach C# only
            /// from Java, through the members below or through ImageDataExt.ImageFormat.
            /// </summary>
            internal ImageFormat (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

            /// <summary>
            /// A round trip with this enum: `int c = ImageFormat.Png.ToCode();` and then
            /// `ImageFormat.FromCode(c)` asks Java to map c back. The result is whatever Java's
            /// fromCode returns for it, null included.
            /// </summary>
            static IntPtr id_fromCode_I;
            // Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImageFormat']/method[@name='fromCode' and count(parameter)=1 and parameter[1][@type='int']]"
            [Register ("fromCode", "(I)Lcom/quarobex/ibscancommon/IBCommon$ImageFormat;", "")]
            public static unsafe global::Com.Quarobex.Ibscancommon.IBCommon.ImageFormat FromCode (int code)
            {
                if (id_fromCode_I == IntPtr.Zero)
                    id_fromCode_I = JNIEnv.GetStaticMethodID (class_ref, "fromCode", "(I)Lcom/quarobex/ibscancommon/IBCommon$ImageFormat;");
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (code);
                // Each enum's fromCode signature names its own return type, here
                // IBCommon$ImageFormat. JNI matches on that return type, so copying this line from
                // another enum without changing the signature makes the lookup fail.
                global::Com.Quarobex.Ibscancommon.IBCommon.ImageFormat __ret = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.ImageFormat> (JNIEnv.CallStaticObjectMethod  (class_ref, id_fromCode_I, __args), JniHandleOwnership.TransferLocalRef);
                return __ret;
            }

            /// <summary>
            /// Each ToCode call reads the format's code from Java again. The only thing cached on
            /// the managed side is the method ID.
            /// </summary>
            static IntPtr id_toCode;
            // Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImageFormat']/method[@name='toCode' and count(parameter)=0]"
            [Register ("toCode", "()I", "")]
            public unsafe int ToCode ()
            {
                if (id_toCode == IntPtr.Zero)
                    id_toCode = JNIEnv.GetMethodID (class_ref, "toCode", "()I");
                int __ret = JNIEnv.CallIntMethod (Handle, id_toCode);
                return __ret;
            }

            static IntPtr id_valueOf_Ljava_lang_String_;
            // Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImageFormat']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
            [Register ("valueOf", "(Ljava/lang/String;)Lcom/quarobex/ibscancommon/IBCommon$ImageFormat;", "")]
            public static unsafe global::Com.Quarobex.Ibscancommon.IBCommon.ImageFormat ValueOf (string name)
            {
                if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
                    id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/quarobex/ibscancommon/IBCommon$ImageFormat;");
                // String ownership works as in the other ValueOf methods: this code creates the
                // Java string, so this code deletes it, once the Java call has finished with it.
                IntPtr native_name = JNIEnv.NewString (name);
                try {
                    JValue* __args = stackalloc JValue [1];
                    __args [0] = new JValue (native_name);
                    global::Com.Quarobex.Ibscancommon.IBCommon.ImageFormat __ret = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.ImageFormat> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                    return __ret;
                } finally {
                    JNIEnv.DeleteLocalRef (native_name);
                }
            }

            static IntPtr id_values;
            // Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImageFormat']/method[@name='values' and count(parameter)=0]"
            [Register ("values", "()[Lcom/quarobex/ibscancommon/IBCommon$ImageFormat;", "")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.ImageFormat[] Values ()
            {
                if (id_values == IntPtr.Zero)
                    id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/quarobex/ibscancommon/IBCommon$ImageFormat;");
                // Each call asks Java again and converts the result into a managed array. If the
                // list is needed often, keep the returned array instead of calling Values
                // repeatedly.
                return (global::Com.Quarobex.Ibscancommon.IBCommon.ImageFormat[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Quarobex.Ibscancommon.IBCommon.ImageFormat));
            }

            /// <summary>
            /// BIT_PACKED and NO_BIT_PACKING are two separate Java values. Code that tests for one
            /// of them does not match the other.
            /// </summary>
            static IntPtr BIT_PACKED_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImageFormat']/field[@name='BIT_PACKED']"
            [Register ("BIT_PACKED")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.ImageFormat BitPacked {
                get {
                    if (BIT_PACKED_jfieldId == IntPtr.Zero) {
                        BIT_PACKED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BIT_PACKED", "Lcom/quarobex/ibscancommon/IBCommon$ImageFormat;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.ImageFormat>(JNIEnv.GetStaticObjectField(class_ref, BIT_PACKED_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// JPEG2000_LOSSLESS and JPEG2000_LOSSY differ only in their suffix. Each lookup string
            /// must keep the right suffix, or the wrong constant is read, or none at all.
            /// </summary>
            static IntPtr JPEG2000_LOSSLESS_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImageFormat']/field[@name='JPEG2000_LOSSLESS']"
            [Register ("JPEG2000_LOSSLESS")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.ImageFormat Jpeg2000Lossless {
                get {
                    if (JPEG2000_LOSSLESS_jfieldId == IntPtr.Zero) {
                        JPEG2000_LOSSLESS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "JPEG2000_LOSSLESS", "Lcom/quarobex/ibscancommon/IBCommon$ImageFormat;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.ImageFormat>(JNIEnv.GetStaticObjectField(class_ref, JPEG2000_LOSSLESS_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr JPEG2000_LOSSY_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImageFormat']/field[@name='JPEG2000_LOSSY']"
            [Register ("JPEG2000_LOSSY")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.ImageFormat Jpeg2000Lossy {
                get {
                    if (JPEG2000_LOSSY_jfieldId == IntPtr.Zero) {
                        JPEG2000_LOSSY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "JPEG2000_LOSSY", "Lcom/quarobex/ibscancommon/IBCommon$ImageFormat;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.ImageFormat>(JNIEnv.GetStaticObjectField(class_ref, JPEG2000_LOSSY_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr JPEG_LOSSY_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImageFormat']/field[@name='JPEG_LOSSY']"
            [Register ("JPEG_LOSSY")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.ImageFormat JpegLossy {
                get {
                    if (JPEG_LOSSY_jfieldId == IntPtr.Zero) {
                        JPEG_LOSSY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "JPEG_LOSSY", "Lcom/quarobex/ibscancommon/IBCommon$ImageFormat;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.ImageFormat>(JNIEnv.GetStaticObjectField(class_ref, JPEG_LOSSY_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr NO_BIT_PACKING_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImageFormat']/field[@name='NO_BIT_PACKING']"
            [Register ("NO_BIT_PACKING")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.ImageFormat NoBitPacking {
                get {
                    if (NO_BIT_PACKING_jfieldId == IntPtr.Zero) {
                        NO_BIT_PACKING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NO_BIT_PACKING", "Lcom/quarobex/ibscancommon/IBCommon$ImageFormat;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.ImageFormat>(JNIEnv.GetStaticObjectField(class_ref, NO_BIT_PACKING_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr PNG_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImageFormat']/field[@name='PNG']"
            [Register ("PNG")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.ImageFormat Png {
                get {
                    if (PNG_jfieldId == IntPtr.Zero) {
                        PNG_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PNG", "Lcom/quarobex/ibscancommon/IBCommon$ImageFormat;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.ImageFormat>(JNIEnv.GetStaticObjectField(class_ref, PNG_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// WSQ is the last ImageFormat constant. As everywhere in these enums, its ID field is
            /// set on the first read and only reused after that.
            /// </summary>
            static IntPtr WSQ_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImageFormat']/field[@name='WSQ']"
            [Register ("WSQ")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.ImageFormat Wsq {
                get {
                    if (WSQ_jfieldId == IntPtr.Zero) {
                        WSQ_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "WSQ", "Lcom/quarobex/ibscancommon/IBCommon$ImageFormat;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.ImageFormat>(JNIEnv.GetStaticObjectField(class_ref, WSQ_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImageDataExt']"
        [global::Android.Runtime.Register ("com/quarobex/ibscancommon/IBCommon$ImageDataExt", DoNotGenerateAcw=true)]
        public class ImageDataExt : global::Java.Lang.Object {
            /// <summary>
            /// ImageDataExt wraps a Java class, not an enum, whose public fields describe one
            /// image: its bytes, format, size, sampling, bit depth, and the finger, impression and
            /// device it came from. Each property below reads or writes one Java field directly, so
            /// a change made here is seen at once by Java code that holds the same object.
            /// </summary>
            internal new static IntPtr java_class_handle;
            internal new static IntPtr class_ref {
                get {
                    return Android.Runtime.JNIEnv.FindClass ("com/quarobex/ibscancommon/IBCommon$ImageDataExt", ref java_class_handle);
                }
            }

            /// <summary>
            /// Tells the base class which Java class this wrapper binds, as in the enums. Unlike
            /// them, ImageDataExt is not sealed, so a managed subclass would make this check matter
            /// for dispatch.
            /// </summary>
            protected override IntPtr ThresholdClass {
                get { return class_ref; }
            }

            protected override global::System.Type ThresholdType {
                get { return typeof (ImageDataExt); }
            }

            /// <summary>
            /// This protected constructor is the only one, so C# code gets an ImageDataExt by
            /// wrapping an existing Java object rather than by creating one. Unlike the sealed
            /// enums, the class can be subclassed.
            /// </summary>
            protected ImageDataExt (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

            /// <summary>
            /// bitDepth is a Java byte, which is signed, so it maps to sbyte with a range of -128
            /// to 127. A depth of 8 reads back as 8, but the bits of 200 read back as -56, and
            /// writing an int depth needs an explicit (sbyte) cast.
            /// </summary>
            static IntPtr bitDepth_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImageDataExt']/field[@name='bitDepth']"
            [Register ("bitDepth")]
            public sbyte BitDepth {
                get {
                    // The getter and setter share one cached ID. Whichever runs first resolves it,
                    // so reads and writes can happen in any order.
                    if (bitDepth_jfieldId == IntPtr.Zero)
                        bitDepth_jfieldId = JNIEnv.GetFieldID (class_ref, "bitDepth", "B");
                    // Each read fetches the value from Java on every access, and the managed side
                    // never keeps a copy. A later change made by Java is therefore seen on the
                    // next read.
                    return JNIEnv.GetByteField (Handle, bitDepth_jfieldId);
                }
                // Setting goes straight to the Java object. There is no managed copy to update,
                // and no check on the value beyond its sbyte type.
                set {
                    if (bitDepth_jfieldId == IntPtr.Zero)
                        bitDepth_jfieldId = JNIEnv.GetFieldID (class_ref, "bitDepth", "B");
                    // The sbyte type of value selects the SetField overload that writes a Java
                    // byte, which matches the field's B signature.
                    JNIEnv.SetField (Handle, bitDepth_jfieldId, value);
                }
            }

            /// <summary>
            /// Object-typed fields return a wrapper for whatever Java object the field holds, or
            /// null when it is unset. Reading one makes a field read and a GetObject call each
            /// time.
            /// </summary>
            static IntPtr captureDeviceTechId_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImageDataExt']/field[@name='captureDeviceTechId']"
            [Register ("captureDeviceTechId")]
            public global::Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId CaptureDeviceTechId {
                get {
                    if (captureDeviceTechId_jfieldId == IntPtr.Zero)
                        captureDeviceTechId_jfieldId = JNIEnv.GetFieldID (class_ref, "captureDeviceTechId", "Lcom/quarobex/ibscancommon/IBCommon$CaptureDeviceTechId;");
                    // GetObjectField returns a new local reference, and GetObject takes it over
                    // through TransferLocalRef. The returned CaptureDeviceTechId stays valid after
                    // that local reference is gone.
                    return global::Java.Lang.Object.GetObject<Com.Quarobex.Ibscancommon.IBCommon.CaptureDeviceTechId> (JNIEnv.GetObjectField (Handle, captureDeviceTechId_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
                // The setter mirrors the getter's lazy ID lookup, so a set can be the first access
                // to this field.
                set {
                    if (captureDeviceTechId_jfieldId == IntPtr.Zero)
                        captureDeviceTechId_jfieldId = JNIEnv.GetFieldID (class_ref, "captureDeviceTechId", "Lcom/quarobex/ibscancommon/IBCommon$CaptureDeviceTechId;");
                    // ToLocalJniHandle gives a fresh local reference to the value's Java object,
                    // or a zero handle for null. The setter owns that reference and must release
                    // it. Setting null stores a Java null in the field.
                    IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                    try {
                        // The C# property type is what keeps anything but a CaptureDeviceTechId
                        // out of this field. The JNI call itself only receives a bare handle.
                        JNIEnv.SetField (Handle, captureDeviceTechId_jfieldId, native_value);
                    } finally {
                        // After SetField, the Java field holds its own reference to the object, so
                        // deleting this local one does not clear the field. The finally block runs
                        // even if SetField throws.
                        JNIEnv.DeleteLocalRef (native_value);
                    }
                }
            }

            /// <summary>
            /// captureDeviceTypeId is a Java short, a signed 16-bit value, so IDs above 32767 read
            /// back negative: the bits 0xFFFF read as -1. A caller that wants the unsigned value
            /// can convert with (ushort)value, which turns -1 back into 65535.
            /// </summary>
            static IntPtr captureDeviceTypeId_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImageDataExt']/field[@name='captureDeviceTypeId']"
            [Register ("captureDeviceTypeId")]
            public short CaptureDeviceTypeId {
                get {
                    if (captureDeviceTypeId_jfieldId == IntPtr.Zero)
                        captureDeviceTypeId_jfieldId = JNIEnv.GetFieldID (class_ref, "captureDeviceTypeId", "S");
                    // GetShortField matches the field's S signature. The value read here is always
                    // in the range -32768 to 32767.
                    return JNIEnv.GetShortField (Handle, captureDeviceTypeId_jfieldId);
                }
                set {
                    if (captureDeviceTypeId_jfieldId == IntPtr.Zero)
                        captureDeviceTypeId_jfieldId = JNIEnv.GetFieldID (class_ref, "captureDeviceTypeId", "S");
                    JNIEnv.SetField (Handle, captureDeviceTypeId_jfieldId, value);
                }
            }

            /// <summary>
            /// Handled like CaptureDeviceTypeId, but with its own cached ID. Both fields have the S
            /// type, so JNI cannot tell them apart by type: swapping the two name strings would
            /// quietly read and write the other field.
            /// </summary>
            static IntPtr captureDeviceVendorId_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImageDataExt']/field[@name='captureDeviceVendorId']"
            [Register ("captureDeviceVendorId")]
            public short CaptureDeviceVendorId {
                get {
                    if (captureDeviceVendorId_jfieldId == IntPtr.Zero)
                        captureDeviceVendorId_jfieldId = JNIEnv.GetFieldID (class_ref, "captureDeviceVendorId", "S");
                    return JNIEnv.GetShortField (Handle, captureDeviceVendorId_jfieldId);
                }
                set {
                    if (captureDeviceVendorId_jfieldId == IntPtr.Zero)
                        captureDeviceVendorId_jfieldId = JNIEnv.GetFieldID (class_ref, "captureDeviceVendorId", "S");
                    JNIEnv.SetField (Handle, captureDeviceVendorId_jfieldId, value);
                }
            }

            /// <summary>
            /// Holds a FingerPosition. Reading it while Java has left the field unset gives null,
            /// so check before calling ToCode on the result.
            /// </summary>
            static IntPtr fingerPosition_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImageDataExt']/field[@name='fingerPosition']"
            [Register ("fingerPosition")]
            public global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition FingerPosition {
                get {
                    if (fingerPosition_jfieldId == IntPtr.Zero)
                        fingerPosition_jfieldId = JNIEnv.GetFieldID (class_ref, "fingerPosition", "Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;");
                    // The read takes the same TransferLocalRef path as the other enum fields. Two
                    // reads return wrappers for the same Java constant if nothing changed the
                    // field in between.
                    return global::Java.Lang.Object.GetObject<Com.Quarobex.Ibscancommon.IBCommon.FingerPosition> (JNIEnv.GetObjectField (Handle, fingerPosition_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
                set {
                    if (fingerPosition_jfieldId == IntPtr.Zero)
                        fingerPosition_jfieldId = JNIEnv.GetFieldID (class_ref, "fingerPosition", "Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;");
                    // Ownership is the same as in the CaptureDeviceTechId setter: create a local
                    // reference, store it in the field, and delete it in finally.
                    IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                    try {
                        JNIEnv.SetField (Handle, fingerPosition_jfieldId, native_value);
                    } finally {
                        JNIEnv.DeleteLocalRef (native_value);
                    }
                }
            }

            /// <summary>
            /// imageData is a Java byte array exposed as IList&lt;byte&gt;. Java bytes are signed
            /// but the list presents them as byte with the bits unchanged, so a Java -1 appears
            /// here as 255 and a Java -128 as 128.
            /// </summary>
            static IntPtr imageData_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImageDataExt']/field[@name='imageData']"
            [Register ("imageData")]
            public global::System.Collections.Generic.IList<byte> ImageData {
                get {
                    if (imageData_jfieldId == IntPtr.Zero)
                        imageData_jfieldId = JNIEnv.GetFieldID (class_ref, "imageData", "[B");
                    // FromJniHandle wraps the array the field holds and takes over its local
                    // reference. Every read of ImageData goes back through JNI, so store the
                    // result once rather than reading ImageData inside a per-byte loop.
                    return global::Android.Runtime.JavaArray<byte>.FromJniHandle (JNIEnv.GetObjectField (Handle, imageData_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
                set {
                    if (imageData_jfieldId == IntPtr.Zero)
                        imageData_jfieldId = JNIEnv.GetFieldID (class_ref, "imageData", "[B");
                    // Setting passes a local reference to a Java byte array for the list. A list
                    // not already backed by Java has its contents carried over into a new Java
                    // array, which for a large image touches every byte, so set the complete data
                    // once.
                    IntPtr native_value = global::Android.Runtime.JavaArray<byte>.ToLocalJniHandle (value);
                    try {
                        JNIEnv.SetField (Handle, imageData_jfieldId, native_value);
                    } finally {
                        // Once SetField has run, the Java field refers to the array itself.
                        // Deleting the local reference here therefore leaves the stored image in
                        // place.
                        JNIEnv.DeleteLocalRef (native_value);
                    }
                }
            }

            /// <summary>
            /// Records which ImageFormat applies to ImageData. The two are separate fields, and
            /// setting one never changes the other, so a caller who replaces the bytes must also
            /// set the matching format.
            /// </summary>
            static IntPtr imageFormat_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImageDataExt']/field[@name='imageFormat']"
            [Register ("imageFormat")]
            public global::Com.Quarobex.Ibscancommon.IBCommon.ImageFormat ImageFormat {
                get {
                    if (imageFormat_jfieldId == IntPtr.Zero)
                        imageFormat_jfieldId = JNIEnv.GetFieldID (class_ref, "imageFormat", "Lcom/quarobex/ibscancommon/IBCommon$ImageFormat;");
                    return global::Java.Lang.Object.GetObject<Com.Quarobex.Ibscancommon.IBCommon.ImageFormat> (JNIEnv.GetObjectField (Handle, imageFormat_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
                set {
                    if (imageFormat_jfieldId == IntPtr.Zero)
                        imageFormat_jfieldId = JNIEnv.GetFieldID (class_ref, "imageFormat", "Lcom/quarobex/ibscancommon/IBCommon$ImageFormat;");
                    IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                    try {
                        JNIEnv.SetField (Handle, imageFormat_jfieldId, native_value);
                    } finally {
                        JNIEnv.DeleteLocalRef (native_value);
                    }
                }
            }

            /// <summary>
            /// ImageSamplingX and ImageSamplingY, like the scan sampling pair further down, are
            /// separate short fields. This wrapper computes nothing from them and keeps no link
            /// between X and Y.
            /// </summary>
            static IntPtr imageSamplingX_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImageDataExt']/field[@name='imageSamplingX']"
            [Register ("imageSamplingX")]
            public short ImageSamplingX {
                get {
                    if (imageSamplingX_jfieldId == IntPtr.Zero)
                        imageSamplingX_jfieldId = JNIEnv.GetFieldID (class_ref, "imageSamplingX", "S");
                    return JNIEnv.GetShortField (Handle, imageSamplingX_jfieldId);
                }
                set {
                    if (imageSamplingX_jfieldId == IntPtr.Zero)
                        imageSamplingX_jfieldId = JNIEnv.GetFieldID (class_ref, "imageSamplingX", "S");
                    JNIEnv.SetField (Handle, imageSamplingX_jfieldId, value);
                }
            }

            /// <summary>
            /// Read and written independently of ImageSamplingX. Setting one axis never changes the
            /// other.
            /// </summary>
            static IntPtr imageSamplingY_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImageDataExt']/field[@name='imageSamplingY']"
            [Register ("imageSamplingY")]
            public short ImageSamplingY {
                get {
                    if (imageSamplingY_jfieldId == IntPtr.Zero)
                        imageSamplingY_jfieldId = JNIEnv.GetFieldID (class_ref, "imageSamplingY", "S");
                    return JNIEnv.GetShortField (Handle, imageSamplingY_jfieldId);
                }
                set {
                    if (imageSamplingY_jfieldId == IntPtr.Zero)
                        imageSamplingY_jfieldId = JNIEnv.GetFieldID (class_ref, "imageSamplingY", "S");
                    JNIEnv.SetField (Handle, imageSamplingY_jfieldId, value);
                }
            }

            /// <summary>
            /// The image size fields are signed shorts, so the largest dimension that reads back
            /// positive is 32767. A width of 40000 written as (short)40000 is stored as -25536 and
            /// reads back that way.
            /// </summary>
            static IntPtr imageSizeX_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImageDataExt']/field[@name='imageSizeX']"
            [Register ("imageSizeX")]
            public short ImageSizeX {
                get {
                    if (imageSizeX_jfieldId == IntPtr.Zero)
                        imageSizeX_jfieldId = JNIEnv.GetFieldID (class_ref, "imageSizeX", "S");
                    return JNIEnv.GetShortField (Handle, imageSizeX_jfieldId);
                }
                set {
                    if (imageSizeX_jfieldId == IntPtr.Zero)
                        imageSizeX_jfieldId = JNIEnv.GetFieldID (class_ref, "imageSizeX", "S");
                    // Setting ImageSizeX neither resizes nor checks ImageData, so keeping the size
                    // and the bytes consistent is up to the caller. If each pixel took one byte, a
                    // 500 by 600 image would need ImageData.Count to be 500 * 600 = 300000.
                    JNIEnv.SetField (Handle, imageSizeX_jfieldId, value);
                }
            }

            static IntPtr imageSizeY_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImageDataExt']/field[@name='imageSizeY']"
            [Register ("imageSizeY")]
            public short ImageSizeY {
                get {
                    if (imageSizeY_jfieldId == IntPtr.Zero)
                        imageSizeY_jfieldId = JNIEnv.GetFieldID (class_ref, "imageSizeY", "S");
                    return JNIEnv.GetShortField (Handle, imageSizeY_jfieldId);
                }
                set {
                    if (imageSizeY_jfieldId == IntPtr.Zero)
                        imageSizeY_jfieldId = JNIEnv.GetFieldID (class_ref, "imageSizeY", "S");
                    JNIEnv.SetField (Handle, imageSizeY_jfieldId, value);
                }
            }

            /// <summary>
            /// Refers to the ImpressionType enum declared after this class; in C#, declaration
            /// order does not matter. The JNI signature names IBCommon$ImpressionType, so the Java
            /// field must be declared with exactly that type.
            /// </summary>
            static IntPtr impressionType_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImageDataExt']/field[@name='impressionType']"
            [Register ("impressionType")]
            public global::Com.Quarobex.Ibscancommon.IBCommon.ImpressionType ImpressionType {
                get {
                    if (impressionType_jfieldId == IntPtr.Zero)
                        impressionType_jfieldId = JNIEnv.GetFieldID (class_ref, "impressionType", "Lcom/quarobex/ibscancommon/IBCommon$ImpressionType;");
                    return global::Java.Lang.Object.GetObject<Com.Quarobex.Ibscancommon.IBCommon.ImpressionType> (JNIEnv.GetObjectField (Handle, impressionType_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
                set {
                    if (impressionType_jfieldId == IntPtr.Zero)
                        impressionType_jfieldId = JNIEnv.GetFieldID (class_ref, "impressionType", "Lcom/quarobex/ibscancommon/IBCommon$ImpressionType;");
                    IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                    try {
                        JNIEnv.SetField (Handle, impressionType_jfieldId, native_value);
                    } finally {
                        JNIEnv.DeleteLocalRef (native_value);
                    }
                }
            }

            /// <summary>
            /// scaleUnit is another signed Java byte. It is returned exactly as stored, and this
            /// wrapper gives it no meaning and never relates it to the sampling fields.
            /// </summary>
            static IntPtr scaleUnit_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImageDataExt']/field[@name='scaleUnit']"
            [Register ("scaleUnit")]
            public sbyte ScaleUnit {
                get {
                    if (scaleUnit_jfieldId == IntPtr.Zero)
                        scaleUnit_jfieldId = JNIEnv.GetFieldID (class_ref, "scaleUnit", "B");
                    // Same sbyte range rule as BitDepth: a value above 127 on the Java side reads
                    // back negative here.
                    return JNIEnv.GetByteField (Handle, scaleUnit_jfieldId);
                }
                set {
                    if (scaleUnit_jfieldId == IntPtr.Zero)
                        scaleUnit_jfieldId = JNIEnv.GetFieldID (class_ref, "scaleUnit", "B");
                    JNIEnv.SetField (Handle, scaleUnit_jfieldId, value);
                }
            }

            /// <summary>
            /// Scan sampling and image sampling are four separate short fields. Nothing here keeps
            /// ScanSamplingX equal to ImageSamplingX, so copying a record means setting both pairs.
            /// </summary>
            static IntPtr scanSamplingX_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImageDataExt']/field[@name='scanSamplingX']"
            [Register ("scanSamplingX")]
            public short ScanSamplingX {
                get {
                    if (scanSamplingX_jfieldId == IntPtr.Zero)
                        scanSamplingX_jfieldId = JNIEnv.GetFieldID (class_ref, "scanSamplingX", "S");
                    return JNIEnv.GetShortField (Handle, scanSamplingX_jfieldId);
                }
                set {
                    if (scanSamplingX_jfieldId == IntPtr.Zero)
                        scanSamplingX_jfieldId = JNIEnv.GetFieldID (class_ref, "scanSamplingX", "S");
                    JNIEnv.SetField (Handle, scanSamplingX_jfieldId, value);
                }
            }

            /// <summary>
            /// This is the last field of ImageDataExt. Every property in the class follows one
            /// rule: a lazy ID lookup on the first get or set, then a direct JNI read or write on
            /// Handle, with no managed copy of the value.
            /// </summary>
            static IntPtr scanSamplingY_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImageDataExt']/field[@name='scanSamplingY']"
            [Register ("scanSamplingY")]
            public short ScanSamplingY {
                get {
                    if (scanSamplingY_jfieldId == IntPtr.Zero)
                        scanSamplingY_jfieldId = JNIEnv.GetFieldID (class_ref, "scanSamplingY", "S");
                    return JNIEnv.GetShortField (Handle, scanSamplingY_jfieldId);
                }
                set {
                    if (scanSamplingY_jfieldId == IntPtr.Zero)
                        scanSamplingY_jfieldId = JNIEnv.GetFieldID (class_ref, "scanSamplingY", "S");
                    JNIEnv.SetField (Handle, scanSamplingY_jfieldId, value);
                }
            }

        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImpressionType']"
        [global::Android.Runtime.Register ("com/quarobex/ibscancommon/IBCommon$ImpressionType", DoNotGenerateAcw=true)]
        public sealed class ImpressionType : global::Java.Lang.Enum {
            /// <summary>
            /// The last enum wrapper, bound to IBCommon$ImpressionType. It is the type of
            /// ImageDataExt.ImpressionType and follows the same lookup and ownership rules as the
            /// enums above.
            /// </summary>
            internal new static IntPtr java_class_handle;
            internal new static IntPtr class_ref {
                get {
                    return Android.Runtime.JNIEnv.FindClass ("com/quarobex/ibscancommon/IBCommon$ImpressionType", ref java_class_handle);
                }
            }
            protected override IntPtr ThresholdClass {
                get { return class_ref; }
            }

            protected override global::System.Type ThresholdType {
                get { return typeof (ImpressionType); }
            }

            /// <summary>
            /// The constructor is internal again. ImpressionType values come from the static
            /// properties, FromCode, ValueOf, Values, or ImageDataExt.ImpressionType.
            /// </summary>
            internal ImpressionType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

            /// <summary>
            /// Turns a stored integer back into a value. The int goes to Java unchanged, and the
            /// result may be null; ImageDataExt.ImpressionType also accepts null when that result
            /// is assigned back to it.
            /// </summary>
            static IntPtr id_fromCode_I;
            // Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImpressionType']/method[@name='fromCode' and count(parameter)=1 and parameter[1][@type='int']]"
            [Register ("fromCode", "(I)Lcom/quarobex/ibscancommon/IBCommon$ImpressionType;", "")]
            public static unsafe global::Com.Quarobex.Ibscancommon.IBCommon.ImpressionType FromCode (int code)
            {
                if (id_fromCode_I == IntPtr.Zero)
                    id_fromCode_I = JNIEnv.GetStaticMethodID (class_ref, "fromCode", "(I)Lcom/quarobex/ibscancommon/IBCommon$ImpressionType;");
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (code);
                // The result goes through the same GetObject path as the other enums, so a Java
                // exception thrown by fromCode surfaces from this line.
                global::Com.Quarobex.Ibscancommon.IBCommon.ImpressionType __ret = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.ImpressionType> (JNIEnv.CallStaticObjectMethod  (class_ref, id_fromCode_I, __args), JniHandleOwnership.TransferLocalRef);
                return __ret;
            }

            /// <summary>
            /// ToCode and FromCode are the only link between these values and plain integers. The
            /// managed side never derives a code from the order of the properties or from Java's
            /// ordinal.
            /// </summary>
            static IntPtr id_toCode;
            // Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImpressionType']/method[@name='toCode' and count(parameter)=0]"
            [Register ("toCode", "()I", "")]
            public unsafe int ToCode ()
            {
                if (id_toCode == IntPtr.Zero)
                    id_toCode = JNIEnv.GetMethodID (class_ref, "toCode", "()I");
                int __ret = JNIEnv.CallIntMethod (Handle, id_toCode);
                return __ret;
            }

            static IntPtr id_valueOf_Ljava_lang_String_;
            // Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImpressionType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
            [Register ("valueOf", "(Ljava/lang/String;)Lcom/quarobex/ibscancommon/IBCommon$ImpressionType;", "")]
            public static unsafe global::Com.Quarobex.Ibscancommon.IBCommon.ImpressionType ValueOf (string name)
            {
                if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
                    id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/quarobex/ibscancommon/IBCommon$ImpressionType;");
                // Creating the Java string before the try means a failure here leaves nothing for
                // the finally block to delete. Once the string exists, it is always released.
                IntPtr native_name = JNIEnv.NewString (name);
                try {
                    JValue* __args = stackalloc JValue [1];
                    __args [0] = new JValue (native_name);
                    global::Com.Quarobex.Ibscancommon.IBCommon.ImpressionType __ret = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.ImpressionType> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                    return __ret;
                } finally {
                    JNIEnv.DeleteLocalRef (native_name);
                }
            }

            static IntPtr id_values;
            // Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImpressionType']/method[@name='values' and count(parameter)=0]"
            [Register ("values", "()[Lcom/quarobex/ibscancommon/IBCommon$ImpressionType;", "")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.ImpressionType[] Values ()
            {
                if (id_values == IntPtr.Zero)
                    id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/quarobex/ibscancommon/IBCommon$ImpressionType;");
                // Values is how code lists every ImpressionType, for example to offer a choice.
                // Each element wraps one Java constant and can be assigned directly to
                // ImageDataExt.ImpressionType.
                return (global::Com.Quarobex.Ibscancommon.IBCommon.ImpressionType[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Quarobex.Ibscancommon.IBCommon.ImpressionType));
            }

            /// <summary>
            /// The LATENT_ constants start here. Like every constant in these enums, each is read
            /// from its Java static field on demand, through an ID cached on first use.
            /// </summary>
            static IntPtr LATENT_IMPRESSION_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImpressionType']/field[@name='LATENT_IMPRESSION']"
            [Register ("LATENT_IMPRESSION")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.ImpressionType LatentImpression {
                get {
                    if (LATENT_IMPRESSION_jfieldId == IntPtr.Zero) {
                        LATENT_IMPRESSION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LATENT_IMPRESSION", "Lcom/quarobex/ibscancommon/IBCommon$ImpressionType;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.ImpressionType>(JNIEnv.GetStaticObjectField(class_ref, LATENT_IMPRESSION_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr LATENT_LIFT_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImpressionType']/field[@name='LATENT_LIFT']"
            [Register ("LATENT_LIFT")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.ImpressionType LatentLift {
                get {
                    if (LATENT_LIFT_jfieldId == IntPtr.Zero) {
                        LATENT_LIFT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LATENT_LIFT", "Lcom/quarobex/ibscancommon/IBCommon$ImpressionType;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.ImpressionType>(JNIEnv.GetStaticObjectField(class_ref, LATENT_LIFT_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr LATENT_PALM_IMPRESSION_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImpressionType']/field[@name='LATENT_PALM_IMPRESSION']"
            [Register ("LATENT_PALM_IMPRESSION")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.ImpressionType LatentPalmImpression {
                get {
                    if (LATENT_PALM_IMPRESSION_jfieldId == IntPtr.Zero) {
                        LATENT_PALM_IMPRESSION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LATENT_PALM_IMPRESSION", "Lcom/quarobex/ibscancommon/IBCommon$ImpressionType;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.ImpressionType>(JNIEnv.GetStaticObjectField(class_ref, LATENT_PALM_IMPRESSION_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr LATENT_PALM_LIFT_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImpressionType']/field[@name='LATENT_PALM_LIFT']"
            [Register ("LATENT_PALM_LIFT")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.ImpressionType LatentPalmLift {
                get {
                    if (LATENT_PALM_LIFT_jfieldId == IntPtr.Zero) {
                        LATENT_PALM_LIFT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LATENT_PALM_LIFT", "Lcom/quarobex/ibscancommon/IBCommon$ImpressionType;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.ImpressionType>(JNIEnv.GetStaticObjectField(class_ref, LATENT_PALM_LIFT_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr LATENT_PALM_PHOTO_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImpressionType']/field[@name='LATENT_PALM_PHOTO']"
            [Register ("LATENT_PALM_PHOTO")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.ImpressionType LatentPalmPhoto {
                get {
                    if (LATENT_PALM_PHOTO_jfieldId == IntPtr.Zero) {
                        LATENT_PALM_PHOTO_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LATENT_PALM_PHOTO", "Lcom/quarobex/ibscancommon/IBCommon$ImpressionType;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.ImpressionType>(JNIEnv.GetStaticObjectField(class_ref, LATENT_PALM_PHOTO_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr LATENT_PALM_TRACING_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImpressionType']/field[@name='LATENT_PALM_TRACING']"
            [Register ("LATENT_PALM_TRACING")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.ImpressionType LatentPalmTracing {
                get {
                    if (LATENT_PALM_TRACING_jfieldId == IntPtr.Zero) {
                        LATENT_PALM_TRACING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LATENT_PALM_TRACING", "Lcom/quarobex/ibscancommon/IBCommon$ImpressionType;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.ImpressionType>(JNIEnv.GetStaticObjectField(class_ref, LATENT_PALM_TRACING_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr LATENT_PHOTO_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImpressionType']/field[@name='LATENT_PHOTO']"
            [Register ("LATENT_PHOTO")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.ImpressionType LatentPhoto {
                get {
                    if (LATENT_PHOTO_jfieldId == IntPtr.Zero) {
                        LATENT_PHOTO_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LATENT_PHOTO", "Lcom/quarobex/ibscancommon/IBCommon$ImpressionType;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.ImpressionType>(JNIEnv.GetStaticObjectField(class_ref, LATENT_PHOTO_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr LATENT_TRACING_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImpressionType']/field[@name='LATENT_TRACING']"
            [Register ("LATENT_TRACING")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.ImpressionType LatentTracing {
                get {
                    if (LATENT_TRACING_jfieldId == IntPtr.Zero) {
                        LATENT_TRACING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LATENT_TRACING", "Lcom/quarobex/ibscancommon/IBCommon$ImpressionType;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.ImpressionType>(JNIEnv.GetStaticObjectField(class_ref, LATENT_TRACING_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// The C# name copies the Java constant LIVE_SCAN_OPTICAL_CONTRCTLESS_PLAIN letter for
            /// letter. ValueOf and the field lookup both need that exact Java spelling.
            /// </summary>
            static IntPtr LIVE_SCAN_OPTICAL_CONTRCTLESS_PLAIN_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImpressionType']/field[@name='LIVE_SCAN_OPTICAL_CONTRCTLESS_PLAIN']"
            [Register ("LIVE_SCAN_OPTICAL_CONTRCTLESS_PLAIN")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.ImpressionType LiveScanOpticalContrctlessPlain {
                get {
                    if (LIVE_SCAN_OPTICAL_CONTRCTLESS_PLAIN_jfieldId == IntPtr.Zero) {
                        LIVE_SCAN_OPTICAL_CONTRCTLESS_PLAIN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LIVE_SCAN_OPTICAL_CONTRCTLESS_PLAIN", "Lcom/quarobex/ibscancommon/IBCommon$ImpressionType;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.ImpressionType>(JNIEnv.GetStaticObjectField(class_ref, LIVE_SCAN_OPTICAL_CONTRCTLESS_PLAIN_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr LIVE_SCAN_PALM_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImpressionType']/field[@name='LIVE_SCAN_PALM']"
            [Register ("LIVE_SCAN_PALM")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.ImpressionType LiveScanPalm {
                get {
                    if (LIVE_SCAN_PALM_jfieldId == IntPtr.Zero) {
                        LIVE_SCAN_PALM_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LIVE_SCAN_PALM", "Lcom/quarobex/ibscancommon/IBCommon$ImpressionType;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.ImpressionType>(JNIEnv.GetStaticObjectField(class_ref, LIVE_SCAN_PALM_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// LIVE_SCAN_ and NONLIVE_SCAN_ variants are separate Java constants. A test for plain
            /// impressions that should cover both kinds has to check LiveScanPlain and
            /// NonliveScanPlain.
            /// </summary>
            static IntPtr LIVE_SCAN_PLAIN_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImpressionType']/field[@name='LIVE_SCAN_PLAIN']"
            [Register ("LIVE_SCAN_PLAIN")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.ImpressionType LiveScanPlain {
                get {
                    if (LIVE_SCAN_PLAIN_jfieldId == IntPtr.Zero) {
                        LIVE_SCAN_PLAIN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LIVE_SCAN_PLAIN", "Lcom/quarobex/ibscancommon/IBCommon$ImpressionType;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.ImpressionType>(JNIEnv.GetStaticObjectField(class_ref, LIVE_SCAN_PLAIN_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr LIVE_SCAN_ROLLED_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImpressionType']/field[@name='LIVE_SCAN_ROLLED']"
            [Register ("LIVE_SCAN_ROLLED")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.ImpressionType LiveScanRolled {
                get {
                    if (LIVE_SCAN_ROLLED_jfieldId == IntPtr.Zero) {
                        LIVE_SCAN_ROLLED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LIVE_SCAN_ROLLED", "Lcom/quarobex/ibscancommon/IBCommon$ImpressionType;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.ImpressionType>(JNIEnv.GetStaticObjectField(class_ref, LIVE_SCAN_ROLLED_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr LIVE_SCAN_SWIPE_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImpressionType']/field[@name='LIVE_SCAN_SWIPE']"
            [Register ("LIVE_SCAN_SWIPE")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.ImpressionType LiveScanSwipe {
                get {
                    if (LIVE_SCAN_SWIPE_jfieldId == IntPtr.Zero) {
                        LIVE_SCAN_SWIPE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LIVE_SCAN_SWIPE", "Lcom/quarobex/ibscancommon/IBCommon$ImpressionType;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.ImpressionType>(JNIEnv.GetStaticObjectField(class_ref, LIVE_SCAN_SWIPE_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr LIVE_SCAN_VERTICAL_ROLL_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImpressionType']/field[@name='LIVE_SCAN_VERTICAL_ROLL']"
            [Register ("LIVE_SCAN_VERTICAL_ROLL")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.ImpressionType LiveScanVerticalRoll {
                get {
                    if (LIVE_SCAN_VERTICAL_ROLL_jfieldId == IntPtr.Zero) {
                        LIVE_SCAN_VERTICAL_ROLL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LIVE_SCAN_VERTICAL_ROLL", "Lcom/quarobex/ibscancommon/IBCommon$ImpressionType;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.ImpressionType>(JNIEnv.GetStaticObjectField(class_ref, LIVE_SCAN_VERTICAL_ROLL_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr NONLIVE_SCAN_PALM_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImpressionType']/field[@name='NONLIVE_SCAN_PALM']"
            [Register ("NONLIVE_SCAN_PALM")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.ImpressionType NonliveScanPalm {
                get {
                    if (NONLIVE_SCAN_PALM_jfieldId == IntPtr.Zero) {
                        NONLIVE_SCAN_PALM_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NONLIVE_SCAN_PALM", "Lcom/quarobex/ibscancommon/IBCommon$ImpressionType;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.ImpressionType>(JNIEnv.GetStaticObjectField(class_ref, NONLIVE_SCAN_PALM_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr NONLIVE_SCAN_PLAIN_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImpressionType']/field[@name='NONLIVE_SCAN_PLAIN']"
            [Register ("NONLIVE_SCAN_PLAIN")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.ImpressionType NonliveScanPlain {
                get {
                    if (NONLIVE_SCAN_PLAIN_jfieldId == IntPtr.Zero) {
                        NONLIVE_SCAN_PLAIN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NONLIVE_SCAN_PLAIN", "Lcom/quarobex/ibscancommon/IBCommon$ImpressionType;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.ImpressionType>(JNIEnv.GetStaticObjectField(class_ref, NONLIVE_SCAN_PLAIN_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr NONLIVE_SCAN_ROLLED_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImpressionType']/field[@name='NONLIVE_SCAN_ROLLED']"
            [Register ("NONLIVE_SCAN_ROLLED")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.ImpressionType NonliveScanRolled {
                get {
                    if (NONLIVE_SCAN_ROLLED_jfieldId == IntPtr.Zero) {
                        NONLIVE_SCAN_ROLLED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NONLIVE_SCAN_ROLLED", "Lcom/quarobex/ibscancommon/IBCommon$ImpressionType;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.ImpressionType>(JNIEnv.GetStaticObjectField(class_ref, NONLIVE_SCAN_ROLLED_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// OTHER and UNKNOWN below are two separate values. Comparing a value with one of them
            /// does not match the other.
            /// </summary>
            static IntPtr OTHER_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImpressionType']/field[@name='OTHER']"
            [Register ("OTHER")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.ImpressionType Other {
                get {
                    if (OTHER_jfieldId == IntPtr.Zero) {
                        OTHER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "OTHER", "Lcom/quarobex/ibscancommon/IBCommon$ImpressionType;");
                    }
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.ImpressionType>(JNIEnv.GetStaticObjectField(class_ref, OTHER_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            static IntPtr UNKNOWN_jfieldId;
            // Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscancommon']/class[@name='IBCommon.ImpressionType']/field[@name='UNKNOWN']"
            [Register ("UNKNOWN")]
            public static global::Com.Quarobex.Ibscancommon.IBCommon.ImpressionType Unknown {
                get {
                    if (UNKNOWN_jfieldId == IntPtr.Zero) {
                        UNKNOWN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UNKNOWN", "Lcom/quarobex/ibscancommon/IBCommon$ImpressionType;");
                    }
                    // This is the last constant getter. Like the others, it returns null only if
                    // the Java static field itself holds null.
                    return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.ImpressionType>(JNIEnv.GetStaticObjectField(class_ref, UNKNOWN_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

        }
    }
}
