/*
 * Binds the Java enum of finger-count states to managed code. Each of the four static properties
 * reads one Java enum constant through JNI and returns it wrapped as a managed FingerCountState.
 * ValueOf and Values call the Java enum's own static methods. Every JNI field or method ID is
 * looked up on first use against class_ref and kept in a static IntPtr, where IntPtr.Zero means
 * not yet resolved, so later calls skip the lookup. The Java side owns the constants, so the
 * constructor only wraps an existing reference with an ownership mode and creates nothing.
 */
using System;
using Android.Runtime;

namespace Com.Quarobex.Ibscanultimate {
	public partial class IBScanDevice {
		// Metadata.xml XPath class reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.FingerCountState']"
		/// <summary>
		/// Whether the number of fingers on the platen fits the capture type, reported by
		/// IBScanDeviceListener.DeviceFingerCountChanged.
		/// </summary>
		[Register ("com/quarobex/ibscanultimate/IBScanDevice$FingerCountState", DoNotGenerateAcw=true)]
		public sealed partial class FingerCountState : global::Java.Lang.Enum {

			/// <summary>
			/// As many fingers as the capture type asks for.
			/// </summary>
			static IntPtr FINGER_COUNT_OK_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.FingerCountState']/field[@name='FINGER_COUNT_OK']"
			[Register ("FINGER_COUNT_OK")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.FingerCountState FingerCountOk {
				// GetStaticObjectField returns a JNI local reference. TransferLocalRef hands it to
				// GetObject, which takes it over, so repeated reads do not pile up local
				// references on the calling thread.
				get {
					// The field name and its type descriptor must match the Java class exactly,
					// and the descriptor uses $ because the enum is nested in the device class. On
					// a mismatch, JNI raises NoSuchFieldError instead of returning an ID.
					if (FINGER_COUNT_OK_jfieldId == IntPtr.Zero)
						FINGER_COUNT_OK_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FINGER_COUNT_OK", "Lcom/quarobex/ibscanultimate/IBScanDevice$FingerCountState;");
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.FingerCountState> (JNIEnv.GetStaticObjectField (class_ref, FINGER_COUNT_OK_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Each constant keeps its own ID slot, because field IDs are per field and cannot be
			/// shared between properties.
			/// </summary>
			static IntPtr TOO_MANY_FINGERS_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.FingerCountState']/field[@name='TOO_MANY_FINGERS']"
			[Register ("TOO_MANY_FINGERS")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.FingerCountState TooManyFingers {
				get {
					if (TOO_MANY_FINGERS_jfieldId == IntPtr.Zero)
						TOO_MANY_FINGERS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TOO_MANY_FINGERS", "Lcom/quarobex/ibscanultimate/IBScanDevice$FingerCountState;");
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.FingerCountState> (JNIEnv.GetStaticObjectField (class_ref, TOO_MANY_FINGERS_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr TOO_FEW_FINGERS_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.FingerCountState']/field[@name='TOO_FEW_FINGERS']"
			[Register ("TOO_FEW_FINGERS")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.FingerCountState TooFewFingers {
				get {
					if (TOO_FEW_FINGERS_jfieldId == IntPtr.Zero)
						TOO_FEW_FINGERS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TOO_FEW_FINGERS", "Lcom/quarobex/ibscanultimate/IBScanDevice$FingerCountState;");
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.FingerCountState> (JNIEnv.GetStaticObjectField (class_ref, TOO_FEW_FINGERS_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Something that is not a finger lies on the platen.
			/// </summary>
			static IntPtr NON_FINGER_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.FingerCountState']/field[@name='NON_FINGER']"
			[Register ("NON_FINGER")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.FingerCountState NonFinger {
				get {
					if (NON_FINGER_jfieldId == IntPtr.Zero)
						NON_FINGER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NON_FINGER", "Lcom/quarobex/ibscanultimate/IBScanDevice$FingerCountState;");
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.FingerCountState> (JNIEnv.GetStaticObjectField (class_ref, NON_FINGER_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Receives the global class reference that FindClass stores on the first class_ref
			/// read. While it is held the class stays loaded, which keeps the cached field and
			/// method IDs valid.
			/// </summary>
			internal static IntPtr java_class_handle;
			/// <summary>
			/// Declared here so that the unqualified class_ref inside this enum names the enum's
			/// own Java class and not the enclosing device class.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/quarobex/ibscanultimate/IBScanDevice$FingerCountState", ref java_class_handle);
				}
			}

			/// <summary>
			/// The Java.Lang.Object base compares this against the runtime type to pick virtual or
			/// nonvirtual calls. Because the class is sealed, the runtime type is always
			/// FingerCountState itself.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (FingerCountState); }
			}

			/// <summary>
			/// Reached through GetObject when a Java reference is wrapped; the transfer mode
			/// decides whether this wrapper takes over the reference.
			/// </summary>
			internal FingerCountState (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_valueOf_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.FingerCountState']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/quarobex/ibscanultimate/IBScanDevice$FingerCountState;", "")]
			public static unsafe global::Com.Quarobex.Ibscanultimate.IBScanDevice.FingerCountState ValueOf (string name)
			{
				// The name must equal a Java constant name exactly, for example "TOO_FEW_FINGERS"
				// and not the managed property name "TooFewFingers". Java's valueOf throws for any
				// other string, and that exception surfaces in managed code.
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/quarobex/ibscanultimate/IBScanDevice$FingerCountState;");
				// NewString makes a Java copy of name as a local reference. The finally block
				// deletes it whether the call returns or throws.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					// The one-slot argument array lives on the stack and is valid only for the
					// duration of this call.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_name);
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.FingerCountState> (JNIEnv.CallStaticObjectMethod (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			static IntPtr id_values;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.FingerCountState']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/quarobex/ibscanultimate/IBScanDevice$FingerCountState;", "")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.FingerCountState[] Values ()
			{
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/quarobex/ibscanultimate/IBScanDevice$FingerCountState;");
				// GetArray copies the Java array's elements into a new managed array of wrappers
				// and takes over the array's local reference. Changing the returned array
				// therefore leaves the enum untouched.
				return (global::Com.Quarobex.Ibscanultimate.IBScanDevice.FingerCountState[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Quarobex.Ibscanultimate.IBScanDevice.FingerCountState));
			}
		}
	}
}
