/*
 * Exposes the Java enum PropertyId to C# by reading its static constants and calling its methods
 * through JNI. Each member first resolves the Java class through class_ref, which keeps a class
 * handle in java_class_handle, then looks up a field or method id once and keeps it in a static
 * field that holds zero until that first lookup. Java references come back as local references and
 * are handed to wrappers with TransferLocalRef, so callers never delete them. Constants are read
 * from Java on every access, not copied into managed fields.
 */
using System;
using Android.Runtime;

namespace Com.Quarobex.Ibscanultimate {
	public partial class IBScanDevice : global::Java.Lang.Object {
		// Metadata.xml XPath class reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/class[@name='PropertyId']"
		public sealed partial class PropertyId : global::Java.Lang.Enum {


			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/class[@name='PropertyId']/field[@name='ROLL_MODE']"
			[Register ("ROLL_MODE")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.PropertyId RollMode {
				// Looks up the static field id on first use, then reads the Java constant on every
				// call; the id belongs to the class, so it stays valid for all later calls.
				get {
					// Zero marks an id not yet looked up; if two threads race here, both fetch and
					// store the same id, so the plain check costs at most one extra lookup.
					if (ROLL_MODE_jfieldId == IntPtr.Zero)
						ROLL_MODE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ROLL_MODE", "Lcom/quarobex/ibscanultimate/IBScanDevice$PropertyId;");
					// GetStaticObjectField returns a local reference; TransferLocalRef gives it to
					// the wrapper, which releases it, so no DeleteLocalRef follows.
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.PropertyId>(JNIEnv.GetStaticObjectField (class_ref, ROLL_MODE_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/class[@name='PropertyId']/field[@name='SERIAL_NUMBER']"
			[Register ("SERIAL_NUMBER")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.PropertyId SerialNumber {
				// The field name and the type signature in the lookup must match the Java
				// declaration exactly, or the first read of the property fails.
				get {
					if (SERIAL_NUMBER_jfieldId == IntPtr.Zero)
						SERIAL_NUMBER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SERIAL_NUMBER", "Lcom/quarobex/ibscanultimate/IBScanDevice$PropertyId;");
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.PropertyId>(JNIEnv.GetStaticObjectField (class_ref, SERIAL_NUMBER_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/class[@name='PropertyId']/field[@name='SERVICE_DATE']"
			[Register ("SERVICE_DATE")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.PropertyId ServiceDate {
				// Java enum constants are single instances, so every read of ServiceDate refers to
				// the same Java object and two results compare equal with Equals.
				get {
					if (SERVICE_DATE_jfieldId == IntPtr.Zero)
						SERVICE_DATE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SERVICE_DATE", "Lcom/quarobex/ibscanultimate/IBScanDevice$PropertyId;");
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.PropertyId>(JNIEnv.GetStaticObjectField (class_ref, SERVICE_DATE_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/class[@name='PropertyId']/field[@name='START_POSITION_OF_ROLLING_AREA']"
			[Register ("START_POSITION_OF_ROLLING_AREA")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.PropertyId StartPositionOfRollingArea {
				get {
					if (START_POSITION_OF_ROLLING_AREA_jfieldId == IntPtr.Zero)
						START_POSITION_OF_ROLLING_AREA_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "START_POSITION_OF_ROLLING_AREA", "Lcom/quarobex/ibscanultimate/IBScanDevice$PropertyId;");
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.PropertyId>(JNIEnv.GetStaticObjectField (class_ref, START_POSITION_OF_ROLLING_AREA_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/class[@name='PropertyId']/field[@name='START_ROLL_WITHOUT_LOCK']"
			[Register ("START_ROLL_WITHOUT_LOCK")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.PropertyId StartRollWithoutLock {
				get {
					if (START_ROLL_WITHOUT_LOCK_jfieldId == IntPtr.Zero)
						START_ROLL_WITHOUT_LOCK_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "START_ROLL_WITHOUT_LOCK", "Lcom/quarobex/ibscanultimate/IBScanDevice$PropertyId;");
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.PropertyId>(JNIEnv.GetStaticObjectField (class_ref, START_ROLL_WITHOUT_LOCK_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/class[@name='PropertyId']/field[@name='SUPER_DRY_MODE']"
			[Register ("SUPER_DRY_MODE")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.PropertyId SuperDryMode {
				get {
					if (SUPER_DRY_MODE_jfieldId == IntPtr.Zero)
						SUPER_DRY_MODE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SUPER_DRY_MODE", "Lcom/quarobex/ibscanultimate/IBScanDevice$PropertyId;");
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.PropertyId>(JNIEnv.GetStaticObjectField (class_ref, SUPER_DRY_MODE_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/class[@name='PropertyId']/field[@name='VENDOR_ID']"
			[Register ("VENDOR_ID")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.PropertyId VendorId {
				get {
					if (VENDOR_ID_jfieldId == IntPtr.Zero)
						VENDOR_ID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VENDOR_ID", "Lcom/quarobex/ibscanultimate/IBScanDevice$PropertyId;");
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.PropertyId>(JNIEnv.GetStaticObjectField (class_ref, VENDOR_ID_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/class[@name='PropertyId']/field[@name='WARNING_MESSAGE_INVALID_AREA']"
			[Register ("WARNING_MESSAGE_INVALID_AREA")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.PropertyId WarningMessageInvalidArea {
				get {
					if (WARNING_MESSAGE_INVALID_AREA_jfieldId == IntPtr.Zero)
						WARNING_MESSAGE_INVALID_AREA_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "WARNING_MESSAGE_INVALID_AREA", "Lcom/quarobex/ibscanultimate/IBScanDevice$PropertyId;");
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.PropertyId>(JNIEnv.GetStaticObjectField (class_ref, WARNING_MESSAGE_INVALID_AREA_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/class[@name='PropertyId']/field[@name='WET_FINGER_DETECT_LEVEL']"
			[Register ("WET_FINGER_DETECT_LEVEL")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.PropertyId WetFingerDetectLevel {
				get {
					if (WET_FINGER_DETECT_LEVEL_jfieldId == IntPtr.Zero)
						WET_FINGER_DETECT_LEVEL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "WET_FINGER_DETECT_LEVEL", "Lcom/quarobex/ibscanultimate/IBScanDevice$PropertyId;");
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.PropertyId>(JNIEnv.GetStaticObjectField (class_ref, WET_FINGER_DETECT_LEVEL_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/class[@name='PropertyId']/field[@name='WET_FINGER_DETECT_LEVEL_THRESHOLD']"
			[Register ("WET_FINGER_DETECT_LEVEL_THRESHOLD")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.PropertyId WetFingerDetectLevelThreshold {
				get {
					if (WET_FINGER_DETECT_LEVEL_THRESHOLD_jfieldId == IntPtr.Zero)
						WET_FINGER_DETECT_LEVEL_THRESHOLD_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "WET_FINGER_DETECT_LEVEL_THRESHOLD", "Lcom/quarobex/ibscanultimate/IBScanDevice$PropertyId;");
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.PropertyId>(JNIEnv.GetStaticObjectField (class_ref, WET_FINGER_DETECT_LEVEL_THRESHOLD_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Uses the JNI class name, with '$' separating the nested class; FindClass fills
			/// java_class_handle on the first call and returns that handle afterwards, so all id
			/// lookups share one class reference.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/quarobex/ibscanultimate/IBScanDevice$PropertyId", ref java_class_handle);
				}
			}

			/// <summary>
			/// Tells the Java.Lang.Object base which Java class and managed type this wrapper
			/// binds, which the base uses when deciding how to call into Java.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (PropertyId); }
			}

			/// <summary>
			/// Wraps an existing Java enum instance; transfer states whether the wrapper takes over
			/// and frees the given reference.
			/// </summary>
			internal PropertyId (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Calls the static Java method fromCode(int) and wraps the constant it returns, with
			/// the method id cached like the field ids.
			/// </summary>
			[Register ("fromCode", "(I)Lcom/quarobex/ibscanultimate/IBScanDevice$PropertyId;", "")]
			protected static unsafe Com.Quarobex.Ibscanultimate.IBScanDevice.PropertyId FromCode (int code)
			{
				if (id_fromCode_I == IntPtr.Zero)
					id_fromCode_I = JNIEnv.GetStaticMethodID (class_ref, "fromCode", "(I)Lcom/quarobex/ibscanultimate/IBScanDevice$PropertyId;");
				// The argument buffer lives on the stack and is only read during the JNI call, so
				// it needs no cleanup.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (code);
				return global::Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanDevice.PropertyId> (JNIEnv.CallStaticObjectMethod  (class_ref, id_fromCode_I, __args), JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Instance call on this constant's Handle that returns Java's int unchanged; nothing
			/// is computed on the managed side.
			/// </summary>
			[Register ("toCode", "()I", "")]
			protected int ToCode ()
			{
				if (id_toCode == IntPtr.Zero)
					id_toCode = JNIEnv.GetMethodID (class_ref, "toCode", "()I");
				return JNIEnv.CallIntMethod (Handle, id_toCode);
			}

			/// <summary>
			/// Maps a constant name to its constant through Java's valueOf; for example
			/// ValueOf("ROLL_MODE") gives the same constant as RollMode, while a name that matches
			/// no constant makes Java throw, and that error surfaces from this call.
			/// </summary>
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/quarobex/ibscanultimate/IBScanDevice$PropertyId;", "")]
			public static unsafe global::Com.Quarobex.Ibscanultimate.IBScanDevice.PropertyId ValueOf (string name)
			{
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/quarobex/ibscanultimate/IBScanDevice$PropertyId;");
				// This Java string is a local reference owned here, not by a wrapper, so the
				// finally block deletes it even when valueOf throws.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_name);
					var __rm = global::Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanDevice.PropertyId> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					return __rm;
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			/// <summary>
			/// Java's values() returns a new array of all constants in declaration order; GetArray
			/// turns it into a managed array of wrappers and, with TransferLocalRef, releases the
			/// Java array reference.
			/// </summary>
			[Register ("values", "()[Lcom/quarobex/ibscanultimate/IBScanDevice$PropertyId;", "")]
			public static unsafe global::Com.Quarobex.Ibscanultimate.IBScanDevice.PropertyId[] Values ()
			{
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/quarobex/ibscanultimate/IBScanDevice$PropertyId;");
				return (global::Com.Quarobex.Ibscanultimate.IBScanDevice.PropertyId[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Quarobex.Ibscanultimate.IBScanDevice.PropertyId));
			}
		}
	}
}
