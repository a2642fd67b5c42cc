/*
 * Wraps a Java object holding eight int fields, x1 to x4 and y1 to y4, and exposes each as a
 * read-write C# property. Each getter and setter resolves its field id once through class_ref,
 * then reads or writes the Java field directly on Handle, so the wrapper keeps no copy of the
 * values. The protected constructor wraps an existing Java reference rather than creating a new
 * object.
 */
using System;
using Android.Runtime;

namespace Com.Quarobex.Ibscanultimate {
	public partial class IBScanDevice {
		// Metadata.xml XPath class reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/class[@name='SegmentPosition']"
		[global::Android.Runtime.Register ("com/quarobex/ibscanultimate/IBScanDevice$SegmentPosition", DoNotGenerateAcw=true)]
		public partial class SegmentPosition : global::Java.Lang.Object {

			/// <summary>
			/// Field ids for the eight fields, each zero until its property is first used; one id
			/// serves every instance because JNI field ids belong to the class, not to an object.
			/// </summary>
			static IntPtr x1_jfieldId;
			static IntPtr x2_jfieldId;
			static IntPtr x3_jfieldId;
			static IntPtr x4_jfieldId;
			static IntPtr y1_jfieldId;
			static IntPtr y2_jfieldId;
			static IntPtr y3_jfieldId;
			static IntPtr y4_jfieldId;
			/// <summary>
			/// Filled with the Java class handle by FindClass on the first class_ref access and
			/// reused after that.
			/// </summary>
			internal static IntPtr java_class_handle;
			static IntPtr id_ctor_IIIIIIII;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/class[@name='SegmentPosition']/field[@name='x1']"
			[Register ("x1")]
			public int X1 {
				// For example, setting X1 to 120 writes 120 into the Java field x1, and a later X1
				// read, or Java code reading x1, sees 120.
				get {
					if (x1_jfieldId == IntPtr.Zero)
						x1_jfieldId = JNIEnv.GetFieldID (class_ref, "x1", "I");
					return JNIEnv.GetIntField (Handle, x1_jfieldId);
				}
				// The value goes to SetField with no range check, so any int, negative included,
				// is stored as given.
				set {
					if (x1_jfieldId == IntPtr.Zero)
						x1_jfieldId = JNIEnv.GetFieldID (class_ref, "x1", "I");
					JNIEnv.SetField (Handle, x1_jfieldId, value);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/class[@name='SegmentPosition']/field[@name='x2']"
			[Register ("x2")]
			public int X2 {
				get {
					if (x2_jfieldId == IntPtr.Zero)
						x2_jfieldId = JNIEnv.GetFieldID (class_ref, "x2", "I");
					return JNIEnv.GetIntField (Handle, x2_jfieldId);
				}
				set {
					if (x2_jfieldId == IntPtr.Zero)
						x2_jfieldId = JNIEnv.GetFieldID (class_ref, "x2", "I");
					JNIEnv.SetField (Handle, x2_jfieldId, value);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/class[@name='SegmentPosition']/field[@name='x3']"
			[Register ("x3")]
			public int X3 {
				// Each getter repeats the id check because any property may be the first one used
				// on the class.
				get {
					if (x3_jfieldId == IntPtr.Zero)
						x3_jfieldId = JNIEnv.GetFieldID (class_ref, "x3", "I");
					return JNIEnv.GetIntField (Handle, x3_jfieldId);
				}
				set {
					if (x3_jfieldId == IntPtr.Zero)
						x3_jfieldId = JNIEnv.GetFieldID (class_ref, "x3", "I");
					JNIEnv.SetField (Handle, x3_jfieldId, value);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/class[@name='SegmentPosition']/field[@name='x4']"
			[Register ("x4")]
			public int X4 {
				get {
					if (x4_jfieldId == IntPtr.Zero)
						x4_jfieldId = JNIEnv.GetFieldID (class_ref, "x4", "I");
					return JNIEnv.GetIntField (Handle, x4_jfieldId);
				}
				set {
					if (x4_jfieldId == IntPtr.Zero)
						x4_jfieldId = JNIEnv.GetFieldID (class_ref, "x4", "I");
					JNIEnv.SetField (Handle, x4_jfieldId, value);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/class[@name='SegmentPosition']/field[@name='y1']"
			[Register ("y1")]
			public int Y1 {
				// The Y properties keep separate cached ids from the X properties and do not
				// depend on one another, so they can be read or written in any order.
				get {
					if (y1_jfieldId == IntPtr.Zero)
						y1_jfieldId = JNIEnv.GetFieldID (class_ref, "y1", "I");
					return JNIEnv.GetIntField (Handle, y1_jfieldId);
				}
				set {
					if (y1_jfieldId == IntPtr.Zero)
						y1_jfieldId = JNIEnv.GetFieldID (class_ref, "y1", "I");
					JNIEnv.SetField (Handle, y1_jfieldId, value);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/class[@name='SegmentPosition']/field[@name='y2']"
			[Register ("y2")]
			public int Y2 {
				get {
					if (y2_jfieldId == IntPtr.Zero)
						y2_jfieldId = JNIEnv.GetFieldID (class_ref, "y2", "I");
					return JNIEnv.GetIntField (Handle, y2_jfieldId);
				}
				set {
					if (y2_jfieldId == IntPtr.Zero)
						y2_jfieldId = JNIEnv.GetFieldID (class_ref, "y2", "I");
					JNIEnv.SetField (Handle, y2_jfieldId, value);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/class[@name='SegmentPosition']/field[@name='y3']"
			[Register ("y3")]
			public int Y3 {
				get {
					if (y3_jfieldId == IntPtr.Zero)
						y3_jfieldId = JNIEnv.GetFieldID (class_ref, "y3", "I");
					return JNIEnv.GetIntField (Handle, y3_jfieldId);
				}
				set {
					if (y3_jfieldId == IntPtr.Zero)
						y3_jfieldId = JNIEnv.GetFieldID (class_ref, "y3", "I");
					JNIEnv.SetField (Handle, y3_jfieldId, value);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/class[@name='SegmentPosition']/field[@name='y4']"
			[Register ("y4")]
			public int Y4 {
				get {
					if (y4_jfieldId == IntPtr.Zero)
						y4_jfieldId = JNIEnv.GetFieldID (class_ref, "y4", "I");
					return JNIEnv.GetIntField (Handle, y4_jfieldId);
				}
				// The setter needs the id as well, since a write may come before any read.
				set {
					if (y4_jfieldId == IntPtr.Zero)
						y4_jfieldId = JNIEnv.GetFieldID (class_ref, "y4", "I");
					JNIEnv.SetField (Handle, y4_jfieldId, value);
				}
			}

			/// <summary>
			/// All the id lookups above go through this property, so the Java class is found once
			/// and its handle reused.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/quarobex/ibscanultimate/IBScanDevice$SegmentPosition", ref java_class_handle);
				}
			}

			/// <summary>
			/// Together with ThresholdType, tells the base class which Java class and managed type
			/// this wrapper stands for when it calls into Java.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (SegmentPosition); }
			}

			/// <summary>
			/// Wraps an existing Java object; transfer decides whether the wrapper takes over the
			/// given reference or keeps its own.
			/// </summary>
			protected SegmentPosition (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}
	}
}
