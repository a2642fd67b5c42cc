/*
 * Exposes the Java enum IBScanDevice$EventType as a sealed C# class nested in IBScanDevice, with
 * one static property per Java constant plus the enum's valueOf and values methods. Each property
 * caches the JNI ID of its static field on first read, then fetches and wraps the constant from
 * Java on every read. ValueOf and Values call the enum's static methods through the same class
 * reference. ValueOf expects the Java constant name, such as PREVIEW_IMAGE rather than
 * PreviewImage. Only the binding creates instances from Java references, since the constructor is
 * internal.
 */
using System;
using Android.Runtime;

namespace Com.Quarobex.Ibscanultimate {
	public partial class IBScanDevice {
		// Metadata.xml XPath class reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.EventType']"
		/// <summary>
		/// The device events that EnableEvent switches on or off, one per kind of listener callback.
		/// </summary>
		[Register ("com/quarobex/ibscanultimate/IBScanDevice$EventType", DoNotGenerateAcw=true)]
		public sealed partial class EventType : global::Java.Lang.Enum {

			/// <summary>
			/// Stays IntPtr.Zero until DeviceCount is first read. The JNI field ID then stays valid
			/// while the class is loaded, so it is never looked up again.
			/// </summary>
			static IntPtr DEVICE_COUNT_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.EventType']/field[@name='DEVICE_COUNT']"
			[Register ("DEVICE_COUNT")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.EventType DeviceCount {
				get {
					if (DEVICE_COUNT_jfieldId == IntPtr.Zero)
						DEVICE_COUNT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEVICE_COUNT", "Lcom/quarobex/ibscanultimate/IBScanDevice$EventType;");
					// No wrapper is cached here: every read calls GetStaticObjectField, and
					// TransferLocalRef lets the wrapper take and release the local reference it
					// returns.
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.EventType> (JNIEnv.GetStaticObjectField (class_ref, DEVICE_COUNT_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for COMMUNICATION_BREAK, resolved on the first read of CommunicationBreak
			/// with the same lazy pattern as DeviceCount.
			/// </summary>
			static IntPtr COMMUNICATION_BREAK_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.EventType']/field[@name='COMMUNICATION_BREAK']"
			[Register ("COMMUNICATION_BREAK")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.EventType CommunicationBreak {
				get {
					if (COMMUNICATION_BREAK_jfieldId == IntPtr.Zero)
						COMMUNICATION_BREAK_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "COMMUNICATION_BREAK", "Lcom/quarobex/ibscanultimate/IBScanDevice$EventType;");
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.EventType> (JNIEnv.GetStaticObjectField (class_ref, COMMUNICATION_BREAK_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The Register attribute keeps the Java name PREVIEW_IMAGE, which is also the string
			/// ValueOf accepts for this constant; the C# name PreviewImage is not.
			/// </summary>
			static IntPtr PREVIEW_IMAGE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.EventType']/field[@name='PREVIEW_IMAGE']"
			[Register ("PREVIEW_IMAGE")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.EventType PreviewImage {
				get {
					if (PREVIEW_IMAGE_jfieldId == IntPtr.Zero)
						PREVIEW_IMAGE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PREVIEW_IMAGE", "Lcom/quarobex/ibscanultimate/IBScanDevice$EventType;");
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.EventType> (JNIEnv.GetStaticObjectField (class_ref, PREVIEW_IMAGE_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The lookup uses the enum's own JNI type signature; the name and signature must both
			/// match the Java field, or GetStaticFieldID fails on the first read.
			/// </summary>
			static IntPtr TAKING_ACQUISITION_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.EventType']/field[@name='TAKING_ACQUISITION']"
			[Register ("TAKING_ACQUISITION")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.EventType TakingAcquisition {
				get {
					if (TAKING_ACQUISITION_jfieldId == IntPtr.Zero)
						TAKING_ACQUISITION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TAKING_ACQUISITION", "Lcom/quarobex/ibscanultimate/IBScanDevice$EventType;");
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.EventType> (JNIEnv.GetStaticObjectField (class_ref, TAKING_ACQUISITION_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// COMPLETE_ACQUISITION is resolved independently of TAKING_ACQUISITION; reading one
			/// property does not cache the other's field ID.
			/// </summary>
			static IntPtr COMPLETE_ACQUISITION_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.EventType']/field[@name='COMPLETE_ACQUISITION']"
			[Register ("COMPLETE_ACQUISITION")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.EventType CompleteAcquisition {
				get {
					if (COMPLETE_ACQUISITION_jfieldId == IntPtr.Zero)
						COMPLETE_ACQUISITION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "COMPLETE_ACQUISITION", "Lcom/quarobex/ibscanultimate/IBScanDevice$EventType;");
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.EventType> (JNIEnv.GetStaticObjectField (class_ref, COMPLETE_ACQUISITION_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// RESULT_IMAGE and RESULT_IMAGE_EX are separate Java constants with separate cached
			/// IDs; ValueOf("RESULT_IMAGE") returns only the first of them.
			/// </summary>
			static IntPtr RESULT_IMAGE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.EventType']/field[@name='RESULT_IMAGE']"
			[Register ("RESULT_IMAGE")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.EventType ResultImage {
				get {
					if (RESULT_IMAGE_jfieldId == IntPtr.Zero)
						RESULT_IMAGE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RESULT_IMAGE", "Lcom/quarobex/ibscanultimate/IBScanDevice$EventType;");
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.EventType> (JNIEnv.GetStaticObjectField (class_ref, RESULT_IMAGE_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for FINGER_QUALITY, looked up on the first read of FingerQuality.
			/// </summary>
			static IntPtr FINGER_QUALITY_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.EventType']/field[@name='FINGER_QUALITY']"
			[Register ("FINGER_QUALITY")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.EventType FingerQuality {
				get {
					if (FINGER_QUALITY_jfieldId == IntPtr.Zero)
						FINGER_QUALITY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FINGER_QUALITY", "Lcom/quarobex/ibscanultimate/IBScanDevice$EventType;");
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.EventType> (JNIEnv.GetStaticObjectField (class_ref, FINGER_QUALITY_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for FINGER_COUNT; ValueOf("FINGER_COUNT") yields the same constant that
			/// FingerCount reads.
			/// </summary>
			static IntPtr FINGER_COUNT_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.EventType']/field[@name='FINGER_COUNT']"
			[Register ("FINGER_COUNT")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.EventType FingerCount {
				get {
					if (FINGER_COUNT_jfieldId == IntPtr.Zero)
						FINGER_COUNT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FINGER_COUNT", "Lcom/quarobex/ibscanultimate/IBScanDevice$EventType;");
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.EventType> (JNIEnv.GetStaticObjectField (class_ref, FINGER_COUNT_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for INIT_PROGRESS, cached on the first read of InitProgress.
			/// </summary>
			static IntPtr INIT_PROGRESS_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.EventType']/field[@name='INIT_PROGRESS']"
			[Register ("INIT_PROGRESS")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.EventType InitProgress {
				get {
					if (INIT_PROGRESS_jfieldId == IntPtr.Zero)
						INIT_PROGRESS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "INIT_PROGRESS", "Lcom/quarobex/ibscanultimate/IBScanDevice$EventType;");
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.EventType> (JNIEnv.GetStaticObjectField (class_ref, INIT_PROGRESS_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for CLEAR_PLATEN_AT_CAPTURE, resolved on the first read of
			/// ClearPlatenAtCapture.
			/// </summary>
			static IntPtr CLEAR_PLATEN_AT_CAPTURE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.EventType']/field[@name='CLEAR_PLATEN_AT_CAPTURE']"
			[Register ("CLEAR_PLATEN_AT_CAPTURE")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.EventType ClearPlatenAtCapture {
				get {
					if (CLEAR_PLATEN_AT_CAPTURE_jfieldId == IntPtr.Zero)
						CLEAR_PLATEN_AT_CAPTURE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CLEAR_PLATEN_AT_CAPTURE", "Lcom/quarobex/ibscanultimate/IBScanDevice$EventType;");
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.EventType> (JNIEnv.GetStaticObjectField (class_ref, CLEAR_PLATEN_AT_CAPTURE_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for ASYNC_OPEN_DEVICE, resolved on the first read of AsyncOpenDevice.
			/// </summary>
			static IntPtr ASYNC_OPEN_DEVICE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.EventType']/field[@name='ASYNC_OPEN_DEVICE']"
			[Register ("ASYNC_OPEN_DEVICE")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.EventType AsyncOpenDevice {
				get {
					if (ASYNC_OPEN_DEVICE_jfieldId == IntPtr.Zero)
						ASYNC_OPEN_DEVICE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ASYNC_OPEN_DEVICE", "Lcom/quarobex/ibscanultimate/IBScanDevice$EventType;");
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.EventType> (JNIEnv.GetStaticObjectField (class_ref, ASYNC_OPEN_DEVICE_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for NOTIFY_MESSAGE, cached after the first read of NotifyMessage.
			/// </summary>
			static IntPtr NOTIFY_MESSAGE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.EventType']/field[@name='NOTIFY_MESSAGE']"
			[Register ("NOTIFY_MESSAGE")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.EventType NotifyMessage {
				get {
					if (NOTIFY_MESSAGE_jfieldId == IntPtr.Zero)
						NOTIFY_MESSAGE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NOTIFY_MESSAGE", "Lcom/quarobex/ibscanultimate/IBScanDevice$EventType;");
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.EventType> (JNIEnv.GetStaticObjectField (class_ref, NOTIFY_MESSAGE_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for RESULT_IMAGE_EX, independent of the one RESULT_IMAGE uses.
			/// </summary>
			static IntPtr RESULT_IMAGE_EX_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.EventType']/field[@name='RESULT_IMAGE_EX']"
			[Register ("RESULT_IMAGE_EX")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.EventType ResultImageEx {
				get {
					if (RESULT_IMAGE_EX_jfieldId == IntPtr.Zero)
						RESULT_IMAGE_EX_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RESULT_IMAGE_EX", "Lcom/quarobex/ibscanultimate/IBScanDevice$EventType;");
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.EventType> (JNIEnv.GetStaticObjectField (class_ref, RESULT_IMAGE_EX_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The Java name is KEYBUTTON and the C# property is Keybutton; ValueOf needs the
			/// upper-case form.
			/// </summary>
			static IntPtr KEYBUTTON_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.EventType']/field[@name='KEYBUTTON']"
			[Register ("KEYBUTTON")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.EventType Keybutton {
				get {
					if (KEYBUTTON_jfieldId == IntPtr.Zero)
						KEYBUTTON_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "KEYBUTTON", "Lcom/quarobex/ibscanultimate/IBScanDevice$EventType;");
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.EventType> (JNIEnv.GetStaticObjectField (class_ref, KEYBUTTON_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Global reference to the nested Java type. The $ in the JNI name marks EventType as
			/// nested inside IBScanDevice.
			/// </summary>
			internal static IntPtr java_class_handle;
			/// <summary>
			/// Within this class, class_ref means the nested Java type, so every field and method
			/// lookup below resolves against IBScanDevice$EventType.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/quarobex/ibscanultimate/IBScanDevice$EventType", ref java_class_handle);
				}
			}

			/// <summary>
			/// The class is sealed, so GetType() always equals ThresholdType, and any inherited
			/// call that compares the two takes the ordinary virtual path.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (EventType); }
			}

			/// <summary>
			/// Internal, because the binding creates wrappers from the references returned by the
			/// property getters, ValueOf and Values; application code cannot construct a constant.
			/// </summary>
			internal EventType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Method ID for the static valueOf, cached on the first call.
			/// </summary>
			static IntPtr id_valueOf_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.EventType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/quarobex/ibscanultimate/IBScanDevice$EventType;", "")]
			public static unsafe global::Com.Quarobex.Ibscanultimate.IBScanDevice.EventType ValueOf (string name)
			{
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/quarobex/ibscanultimate/IBScanDevice$EventType;");
				// The C# string is copied into a new Java string local reference, which the
				// finally block deletes even if valueOf throws.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_name);
					// Java's valueOf matches the exact constant name. ValueOf("FINGER_COUNT")
					// returns the FingerCount constant, while "FingerCount" or a name not in the
					// enum makes Java throw IllegalArgumentException, which arrives here as a
					// managed exception.
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.EventType> (JNIEnv.CallStaticObjectMethod (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			/// <summary>
			/// Method ID for the static values, cached on the first call.
			/// </summary>
			static IntPtr id_values;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.EventType']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/quarobex/ibscanultimate/IBScanDevice$EventType;", "")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.EventType[] Values ()
			{
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/quarobex/ibscanultimate/IBScanDevice$EventType;");
				// GetArray converts the returned Java array into a managed array of wrappers in
				// Java declaration order and releases the array's local reference. Each call
				// returns a new array, so changing it does not affect the enum.
				return (global::Com.Quarobex.Ibscanultimate.IBScanDevice.EventType[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Quarobex.Ibscanultimate.IBScanDevice.EventType));
			}
		}
	}
}
