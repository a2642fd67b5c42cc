/*
 * Binds the Java enum of per-finger quality states. It has eight static properties, each reading
 * one Java enum constant through JNI and returning it wrapped as a managed FingerQualityState.
 * Each property resolves its field ID against class_ref on first read and keeps it in its own
 * static IntPtr, so later reads go straight to GetStaticObjectField. By name, the constants cover
 * a finger being absent, three grades, and four cases that say which side of the capture area a
 * finger crosses. The constructor only wraps an existing Java reference and is reached through
 * GetObject.
 */
using System;
using Android.Runtime;

namespace Com.Quarobex.Ibscanultimate {
	public partial class IBScanDevice {
		// Metadata.xml XPath class reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.FingerQualityState']"
		/// <summary>
		/// Quality of each finger on the platen while a capture runs, reported by
		/// IBScanDeviceListener.DeviceFingerQualityChanged. ValueOf and Values are in the other piece
		/// of this enum (IBScanDevice.5.cs).
		/// </summary>
		[Register ("com/quarobex/ibscanultimate/IBScanDevice$FingerQualityState", DoNotGenerateAcw=true)]
		public sealed partial class FingerQualityState : global::Java.Lang.Enum {

			/// <summary>
			/// No finger on this position of the platen.
			/// </summary>
			static IntPtr FINGER_NOT_PRESENT_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.FingerQualityState']/field[@name='FINGER_NOT_PRESENT']"
			[Register ("FINGER_NOT_PRESENT")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.FingerQualityState FingerNotPresent {
				// Every read crosses JNI, so code that checks one state repeatedly can read the
				// property once and keep the result.
				get {
					// JNI never returns a zero ID for a field it finds, so IntPtr.Zero can only
					// mean the lookup has not yet succeeded.
					if (FINGER_NOT_PRESENT_jfieldId == IntPtr.Zero)
						FINGER_NOT_PRESENT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FINGER_NOT_PRESENT", "Lcom/quarobex/ibscanultimate/IBScanDevice$FingerQualityState;");
					// The descriptor must name FingerQualityState and not the sibling
					// FingerCountState. A getter copied between the two enums without changing it
					// would fail the lookup.
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.FingerQualityState> (JNIEnv.GetStaticObjectField (class_ref, FINGER_NOT_PRESENT_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// One cached ID per constant, in the same pattern as the field above; the grade
			/// constants follow one after another.
			/// </summary>
			static IntPtr GOOD_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.FingerQualityState']/field[@name='GOOD']"
			[Register ("GOOD")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.FingerQualityState Good {
				// Returns a wrapper around the Java constant, with the local reference handed over
				// through TransferLocalRef.
				get {
					if (GOOD_jfieldId == IntPtr.Zero)
						GOOD_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "GOOD", "Lcom/quarobex/ibscanultimate/IBScanDevice$FingerQualityState;");
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.FingerQualityState> (JNIEnv.GetStaticObjectField (class_ref, GOOD_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Cached ID for the middle grade; it stays IntPtr.Zero until Fair is first read.
			/// </summary>
			static IntPtr FAIR_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.FingerQualityState']/field[@name='FAIR']"
			[Register ("FAIR")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.FingerQualityState Fair {
				get {
					if (FAIR_jfieldId == IntPtr.Zero)
						FAIR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FAIR", "Lcom/quarobex/ibscanultimate/IBScanDevice$FingerQualityState;");
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.FingerQualityState> (JNIEnv.GetStaticObjectField (class_ref, FAIR_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Cached ID for the lowest grade; it stays IntPtr.Zero until Poor is first read.
			/// </summary>
			static IntPtr POOR_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.FingerQualityState']/field[@name='POOR']"
			[Register ("POOR")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.FingerQualityState Poor {
				// A failed lookup leaves the slot at IntPtr.Zero, so the next read tries again
				// instead of reusing a bad ID.
				get {
					if (POOR_jfieldId == IntPtr.Zero)
						POOR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "POOR", "Lcom/quarobex/ibscanultimate/IBScanDevice$FingerQualityState;");
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.FingerQualityState> (JNIEnv.GetStaticObjectField (class_ref, POOR_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The finger is partly outside the capture area, at the top.
			/// </summary>
			static IntPtr INVALID_AREA_TOP_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.FingerQualityState']/field[@name='INVALID_AREA_TOP']"
			[Register ("INVALID_AREA_TOP")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.FingerQualityState InvalidAreaTop {
				get {
					if (INVALID_AREA_TOP_jfieldId == IntPtr.Zero)
						INVALID_AREA_TOP_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "INVALID_AREA_TOP", "Lcom/quarobex/ibscanultimate/IBScanDevice$FingerQualityState;");
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.FingerQualityState> (JNIEnv.GetStaticObjectField (class_ref, INVALID_AREA_TOP_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The four area constants each name one side of the capture area: top, left, bottom
			/// and right.
			/// </summary>
			static IntPtr INVALID_AREA_LEFT_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.FingerQualityState']/field[@name='INVALID_AREA_LEFT']"
			[Register ("INVALID_AREA_LEFT")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.FingerQualityState InvalidAreaLeft {
				// Same lazy lookup as the other constants, keyed by the exact Java field name
				// INVALID_AREA_LEFT.
				get {
					if (INVALID_AREA_LEFT_jfieldId == IntPtr.Zero)
						INVALID_AREA_LEFT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "INVALID_AREA_LEFT", "Lcom/quarobex/ibscanultimate/IBScanDevice$FingerQualityState;");
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.FingerQualityState> (JNIEnv.GetStaticObjectField (class_ref, INVALID_AREA_LEFT_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr INVALID_AREA_BOTTOM_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.FingerQualityState']/field[@name='INVALID_AREA_BOTTOM']"
			[Register ("INVALID_AREA_BOTTOM")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.FingerQualityState InvalidAreaBottom {
				get {
					if (INVALID_AREA_BOTTOM_jfieldId == IntPtr.Zero)
						INVALID_AREA_BOTTOM_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "INVALID_AREA_BOTTOM", "Lcom/quarobex/ibscanultimate/IBScanDevice$FingerQualityState;");
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.FingerQualityState> (JNIEnv.GetStaticObjectField (class_ref, INVALID_AREA_BOTTOM_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The last of the area-side constants; its ID is resolved independently of the other
			/// three.
			/// </summary>
			static IntPtr INVALID_AREA_RIGHT_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.FingerQualityState']/field[@name='INVALID_AREA_RIGHT']"
			[Register ("INVALID_AREA_RIGHT")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.FingerQualityState InvalidAreaRight {
				get {
					if (INVALID_AREA_RIGHT_jfieldId == IntPtr.Zero)
						INVALID_AREA_RIGHT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "INVALID_AREA_RIGHT", "Lcom/quarobex/ibscanultimate/IBScanDevice$FingerQualityState;");
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.FingerQualityState> (JNIEnv.GetStaticObjectField (class_ref, INVALID_AREA_RIGHT_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// This class handle is separate from the device class's and from the count enum's,
			/// because each nested enum caches its own Java class.
			/// </summary>
			internal static IntPtr java_class_handle;
			/// <summary>
			/// Hides any other class_ref in scope, so every lookup in this enum resolves against
			/// the enum's own Java class.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/quarobex/ibscanultimate/IBScanDevice$FingerQualityState", ref java_class_handle);
				}
			}

			/// <summary>
			/// Because the class is sealed, GetType() always equals ThresholdType, so the base
			/// never needs a nonvirtual call here.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (FingerQualityState); }
			}

			/// <summary>
			/// Internal, so only the binding creates wrappers; the ownership mode says whether this
			/// object takes over the passed reference.
			/// </summary>
			internal FingerQualityState (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// The method IDs of ValueOf and Values, which are bound in IBScanDevice.5.cs.
			static IntPtr id_valueOf_Ljava_lang_String_;
			static IntPtr id_values;
		}
	}
}
