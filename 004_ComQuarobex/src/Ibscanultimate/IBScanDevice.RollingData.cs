/*
 * Wraps a Java object that has an int field rollingLineX and a RollingState field rollingState,
 * exposing both as read-write properties that go straight to the Java object through JNI with
 * field ids looked up once. The int passes by value, while the state crosses as an enum wrapper. A
 * wrapper either adopts an existing Java reference or builds a new Java object through the two-int
 * constructor.
 */
using System;
using Android.Runtime;

namespace Com.Quarobex.Ibscanultimate {
	public partial class IBScanDevice {
		// Metadata.xml XPath class reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/class[@name='RollingData']"
		[global::Android.Runtime.Register ("com/quarobex/ibscanultimate/IBScanDevice$RollingData", DoNotGenerateAcw=true)]
		public class RollingData : global::Java.Lang.Object {

			static IntPtr rollingLineX_jfieldId;
			static IntPtr rollingState_jfieldId;
			internal static IntPtr java_class_handle;
			static IntPtr id_ctor_II;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/class[@name='RollingData']/field[@name='rollingLineX']"
			[Register ("rollingLineX")]
			public int RollingLineX {
				// Reads the live Java field on each access; only the field id is cached, so
				// changes made on the Java side show up at once.
				get {
					if (rollingLineX_jfieldId == IntPtr.Zero)
						rollingLineX_jfieldId = JNIEnv.GetFieldID (class_ref, "rollingLineX", "I");
					return JNIEnv.GetIntField (Handle, rollingLineX_jfieldId);
				}
				set {
					if (rollingLineX_jfieldId == IntPtr.Zero)
						rollingLineX_jfieldId = JNIEnv.GetFieldID (class_ref, "rollingLineX", "I");
					JNIEnv.SetField (Handle, rollingLineX_jfieldId, value);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/class[@name='RollingData']/field[@name='rollingState']"
			[Register ("rollingState")]
			public global::Com.Quarobex.Ibscanultimate.IBScanDevice.RollingState RollingState {
				get {
					if (rollingState_jfieldId == IntPtr.Zero)
						rollingState_jfieldId = JNIEnv.GetFieldID (class_ref, "rollingState", "Lcom/quarobex/ibscanultimate/IBScanDevice$RollingState;");
					// GetObjectField yields a local reference that the returned wrapper takes
					// over; a null Java field comes back as null.
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.RollingState>(JNIEnv.GetObjectField (Handle, rollingState_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (rollingState_jfieldId == IntPtr.Zero)
						rollingState_jfieldId = JNIEnv.GetFieldID (class_ref, "rollingState", "Lcom/quarobex/ibscanultimate/IBScanDevice$RollingState;");
					// ToLocalJniHandle makes a new local reference for the value, which this
					// setter owns and deletes in finally once SetField has stored it.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, rollingState_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/quarobex/ibscanultimate/IBScanDevice$RollingData", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (RollingData); }
			}

			protected RollingData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/class[@name='RollingData']/constructor[@name='IBScanDevice.RollingData' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
			[Register (".ctor", "(II)V", "")]
			protected unsafe RollingData (int rollingStateCode, int rollingLineX) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A non-zero Handle means a Java peer already exists for this instance, so no
				// second Java object is created.
				if (Handle != IntPtr.Zero)
					return;

				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (rollingStateCode);
				__args [1] = new JValue (rollingLineX);
				// A managed subclass needs its own Java type instantiated, so construction goes
				// through that type and the (II)V signature instead of the cached RollingData
				// constructor id.
				if (((object) this).GetType () != typeof (RollingData)) {
					SetHandle (
							JNIEnv.StartCreateInstance (((object) this).GetType (), "(II)V", __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(II)V", __args);
					return;
				}

				// StartCreateInstance allocates the object and FinishCreateInstance runs the Java
				// constructor, so Handle is already set while that constructor runs.
				if (id_ctor_II == IntPtr.Zero)
					id_ctor_II = JNIEnv.GetMethodID (class_ref, "<init>", "(II)V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_II, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_II, __args);
			}
		}
	}
}
