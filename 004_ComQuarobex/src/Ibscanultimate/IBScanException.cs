/*
 * Binds a Java exception class and its nested Java enum of error kinds so managed code can catch
 * the exception and read which kind it carries. IBScanException wraps an existing Java exception
 * object, and its GetType method calls the Java getType method through JNI, wrapping the returned
 * enum constant as an IBScanException.Type. Type exposes the Java enum's constants as static
 * properties and forwards FromCode, ToCode, ValueOf and Values to the matching Java methods. Both
 * classes keep static caches of a class reference and of method and field IDs. Each cache is zero
 * until first use and is then filled by a lookup, so no setup call is needed before any member is
 * used.
 */
using System;

using Android.Runtime;
using Java.Interop;

namespace Com.Quarobex.Ibscanultimate {
	/// <summary>
	/// Ties this managed class to the Java class of the same path. DoNotGenerateAcw=true means no
	/// Java callable wrapper is produced for it, because the Java class already exists on the Java
	/// side; the managed class only mirrors it.
	/// </summary>
	[global::Android.Runtime.Register ("com/quarobex/ibscanultimate/IBScanException", DoNotGenerateAcw=true)]
	public class IBScanException : global::Java.Lang.Exception {
		/// <summary>
		/// Cache slot for the JNI class reference of the outer exception class. It is zero until
		/// class_ref is first read, and it is shared by every instance and by every static member
		/// of IBScanException.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Resolves the Java class once through FindClass, which stores the reference in
		/// java_class_handle, and returns the stored value on later reads. Every method ID lookup
		/// in IBScanException goes through this property, so the class must be loadable by the time
		/// any member is first used.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/quarobex/ibscanultimate/IBScanException", ref java_class_handle);
			}
		}

		/// <summary>
		/// Tells the binding runtime which Java class this wrapper stands for. GetType uses it in
		/// its subclass branch as the class whose getType implementation is called nonvirtually.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// The managed type that counts as an exact match for this wrapper. GetType compares the
		/// runtime type of the instance against it. A managed subclass has a different runtime
		/// type, so the comparison sends it down the nonvirtual path.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (IBScanException); }
		}

		/// <summary>
		/// The only constructor is protected, and it wraps a Java exception object that already
		/// exists rather than creating one. The runtime and subclasses call it when a Java
		/// reference reaches managed code, and transfer decides whether the new wrapper takes over
		/// that reference or leaves it with the caller.
		/// </summary>
		protected IBScanException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

#pragma warning disable 0169
		/// <summary>
		/// Cached delegate for the Java-to-managed getType entry point. It stays null until
		/// GetGetTypeHandler first runs and is reused afterwards.
		/// </summary>
		static Delegate cb_getType;
#pragma warning restore 0169
		/// <summary>
		/// Named as the connector in the Register attribute on GetType. The runtime calls it when
		/// it registers native methods for a managed subclass that overrides GetType, so that a
		/// Java-side call to getType on such an object reaches the managed override.
		/// </summary>
		static Delegate GetGetTypeHandler ()
		{
			// Lazy creation: the first call wraps n_GetType in a delegate suited to calls arriving
			// from Java, and later calls return the same delegate, so the wrapper is built at most
			// once per process unless two threads race on the first call.
			if (cb_getType == null)
				cb_getType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetType);
			return cb_getType;
		}

		/// <summary>
		/// Entry point for calls from Java. It finds or creates the managed wrapper for
		/// native__this with DoNotTransfer, because the Java caller still owns that reference. It
		/// then calls the managed GetType, which is virtual and so reaches any override, and
		/// converts the resulting enum wrapper to a local JNI handle for Java to receive.
		/// </summary>
		static IntPtr n_GetType (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).GetType ());
		}

#pragma warning disable 0169
		/// <summary>
		/// Cached JNI method ID for getType on the exception class. Zero means it has not been
		/// looked up yet.
		/// </summary>
		static IntPtr id_getType;
#pragma warning restore 0169
		/// <summary>
		/// Maps this method to the Java method getType, which takes no arguments and returns the
		/// nested Type enum, with GetGetTypeHandler as its connector. The method hides
		/// System.Object.GetType, so calling GetType() through an IBScanException reference yields
		/// the Java error kind, not a System.Type; base.GetType() inside still means the
		/// System.Object method.
		/// </summary>
		[Register ("getType", "()Lcom/quarobex/ibscanultimate/IBScanException$Type;", "GetGetTypeHandler")]
		public virtual unsafe global::Com.Quarobex.Ibscanultimate.IBScanException.Type GetType ()
		{
			// The first call resolves the method ID against the outer class. The name and
			// signature strings must match the Java method exactly, or the lookup fails at this
			// point.
			if (id_getType == IntPtr.Zero)
				id_getType = JNIEnv.GetMethodID (class_ref, "getType", "()Lcom/quarobex/ibscanultimate/IBScanException$Type;");
			// Chooses the dispatch style. For a plain IBScanException, the runtime type equals
			// ThresholdType, so a normal virtual Java call is made. For a managed subclass that
			// overrides GetType and calls the base version, the types differ, so IBScanException's
			// own Java getType is called nonvirtually. Without that, the virtual Java call could
			// route back through n_GetType into the subclass override and recurse.
			if (base.GetType () == ThresholdType)
				return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type> (JNIEnv.CallObjectMethod  (Handle, id_getType), JniHandleOwnership.TransferLocalRef);
			else
				return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getType", "()Lcom/quarobex/ibscanultimate/IBScanException$Type;")), JniHandleOwnership.TransferLocalRef);

		}
		
		/// <summary>
		/// Wraps the Java enum nested in the exception class; the $ in the Java path marks the
		/// nested class. Type is sealed and derives from Java.Lang.Enum, and each Java constant
		/// appears as a static read-only property whose getter fetches the constant from Java on
		/// every read.
		/// </summary>
		[global::Android.Runtime.Register ("com/quarobex/ibscanultimate/IBScanException$Type", DoNotGenerateAcw=true)]
		public sealed class Type : global::Java.Lang.Enum {

			/// <summary>
			/// Per-constant cache of the JNI static field ID for ALREADY_ENHANCED_IMAGE. Every
			/// constant below has its own slot of this kind, zero until its property is first read.
			/// </summary>
			static IntPtr ALREADY_ENHANCED_IMAGE_jfieldId;

			/// <summary>
			/// The Register name is the Java field name, and the property name is the same words in
			/// Pascal case: ALREADY_ENHANCED_IMAGE becomes AlreadyEnhancedImage. The other
			/// properties follow the same rule.
			/// </summary>
			[Register ("ALREADY_ENHANCED_IMAGE")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type AlreadyEnhancedImage {
				get {
					// The first read looks up the field ID. Inside Type, class_ref refers to
					// Type's own property, which hides the outer one, so the lookup runs against
					// the nested enum class and not the exception class.
					if (ALREADY_ENHANCED_IMAGE_jfieldId == IntPtr.Zero)
						ALREADY_ENHANCED_IMAGE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ALREADY_ENHANCED_IMAGE", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					// Only the field ID is cached; the constant itself is read from Java on every
					// access. GetStaticObjectField returns a local reference, and TransferLocalRef
					// lets the wrapper lookup take and release it, so reading constants in a loop
					// does not pile up local references.
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, ALREADY_ENHANCED_IMAGE_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Same lazy pattern as above. The name string and the signature naming the enum type
			/// itself must both match the Java field, and a mismatch shows up only when this
			/// property is first read, not when the class loads.
			/// </summary>
			static IntPtr ALREADY_INITIALIZED_jfieldId;

			[Register ("ALREADY_INITIALIZED")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type AlreadyInitialized {
				get {
					if (ALREADY_INITIALIZED_jfieldId == IntPtr.Zero)
						ALREADY_INITIALIZED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ALREADY_INITIALIZED", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, ALREADY_INITIALIZED_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Adding a constant needs three parts kept in step: a zero-initialised slot like this
			/// one, a Register attribute with the exact Java name, and a getter that looks up and
			/// reads that same name. The Java enum must already declare the constant.
			/// </summary>
			static IntPtr API_DEPRECATED_jfieldId;

			[Register ("API_DEPRECATED")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type ApiDeprecated {
				get {
					if (API_DEPRECATED_jfieldId == IntPtr.Zero)
						API_DEPRECATED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "API_DEPRECATED", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, API_DEPRECATED_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The lazy lookups are not synchronised. Two threads reading this property for the
			/// first time may both call GetStaticFieldID, and each then stores the ID of the same
			/// field.
			/// </summary>
			static IntPtr BGET_IMAGE_jfieldId;

			[Register ("BGET_IMAGE")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type BgetImage {
				get {
					if (BGET_IMAGE_jfieldId == IntPtr.Zero)
						BGET_IMAGE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BGET_IMAGE", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, BGET_IMAGE_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The properties are ordered here by Java name. Values() returns constants in the
			/// order the Java enum declares them, so code must not assume that the two orders
			/// agree.
			/// </summary>
			static IntPtr CAPTURE_ALGORITHM_jfieldId;

			[Register ("CAPTURE_ALGORITHM")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type CaptureAlgorithm {
				get {
					if (CAPTURE_ALGORITHM_jfieldId == IntPtr.Zero)
						CAPTURE_ALGORITHM_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CAPTURE_ALGORITHM", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, CAPTURE_ALGORITHM_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Holds the field ID for CAPTURE_COMMAND_FAILED. It is separate from COMMAND_FAILED
			/// further down, because each Java constant name has its own field and its own cached
			/// ID.
			/// </summary>
			static IntPtr CAPTURE_COMMAND_FAILED_jfieldId;

			[Register ("CAPTURE_COMMAND_FAILED")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type CaptureCommandFailed {
				get {
					if (CAPTURE_COMMAND_FAILED_jfieldId == IntPtr.Zero)
						CAPTURE_COMMAND_FAILED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CAPTURE_COMMAND_FAILED", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, CAPTURE_COMMAND_FAILED_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr CAPTURE_INVALID_MODE_jfieldId;

			[Register ("CAPTURE_INVALID_MODE")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type CaptureInvalidMode {
				get {
					if (CAPTURE_INVALID_MODE_jfieldId == IntPtr.Zero)
						CAPTURE_INVALID_MODE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CAPTURE_INVALID_MODE", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, CAPTURE_INVALID_MODE_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// CAPTURE_NOT_RUNNING and ROLLING_NOT_RUNNING, further down, are distinct Java fields.
			/// Each property reads only the field named in its own strings.
			/// </summary>
			static IntPtr CAPTURE_NOT_RUNNING_jfieldId;

			[Register ("CAPTURE_NOT_RUNNING")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type CaptureNotRunning {
				get {
					if (CAPTURE_NOT_RUNNING_jfieldId == IntPtr.Zero)
						CAPTURE_NOT_RUNNING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CAPTURE_NOT_RUNNING", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, CAPTURE_NOT_RUNNING_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr CAPTURE_ROLLING_jfieldId;

			[Register ("CAPTURE_ROLLING")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type CaptureRolling {
				get {
					if (CAPTURE_ROLLING_jfieldId == IntPtr.Zero)
						CAPTURE_ROLLING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CAPTURE_ROLLING", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, CAPTURE_ROLLING_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The property name keeps every word of the Java name in order:
			/// CAPTURE_ROLLING_TIMEOUT becomes CaptureRollingTimeout, while CAPTURE_ROLLING and
			/// CAPTURE_TIMEOUT keep their own separate properties.
			/// </summary>
			static IntPtr CAPTURE_ROLLING_TIMEOUT_jfieldId;

			[Register ("CAPTURE_ROLLING_TIMEOUT")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type CaptureRollingTimeout {
				get {
					if (CAPTURE_ROLLING_TIMEOUT_jfieldId == IntPtr.Zero)
						CAPTURE_ROLLING_TIMEOUT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CAPTURE_ROLLING_TIMEOUT", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, CAPTURE_ROLLING_TIMEOUT_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr CAPTURE_STILL_RUNNING_jfieldId;

			[Register ("CAPTURE_STILL_RUNNING")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type CaptureStillRunning {
				get {
					if (CAPTURE_STILL_RUNNING_jfieldId == IntPtr.Zero)
						CAPTURE_STILL_RUNNING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CAPTURE_STILL_RUNNING", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, CAPTURE_STILL_RUNNING_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr CAPTURE_STOP_jfieldId;

			[Register ("CAPTURE_STOP")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type CaptureStop {
				get {
					if (CAPTURE_STOP_jfieldId == IntPtr.Zero)
						CAPTURE_STOP_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CAPTURE_STOP", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, CAPTURE_STOP_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr CAPTURE_TIMEOUT_jfieldId;

			[Register ("CAPTURE_TIMEOUT")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type CaptureTimeout {
				get {
					if (CAPTURE_TIMEOUT_jfieldId == IntPtr.Zero)
						CAPTURE_TIMEOUT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CAPTURE_TIMEOUT", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, CAPTURE_TIMEOUT_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Starts the CHANNEL_IO_ group of constants. Each member of the group is looked up by
			/// its full Java name, prefix included, so renaming or moving a constant on the Java
			/// side breaks only the property that names it.
			/// </summary>
			static IntPtr CHANNEL_IO_CAMERA_WRONG_jfieldId;

			[Register ("CHANNEL_IO_CAMERA_WRONG")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type ChannelIoCameraWrong {
				get {
					if (CHANNEL_IO_CAMERA_WRONG_jfieldId == IntPtr.Zero)
						CHANNEL_IO_CAMERA_WRONG_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CHANNEL_IO_CAMERA_WRONG", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, CHANNEL_IO_CAMERA_WRONG_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// On first use the getter calls class_ref twice, once for the ID lookup and once for
			/// the field read. FindClass returns the cached handle on the second call, so only the
			/// first ever performs a class lookup.
			/// </summary>
			static IntPtr CHANNEL_IO_COMMAND_FAILED_jfieldId;

			[Register ("CHANNEL_IO_COMMAND_FAILED")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type ChannelIoCommandFailed {
				get {
					if (CHANNEL_IO_COMMAND_FAILED_jfieldId == IntPtr.Zero)
						CHANNEL_IO_COMMAND_FAILED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CHANNEL_IO_COMMAND_FAILED", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, CHANNEL_IO_COMMAND_FAILED_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr CHANNEL_IO_FRAME_MISSING_jfieldId;

			[Register ("CHANNEL_IO_FRAME_MISSING")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type ChannelIoFrameMissing {
				get {
					if (CHANNEL_IO_FRAME_MISSING_jfieldId == IntPtr.Zero)
						CHANNEL_IO_FRAME_MISSING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CHANNEL_IO_FRAME_MISSING", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, CHANNEL_IO_FRAME_MISSING_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr CHANNEL_IO_INVALID_HANDLE_jfieldId;

			[Register ("CHANNEL_IO_INVALID_HANDLE")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type ChannelIoInvalidHandle {
				get {
					if (CHANNEL_IO_INVALID_HANDLE_jfieldId == IntPtr.Zero)
						CHANNEL_IO_INVALID_HANDLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CHANNEL_IO_INVALID_HANDLE", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, CHANNEL_IO_INVALID_HANDLE_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Read and write failure kinds each have their own constants and properties,
			/// ChannelIoReadFailed here and ChannelIoWriteFailed below. Code that tests an
			/// exception's kind compares GetType() with one specific property.
			/// </summary>
			static IntPtr CHANNEL_IO_READ_FAILED_jfieldId;

			[Register ("CHANNEL_IO_READ_FAILED")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type ChannelIoReadFailed {
				get {
					if (CHANNEL_IO_READ_FAILED_jfieldId == IntPtr.Zero)
						CHANNEL_IO_READ_FAILED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CHANNEL_IO_READ_FAILED", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, CHANNEL_IO_READ_FAILED_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr CHANNEL_IO_READ_TIMEOUT_jfieldId;

			[Register ("CHANNEL_IO_READ_TIMEOUT")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type ChannelIoReadTimeout {
				get {
					if (CHANNEL_IO_READ_TIMEOUT_jfieldId == IntPtr.Zero)
						CHANNEL_IO_READ_TIMEOUT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CHANNEL_IO_READ_TIMEOUT", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, CHANNEL_IO_READ_TIMEOUT_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr CHANNEL_IO_SLEEP_STATUS_jfieldId;

			[Register ("CHANNEL_IO_SLEEP_STATUS")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type ChannelIoSleepStatus {
				get {
					if (CHANNEL_IO_SLEEP_STATUS_jfieldId == IntPtr.Zero)
						CHANNEL_IO_SLEEP_STATUS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CHANNEL_IO_SLEEP_STATUS", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, CHANNEL_IO_SLEEP_STATUS_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr CHANNEL_IO_UNEXPECTED_FAILED_jfieldId;

			[Register ("CHANNEL_IO_UNEXPECTED_FAILED")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type ChannelIoUnexpectedFailed {
				get {
					if (CHANNEL_IO_UNEXPECTED_FAILED_jfieldId == IntPtr.Zero)
						CHANNEL_IO_UNEXPECTED_FAILED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CHANNEL_IO_UNEXPECTED_FAILED", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, CHANNEL_IO_UNEXPECTED_FAILED_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr CHANNEL_IO_WRITE_FAILED_jfieldId;

			[Register ("CHANNEL_IO_WRITE_FAILED")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type ChannelIoWriteFailed {
				get {
					if (CHANNEL_IO_WRITE_FAILED_jfieldId == IntPtr.Zero)
						CHANNEL_IO_WRITE_FAILED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CHANNEL_IO_WRITE_FAILED", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, CHANNEL_IO_WRITE_FAILED_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr CHANNEL_IO_WRITE_TIMEOUT_jfieldId;

			[Register ("CHANNEL_IO_WRITE_TIMEOUT")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type ChannelIoWriteTimeout {
				get {
					if (CHANNEL_IO_WRITE_TIMEOUT_jfieldId == IntPtr.Zero)
						CHANNEL_IO_WRITE_TIMEOUT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CHANNEL_IO_WRITE_TIMEOUT", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, CHANNEL_IO_WRITE_TIMEOUT_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Worked name example: CHANNEL_IO_WRONG_PIPE_INDEX maps to ChannelIoWrongPipeIndex,
			/// one Pascal-case word per underscore-separated part.
			/// </summary>
			static IntPtr CHANNEL_IO_WRONG_PIPE_INDEX_jfieldId;

			[Register ("CHANNEL_IO_WRONG_PIPE_INDEX")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type ChannelIoWrongPipeIndex {
				get {
					if (CHANNEL_IO_WRONG_PIPE_INDEX_jfieldId == IntPtr.Zero)
						CHANNEL_IO_WRONG_PIPE_INDEX_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CHANNEL_IO_WRONG_PIPE_INDEX", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, CHANNEL_IO_WRONG_PIPE_INDEX_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr COMMAND_FAILED_jfieldId;

			[Register ("COMMAND_FAILED")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type CommandFailed {
				get {
					if (COMMAND_FAILED_jfieldId == IntPtr.Zero)
						COMMAND_FAILED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "COMMAND_FAILED", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, COMMAND_FAILED_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Starts the DEVICE_ group. As everywhere in Type, the getter returns whatever object
			/// the Java static field holds at the moment of the read.
			/// </summary>
			static IntPtr DEVICE_ACTIVE_jfieldId;

			[Register ("DEVICE_ACTIVE")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type DeviceActive {
				get {
					if (DEVICE_ACTIVE_jfieldId == IntPtr.Zero)
						DEVICE_ACTIVE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEVICE_ACTIVE", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, DEVICE_ACTIVE_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr DEVICE_BUSY_jfieldId;

			[Register ("DEVICE_BUSY")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type DeviceBusy {
				get {
					if (DEVICE_BUSY_jfieldId == IntPtr.Zero)
						DEVICE_BUSY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEVICE_BUSY", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, DEVICE_BUSY_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr DEVICE_ENABLED_POWER_SAVE_MODE_jfieldId;

			[Register ("DEVICE_ENABLED_POWER_SAVE_MODE")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type DeviceEnabledPowerSaveMode {
				get {
					if (DEVICE_ENABLED_POWER_SAVE_MODE_jfieldId == IntPtr.Zero)
						DEVICE_ENABLED_POWER_SAVE_MODE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEVICE_ENABLED_POWER_SAVE_MODE", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, DEVICE_ENABLED_POWER_SAVE_MODE_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// SDK stays as Sdk in the property name, following the same casing rule applied to
			/// every part of the name.
			/// </summary>
			static IntPtr DEVICE_HIGHER_SDK_REQUIRED_jfieldId;

			[Register ("DEVICE_HIGHER_SDK_REQUIRED")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type DeviceHigherSdkRequired {
				get {
					if (DEVICE_HIGHER_SDK_REQUIRED_jfieldId == IntPtr.Zero)
						DEVICE_HIGHER_SDK_REQUIRED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEVICE_HIGHER_SDK_REQUIRED", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, DEVICE_HIGHER_SDK_REQUIRED_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr DEVICE_INVALID_CALIBRATION_DATA_jfieldId;

			[Register ("DEVICE_INVALID_CALIBRATION_DATA")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type DeviceInvalidCalibrationData {
				get {
					if (DEVICE_INVALID_CALIBRATION_DATA_jfieldId == IntPtr.Zero)
						DEVICE_INVALID_CALIBRATION_DATA_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEVICE_INVALID_CALIBRATION_DATA", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, DEVICE_INVALID_CALIBRATION_DATA_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr DEVICE_INVALID_STATE_jfieldId;

			[Register ("DEVICE_INVALID_STATE")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type DeviceInvalidState {
				get {
					if (DEVICE_INVALID_STATE_jfieldId == IntPtr.Zero)
						DEVICE_INVALID_STATE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEVICE_INVALID_STATE", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, DEVICE_INVALID_STATE_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr DEVICE_IO_jfieldId;

			[Register ("DEVICE_IO")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type DeviceIo {
				get {
					if (DEVICE_IO_jfieldId == IntPtr.Zero)
						DEVICE_IO_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEVICE_IO", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, DEVICE_IO_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// TOF stays as Tof in DeviceNeedCalibrateTof. Letter groups are only re-cased, never
			/// expanded.
			/// </summary>
			static IntPtr DEVICE_NEED_CALIBRATE_TOF_jfieldId;

			[Register ("DEVICE_NEED_CALIBRATE_TOF")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type DeviceNeedCalibrateTof {
				get {
					if (DEVICE_NEED_CALIBRATE_TOF_jfieldId == IntPtr.Zero)
						DEVICE_NEED_CALIBRATE_TOF_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEVICE_NEED_CALIBRATE_TOF", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, DEVICE_NEED_CALIBRATE_TOF_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr DEVICE_NEED_UPDATE_FIRMWARE_jfieldId;

			[Register ("DEVICE_NEED_UPDATE_FIRMWARE")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type DeviceNeedUpdateFirmware {
				get {
					if (DEVICE_NEED_UPDATE_FIRMWARE_jfieldId == IntPtr.Zero)
						DEVICE_NEED_UPDATE_FIRMWARE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEVICE_NEED_UPDATE_FIRMWARE", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, DEVICE_NEED_UPDATE_FIRMWARE_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr DEVICE_NOT_ACCESSIBLE_jfieldId;

			[Register ("DEVICE_NOT_ACCESSIBLE")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type DeviceNotAccessible {
				get {
					if (DEVICE_NOT_ACCESSIBLE_jfieldId == IntPtr.Zero)
						DEVICE_NOT_ACCESSIBLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEVICE_NOT_ACCESSIBLE", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, DEVICE_NOT_ACCESSIBLE_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr DEVICE_NOT_FOUND_jfieldId;

			[Register ("DEVICE_NOT_FOUND")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type DeviceNotFound {
				get {
					if (DEVICE_NOT_FOUND_jfieldId == IntPtr.Zero)
						DEVICE_NOT_FOUND_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEVICE_NOT_FOUND", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, DEVICE_NOT_FOUND_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr DEVICE_NOT_INITIALIZED_jfieldId;

			[Register ("DEVICE_NOT_INITIALIZED")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type DeviceNotInitialized {
				get {
					if (DEVICE_NOT_INITIALIZED_jfieldId == IntPtr.Zero)
						DEVICE_NOT_INITIALIZED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEVICE_NOT_INITIALIZED", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, DEVICE_NOT_INITIALIZED_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr DEVICE_NOT_MATCHED_jfieldId;

			[Register ("DEVICE_NOT_MATCHED")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type DeviceNotMatched {
				get {
					if (DEVICE_NOT_MATCHED_jfieldId == IntPtr.Zero)
						DEVICE_NOT_MATCHED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEVICE_NOT_MATCHED", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, DEVICE_NOT_MATCHED_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr DEVICE_NOT_SUPPORTED_FEATURE_jfieldId;

			[Register ("DEVICE_NOT_SUPPORTED_FEATURE")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type DeviceNotSupportedFeature {
				get {
					if (DEVICE_NOT_SUPPORTED_FEATURE_jfieldId == IntPtr.Zero)
						DEVICE_NOT_SUPPORTED_FEATURE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEVICE_NOT_SUPPORTED_FEATURE", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, DEVICE_NOT_SUPPORTED_FEATURE_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Starts the DUPLICATE_ group of four constants, each with its own field ID slot and
			/// getter.
			/// </summary>
			static IntPtr DUPLICATE_ALREADY_USED_jfieldId;

			[Register ("DUPLICATE_ALREADY_USED")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type DuplicateAlreadyUsed {
				get {
					if (DUPLICATE_ALREADY_USED_jfieldId == IntPtr.Zero)
						DUPLICATE_ALREADY_USED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DUPLICATE_ALREADY_USED", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, DUPLICATE_ALREADY_USED_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr DUPLICATE_EXTRACTION_FAILED_jfieldId;

			[Register ("DUPLICATE_EXTRACTION_FAILED")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type DuplicateExtractionFailed {
				get {
					if (DUPLICATE_EXTRACTION_FAILED_jfieldId == IntPtr.Zero)
						DUPLICATE_EXTRACTION_FAILED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DUPLICATE_EXTRACTION_FAILED", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, DUPLICATE_EXTRACTION_FAILED_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr DUPLICATE_MATCHING_FAILED_jfieldId;

			[Register ("DUPLICATE_MATCHING_FAILED")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type DuplicateMatchingFailed {
				get {
					if (DUPLICATE_MATCHING_FAILED_jfieldId == IntPtr.Zero)
						DUPLICATE_MATCHING_FAILED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DUPLICATE_MATCHING_FAILED", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, DUPLICATE_MATCHING_FAILED_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr DUPLICATE_SEGMENTATION_FAILED_jfieldId;

			[Register ("DUPLICATE_SEGMENTATION_FAILED")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type DuplicateSegmentationFailed {
				get {
					if (DUPLICATE_SEGMENTATION_FAILED_jfieldId == IntPtr.Zero)
						DUPLICATE_SEGMENTATION_FAILED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DUPLICATE_SEGMENTATION_FAILED", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, DUPLICATE_SEGMENTATION_FAILED_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// IBSM is only re-cased, to Ibsm, in the property name EmptyIbsmResultImage.
			/// </summary>
			static IntPtr EMPTY_IBSM_RESULT_IMAGE_jfieldId;

			[Register ("EMPTY_IBSM_RESULT_IMAGE")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type EmptyIbsmResultImage {
				get {
					if (EMPTY_IBSM_RESULT_IMAGE_jfieldId == IntPtr.Zero)
						EMPTY_IBSM_RESULT_IMAGE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "EMPTY_IBSM_RESULT_IMAGE", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, EMPTY_IBSM_RESULT_IMAGE_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr FILE_OPEN_jfieldId;

			[Register ("FILE_OPEN")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type FileOpen {
				get {
					if (FILE_OPEN_jfieldId == IntPtr.Zero)
						FILE_OPEN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FILE_OPEN", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, FILE_OPEN_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr FILE_READ_jfieldId;

			[Register ("FILE_READ")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type FileRead {
				get {
					if (FILE_READ_jfieldId == IntPtr.Zero)
						FILE_READ_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FILE_READ", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, FILE_READ_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Like every getter here, IncorrectFingers takes no lock and keeps no managed copy of
			/// the constant, so each read costs one JNI static field access after the first.
			/// </summary>
			static IntPtr INCORRECT_FINGERS_jfieldId;

			[Register ("INCORRECT_FINGERS")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type IncorrectFingers {
				get {
					if (INCORRECT_FINGERS_jfieldId == IntPtr.Zero)
						INCORRECT_FINGERS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "INCORRECT_FINGERS", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, INCORRECT_FINGERS_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr INVALID_ACCESS_POINTER_jfieldId;

			[Register ("INVALID_ACCESS_POINTER")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type InvalidAccessPointer {
				get {
					if (INVALID_ACCESS_POINTER_jfieldId == IntPtr.Zero)
						INVALID_ACCESS_POINTER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "INVALID_ACCESS_POINTER", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, INVALID_ACCESS_POINTER_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr INVALID_BRIGHTNESS_FINGERS_jfieldId;

			[Register ("INVALID_BRIGHTNESS_FINGERS")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type InvalidBrightnessFingers {
				get {
					if (INVALID_BRIGHTNESS_FINGERS_jfieldId == IntPtr.Zero)
						INVALID_BRIGHTNESS_FINGERS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "INVALID_BRIGHTNESS_FINGERS", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, INVALID_BRIGHTNESS_FINGERS_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr INVALID_LICENSE_jfieldId;

			[Register ("INVALID_LICENSE")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type InvalidLicense {
				get {
					if (INVALID_LICENSE_jfieldId == IntPtr.Zero)
						INVALID_LICENSE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "INVALID_LICENSE", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, INVALID_LICENSE_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// InvalidParamValue is one of the kinds GetType() may return. Which Java conditions
			/// lead to which constant is decided entirely on the Java side.
			/// </summary>
			static IntPtr INVALID_PARAM_VALUE_jfieldId;

			[Register ("INVALID_PARAM_VALUE")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type InvalidParamValue {
				get {
					if (INVALID_PARAM_VALUE_jfieldId == IntPtr.Zero)
						INVALID_PARAM_VALUE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "INVALID_PARAM_VALUE", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, INVALID_PARAM_VALUE_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr LIBRARY_UNLOAD_FAILED_jfieldId;

			[Register ("LIBRARY_UNLOAD_FAILED")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type LibraryUnloadFailed {
				get {
					if (LIBRARY_UNLOAD_FAILED_jfieldId == IntPtr.Zero)
						LIBRARY_UNLOAD_FAILED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LIBRARY_UNLOAD_FAILED", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, LIBRARY_UNLOAD_FAILED_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr MEM_ALLOC_jfieldId;

			[Register ("MEM_ALLOC")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type MemAlloc {
				get {
					if (MEM_ALLOC_jfieldId == IntPtr.Zero)
						MEM_ALLOC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MEM_ALLOC", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, MEM_ALLOC_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr MISSING_RESOURCE_jfieldId;

			[Register ("MISSING_RESOURCE")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type MissingResource {
				get {
					if (MISSING_RESOURCE_jfieldId == IntPtr.Zero)
						MISSING_RESOURCE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MISSING_RESOURCE", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, MISSING_RESOURCE_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr MULTIPLE_FINGERS_DURING_ROLL_jfieldId;

			[Register ("MULTIPLE_FINGERS_DURING_ROLL")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type MultipleFingersDuringRoll {
				get {
					if (MULTIPLE_FINGERS_DURING_ROLL_jfieldId == IntPtr.Zero)
						MULTIPLE_FINGERS_DURING_ROLL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MULTIPLE_FINGERS_DURING_ROLL", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, MULTIPLE_FINGERS_DURING_ROLL_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Starts the NBIS_ group. The parts are re-cased as in NbisNfiqFailed, with no
			/// expansion.
			/// </summary>
			static IntPtr NBIS_NFIQ_FAILED_jfieldId;

			[Register ("NBIS_NFIQ_FAILED")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type NbisNfiqFailed {
				get {
					if (NBIS_NFIQ_FAILED_jfieldId == IntPtr.Zero)
						NBIS_NFIQ_FAILED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NBIS_NFIQ_FAILED", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, NBIS_NFIQ_FAILED_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr NBIS_WSQ_DECODE_FAILED_jfieldId;

			[Register ("NBIS_WSQ_DECODE_FAILED")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type NbisWsqDecodeFailed {
				get {
					if (NBIS_WSQ_DECODE_FAILED_jfieldId == IntPtr.Zero)
						NBIS_WSQ_DECODE_FAILED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NBIS_WSQ_DECODE_FAILED", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, NBIS_WSQ_DECODE_FAILED_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr NBIS_WSQ_ENCODE_FAILED_jfieldId;

			[Register ("NBIS_WSQ_ENCODE_FAILED")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type NbisWsqEncodeFailed {
				get {
					if (NBIS_WSQ_ENCODE_FAILED_jfieldId == IntPtr.Zero)
						NBIS_WSQ_ENCODE_FAILED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NBIS_WSQ_ENCODE_FAILED", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, NBIS_WSQ_ENCODE_FAILED_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// NOT_SUPPORTED is a separate field from DEVICE_NOT_SUPPORTED_FEATURE above, with its
			/// own cached ID.
			/// </summary>
			static IntPtr NOT_SUPPORTED_jfieldId;

			[Register ("NOT_SUPPORTED")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type NotSupported {
				get {
					if (NOT_SUPPORTED_jfieldId == IntPtr.Zero)
						NOT_SUPPORTED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NOT_SUPPORTED", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, NOT_SUPPORTED_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr NO_FINGER_jfieldId;

			[Register ("NO_FINGER")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type NoFinger {
				get {
					if (NO_FINGER_jfieldId == IntPtr.Zero)
						NO_FINGER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NO_FINGER", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, NO_FINGER_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr OUTDATED_FIRMWARE_jfieldId;

			[Register ("OUTDATED_FIRMWARE")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type OutdatedFirmware {
				get {
					if (OUTDATED_FIRMWARE_jfieldId == IntPtr.Zero)
						OUTDATED_FIRMWARE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "OUTDATED_FIRMWARE", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, OUTDATED_FIRMWARE_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Starts the QUALITY_INVALID_AREA_ group. The plain, horizontal, vertical and combined
			/// forms are four separate Java fields and four properties.
			/// </summary>
			static IntPtr QUALITY_INVALID_AREA_jfieldId;

			[Register ("QUALITY_INVALID_AREA")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type QualityInvalidArea {
				get {
					if (QUALITY_INVALID_AREA_jfieldId == IntPtr.Zero)
						QUALITY_INVALID_AREA_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "QUALITY_INVALID_AREA", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, QUALITY_INVALID_AREA_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr QUALITY_INVALID_AREA_HORIZONTALLY_jfieldId;

			[Register ("QUALITY_INVALID_AREA_HORIZONTALLY")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type QualityInvalidAreaHorizontally {
				get {
					if (QUALITY_INVALID_AREA_HORIZONTALLY_jfieldId == IntPtr.Zero)
						QUALITY_INVALID_AREA_HORIZONTALLY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "QUALITY_INVALID_AREA_HORIZONTALLY", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, QUALITY_INVALID_AREA_HORIZONTALLY_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The longest name shows the rule at its limit:
			/// QUALITY_INVALID_AREA_HORIZONTALLY_VERTICALLY becomes
			/// QualityInvalidAreaHorizontallyVertically.
			/// </summary>
			static IntPtr QUALITY_INVALID_AREA_HORIZONTALLY_VERTICALLY_jfieldId;

			[Register ("QUALITY_INVALID_AREA_HORIZONTALLY_VERTICALLY")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type QualityInvalidAreaHorizontallyVertically {
				get {
					if (QUALITY_INVALID_AREA_HORIZONTALLY_VERTICALLY_jfieldId == IntPtr.Zero)
						QUALITY_INVALID_AREA_HORIZONTALLY_VERTICALLY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "QUALITY_INVALID_AREA_HORIZONTALLY_VERTICALLY", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, QUALITY_INVALID_AREA_HORIZONTALLY_VERTICALLY_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr QUALITY_INVALID_AREA_VERTICALLY_jfieldId;

			[Register ("QUALITY_INVALID_AREA_VERTICALLY")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type QualityInvalidAreaVertically {
				get {
					if (QUALITY_INVALID_AREA_VERTICALLY_jfieldId == IntPtr.Zero)
						QUALITY_INVALID_AREA_VERTICALLY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "QUALITY_INVALID_AREA_VERTICALLY", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, QUALITY_INVALID_AREA_VERTICALLY_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr RESOURCE_LOCKED_jfieldId;

			[Register ("RESOURCE_LOCKED")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type ResourceLocked {
				get {
					if (RESOURCE_LOCKED_jfieldId == IntPtr.Zero)
						RESOURCE_LOCKED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RESOURCE_LOCKED", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, RESOURCE_LOCKED_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr ROLLING_NOT_RUNNING_jfieldId;

			[Register ("ROLLING_NOT_RUNNING")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type RollingNotRunning {
				get {
					if (ROLLING_NOT_RUNNING_jfieldId == IntPtr.Zero)
						ROLLING_NOT_RUNNING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ROLLING_NOT_RUNNING", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, ROLLING_NOT_RUNNING_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The ROLLING_SHIFTED_ constants come in the same horizontal, vertical and combined
			/// forms as the quality-area constants, each read from its own Java field.
			/// </summary>
			static IntPtr ROLLING_SHIFTED_HORIZONTALLY_jfieldId;

			[Register ("ROLLING_SHIFTED_HORIZONTALLY")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type RollingShiftedHorizontally {
				get {
					if (ROLLING_SHIFTED_HORIZONTALLY_jfieldId == IntPtr.Zero)
						ROLLING_SHIFTED_HORIZONTALLY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ROLLING_SHIFTED_HORIZONTALLY", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, ROLLING_SHIFTED_HORIZONTALLY_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr ROLLING_SHIFTED_HORIZONTALLY_VERTICALLY_jfieldId;

			[Register ("ROLLING_SHIFTED_HORIZONTALLY_VERTICALLY")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type RollingShiftedHorizontallyVertically {
				get {
					if (ROLLING_SHIFTED_HORIZONTALLY_VERTICALLY_jfieldId == IntPtr.Zero)
						ROLLING_SHIFTED_HORIZONTALLY_VERTICALLY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ROLLING_SHIFTED_HORIZONTALLY_VERTICALLY", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, ROLLING_SHIFTED_HORIZONTALLY_VERTICALLY_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr ROLLING_SHIFTED_VERTICALLY_jfieldId;

			[Register ("ROLLING_SHIFTED_VERTICALLY")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type RollingShiftedVertically {
				get {
					if (ROLLING_SHIFTED_VERTICALLY_jfieldId == IntPtr.Zero)
						ROLLING_SHIFTED_VERTICALLY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ROLLING_SHIFTED_VERTICALLY", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, ROLLING_SHIFTED_VERTICALLY_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr ROLLING_SMEAR_jfieldId;

			[Register ("ROLLING_SMEAR")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type RollingSmear {
				get {
					if (ROLLING_SMEAR_jfieldId == IntPtr.Zero)
						ROLLING_SMEAR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ROLLING_SMEAR", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, ROLLING_SMEAR_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr SPOOF_DETECTED_jfieldId;

			[Register ("SPOOF_DETECTED")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type SpoofDetected {
				get {
					if (SPOOF_DETECTED_jfieldId == IntPtr.Zero)
						SPOOF_DETECTED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SPOOF_DETECTED", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, SPOOF_DETECTED_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr THREAD_CREATE_jfieldId;

			[Register ("THREAD_CREATE")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type ThreadCreate {
				get {
					if (THREAD_CREATE_jfieldId == IntPtr.Zero)
						THREAD_CREATE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "THREAD_CREATE", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, THREAD_CREATE_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Digits are kept as they are: USB20_REQUIRED becomes Usb20Required.
			/// </summary>
			static IntPtr USB20_REQUIRED_jfieldId;

			[Register ("USB20_REQUIRED")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type Usb20Required {
				get {
					if (USB20_REQUIRED_jfieldId == IntPtr.Zero)
						USB20_REQUIRED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "USB20_REQUIRED", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, USB20_REQUIRED_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// WET_FINGERS is the last constant property. The members after it deal with the enum
			/// class as a whole rather than with single constants.
			/// </summary>
			static IntPtr WET_FINGERS_jfieldId;

			[Register ("WET_FINGERS")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanException.Type WetFingers {
				get {
					if (WET_FINGERS_jfieldId == IntPtr.Zero)
						WET_FINGERS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "WET_FINGERS", "Lcom/quarobex/ibscanultimate/IBScanException$Type;");
					return Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type>(JNIEnv.GetStaticObjectField (class_ref, WET_FINGERS_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Declared with new so that Type has its own class-reference cache, separate from the
			/// outer exception class's slot. All field and method lookups inside Type resolve
			/// against the enum class through it.
			/// </summary>
			internal static new IntPtr java_class_handle;
			/// <summary>
			/// Resolves the nested Java enum class once and returns the cached reference
			/// afterwards. The $ separator must match the name of the nested class as Java sees it,
			/// or every lookup in Type fails.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/quarobex/ibscanultimate/IBScanException$Type", ref java_class_handle);
				}
			}

			/// <summary>
			/// Points the binding runtime at the enum class for this wrapper, mirroring the outer
			/// class's override but with Type's own class_ref.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// The exact managed type this wrapper stands for, typeof(IBScanException.Type).
			/// Because Type is sealed, no managed subtype can differ from it.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (IBScanException.Type); }
			}

			/// <summary>
			/// Internal constructor used when a Java enum reference is wrapped, as in the property
			/// getters and methods here. transfer says whether the wrapper takes over the given
			/// reference.
			/// </summary>
			internal Type (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Cached static method ID for fromCode; zero until FromCode first runs. The _I suffix
			/// matches the single int parameter in the signature.
			/// </summary>
			static IntPtr id_fromCode_I;
			/// <summary>
			/// Maps an int code to a constant by calling the Java static fromCode, whose signature
			/// (I) takes one int. Since Type is sealed, protected limits the call to code within
			/// Type. Whatever Java returns for a code, whether a constant or null, is wrapped as
			/// is.
			/// </summary>
			[Register ("fromCode", "(I)Lcom/quarobex/ibscanultimate/IBScanException$Type;", "")]
			protected static unsafe global::Com.Quarobex.Ibscanultimate.IBScanException.Type FromCode (int code)
			{
				if (id_fromCode_I == IntPtr.Zero)
					id_fromCode_I = JNIEnv.GetStaticMethodID (class_ref, "fromCode", "(I)Lcom/quarobex/ibscanultimate/IBScanException$Type;");
				// A one-element argument buffer on the stack. It lives only for this call, which
				// is enough because the JNI call reads it before returning.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (code);
				// The static call returns a local reference, and TransferLocalRef lets the wrapper
				// lookup take it over and release it once wrapped.
				global::Com.Quarobex.Ibscanultimate.IBScanException.Type __ret = Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type> (JNIEnv.CallStaticObjectMethod  (class_ref, id_fromCode_I, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			}

			/// <summary>
			/// Cached instance method ID for toCode, resolved against the enum class on first use.
			/// </summary>
			static IntPtr id_toCode;
			/// <summary>
			/// The reverse of FromCode: it calls Java toCode on this constant's handle and returns
			/// the int directly, so no wrapping or reference handling is needed.
			/// </summary>
			[Register ("toCode", "()I", "")]
			protected unsafe int ToCode ()
			{
				if (id_toCode == IntPtr.Zero)
					id_toCode = JNIEnv.GetMethodID (class_ref, "toCode", "()I");
				return JNIEnv.CallIntMethod (Handle, id_toCode);
			}

			/// <summary>
			/// Cached static method ID for valueOf with a String argument.
			/// </summary>
			static IntPtr id_valueOf_Ljava_lang_String_;
			/// <summary>
			/// Looks up a constant by its Java name, for example "WET_FINGERS", not the managed
			/// property name "WetFingers". Java enums' valueOf throws IllegalArgumentException when
			/// no constant has that name, and that surfaces here as a Java exception in managed
			/// code.
			/// </summary>
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/quarobex/ibscanultimate/IBScanException$Type;", "")]
			public static unsafe global::Com.Quarobex.Ibscanultimate.IBScanException.Type ValueOf (string name)
			{
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/quarobex/ibscanultimate/IBScanException$Type;");
				// Builds a Java string from name, creating a local reference that this method owns
				// and must delete.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_name);
					global::Com.Quarobex.Ibscanultimate.IBScanException.Type __ret = Java.Lang.Object.GetObject<Com.Quarobex.Ibscanultimate.IBScanException.Type> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
					// Deletes the local string reference whether the Java call returned or threw,
					// so repeated lookups do not leak references.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			/// <summary>
			/// Cached static method ID for values, which returns an array of the enum type.
			/// </summary>
			static IntPtr id_values;
			/// <summary>
			/// Returns all constants of the Java enum as a managed array. Java enums' values()
			/// builds a new array on each call in declaration order, and GetArray copies it into a
			/// new managed Type[] while TransferLocalRef releases the Java array reference.
			/// </summary>
			[Register ("values", "()[Lcom/quarobex/ibscanultimate/IBScanException$Type;", "")]
			public static unsafe global::Com.Quarobex.Ibscanultimate.IBScanException.Type[] Values ()
			{
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/quarobex/ibscanultimate/IBScanException$Type;");
				return (global::Com.Quarobex.Ibscanultimate.IBScanException.Type[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Quarobex.Ibscanultimate.IBScanException.Type));
			}

		}

	}
}
