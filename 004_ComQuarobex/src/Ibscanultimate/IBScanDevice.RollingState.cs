/*
 * Binds the Java enum RollingState: its four constants are read through JNI as static fields, and
 * its static fromCode, valueOf and values methods and instance toCode are called through cached
 * method ids. Each static IntPtr starts at zero and is filled on first use, after class_ref has
 * resolved the Java class and kept it in java_class_handle. RollingData's rollingState property
 * returns and accepts these constants.
 */
using System;
using Android.Runtime;

namespace Com.Quarobex.Ibscanultimate {
	public partial class IBScanDevice {
		// Metadata.xml XPath class reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/class[@name='RollingState']"
		[global::Android.Runtime.Register ("com/quarobex/ibscanultimate/IBScanDevice$RollingState", DoNotGenerateAcw=true)]
		public sealed class RollingState : global::Java.Lang.Enum {

			/// <summary>
			/// Field ids for the four constants, each zero until its property is first read.
			/// </summary>
			static IntPtr COMPLETE_ACQUISITION_jfieldId;
			static IntPtr NOT_PRESENT_jfieldId;
			static IntPtr RESULT_IMAGE_jfieldId;
			static IntPtr TAKE_ACQUISITION_jfieldId;
			/// <summary>
			/// Class handle filled by FindClass inside class_ref and shared by every lookup in this
			/// type.
			/// </summary>
			internal static IntPtr java_class_handle;
			/// <summary>
			/// Method ids for fromCode, toCode, valueOf and values, each looked up on the first
			/// call of its wrapper.
			/// </summary>
			static IntPtr id_fromCode_I;
			static IntPtr id_toCode;
			static IntPtr id_valueOf_Ljava_lang_String_;
			static IntPtr id_values;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/class[@name='RollingState']/field[@name='COMPLETE_ACQUISITION']"
			[Register ("COMPLETE_ACQUISITION")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.RollingState CompleteAcquisition {
				// Looks up the COMPLETE_ACQUISITION field id once, then reads the constant from
				// Java on every call and wraps the local reference that comes back.
				get {
					if (COMPLETE_ACQUISITION_jfieldId == IntPtr.Zero)
						COMPLETE_ACQUISITION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "COMPLETE_ACQUISITION", "Lcom/quarobex/ibscanultimate/IBScanDevice$RollingState;");
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.RollingState>(JNIEnv.GetStaticObjectField (class_ref, COMPLETE_ACQUISITION_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/class[@name='RollingState']/field[@name='NOT_PRESENT']"
			[Register ("NOT_PRESENT")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.RollingState NotPresent {
				// Constants are single Java instances, so comparing RollingData.RollingState with
				// NotPresent through Equals tells whether that field holds this constant.
				get {
					if (NOT_PRESENT_jfieldId == IntPtr.Zero)
						NOT_PRESENT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NOT_PRESENT", "Lcom/quarobex/ibscanultimate/IBScanDevice$RollingState;");
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.RollingState>(JNIEnv.GetStaticObjectField (class_ref, NOT_PRESENT_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/class[@name='RollingState']/field[@name='RESULT_IMAGE']"
			[Register ("RESULT_IMAGE")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.RollingState ResultImage {
				get {
					if (RESULT_IMAGE_jfieldId == IntPtr.Zero)
						RESULT_IMAGE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RESULT_IMAGE", "Lcom/quarobex/ibscanultimate/IBScanDevice$RollingState;");
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.RollingState>(JNIEnv.GetStaticObjectField (class_ref, RESULT_IMAGE_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/class[@name='RollingState']/field[@name='TAKE_ACQUISITION']"
			[Register ("TAKE_ACQUISITION")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.RollingState TakeAcquisition {
				get {
					if (TAKE_ACQUISITION_jfieldId == IntPtr.Zero)
						TAKE_ACQUISITION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TAKE_ACQUISITION", "Lcom/quarobex/ibscanultimate/IBScanDevice$RollingState;");
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.RollingState>(JNIEnv.GetStaticObjectField (class_ref, TAKE_ACQUISITION_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The nested Java class is named in JNI form with '$'; if the Java class is renamed,
			/// this string and every signature in the type must change with it.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/quarobex/ibscanultimate/IBScanDevice$RollingState", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (RollingState); }
			}

			/// <summary>
			/// Wraps an existing Java reference; with TransferLocalRef the wrapper owns it, so the
			/// caller must not delete it afterwards.
			/// </summary>
			internal RollingState (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			[Register ("fromCode", "(I)Lcom/quarobex/ibscanultimate/IBScanDevice$RollingState;", "")]
			protected static unsafe Com.Quarobex.Ibscanultimate.IBScanDevice.RollingState FromCode (int code)
			{
				if (id_fromCode_I == IntPtr.Zero)
					id_fromCode_I = JNIEnv.GetStaticMethodID (class_ref, "fromCode", "(I)Lcom/quarobex/ibscanultimate/IBScanDevice$RollingState;");
				// The int goes in as the single JValue argument to fromCode, and Java's returned
				// constant is wrapped with its local reference transferred.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (code);
				return global::Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanDevice.RollingState> (JNIEnv.CallStaticObjectMethod  (class_ref, id_fromCode_I, __args), JniHandleOwnership.TransferLocalRef);
			}

			[Register ("toCode", "()I", "")]
			protected int ToCode ()
			{
				if (id_toCode == IntPtr.Zero)
					id_toCode = JNIEnv.GetMethodID (class_ref, "toCode", "()I");
				// Instance call on this constant's Handle; the int is whatever Java's toCode
				// returns.
				return JNIEnv.CallIntMethod (Handle, id_toCode);
			}

			[Register ("valueOf", "(Ljava/lang/String;)Lcom/quarobex/ibscanultimate/IBScanDevice$RollingState;", "")]
			public static unsafe global::Com.Quarobex.Ibscanultimate.IBScanDevice.RollingState ValueOf (string name)
			{
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/quarobex/ibscanultimate/IBScanDevice$RollingState;");
				// Turns the name into a Java string local reference that the finally block deletes
				// whether or not valueOf succeeds; for example ValueOf("NOT_PRESENT") yields the
				// NotPresent constant.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_name);
					var __rm = global::Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanDevice.RollingState> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					return __rm;
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			[Register ("values", "()[Lcom/quarobex/ibscanultimate/IBScanDevice$RollingState;", "")]
			public static unsafe global::Com.Quarobex.Ibscanultimate.IBScanDevice.RollingState[] Values ()
			{
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/quarobex/ibscanultimate/IBScanDevice$RollingState;");
				// values() returns a new Java array on each call, which GetArray turns into a
				// managed array, so changing that array does not affect the enum.
				return (global::Com.Quarobex.Ibscanultimate.IBScanDevice.RollingState[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Quarobex.Ibscanultimate.IBScanDevice.RollingState));
			}
		}
	}
}
