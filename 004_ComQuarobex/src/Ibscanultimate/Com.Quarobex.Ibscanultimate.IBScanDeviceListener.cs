/*
 * Bridges a Java listener interface and managed code through JNI, in both directions. Managed
 * callers holding a Java object that implements the interface go through this invoker. Each
 * forwarding method looks up and caches a JNI method ID on the object's runtime class, packs its
 * arguments into a JValue buffer and calls the Java method; array arguments are copied into new
 * Java arrays and copied back afterwards. In the other direction, each static n_ method receives
 * raw JNI handles from Java, turns them into managed wrappers and calls the matching interface
 * method on the managed object for the listener handle. The constructor must run first because it
 * creates the global class reference that every method-ID lookup reads, and Dispose releases that
 * reference.
 */
using System;
using Android.Runtime;

namespace Com.Quarobex.Ibscanultimate
{
	/// <summary>
	/// DoNotGenerateAcw=true stops the build from generating a Java callable wrapper for this type,
	/// because it wraps an existing Java interface rather than defining a new Java class.
	/// </summary>
	[global::Android.Runtime.Register ("com/quarobex/ibscanultimate/IBScanDeviceListener", DoNotGenerateAcw=true)]
	internal class IBScanDeviceListenerInvoker : global::Java.Lang.Object, global::Com.Quarobex.Ibscanultimate.IBScanDeviceListener {
		/// <summary>
		/// Resolved once, when the type is first initialized, and used only by Validate as the
		/// target of the instance-of test; the instance methods look up IDs through class_ref
		/// instead.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/quarobex/ibscanultimate/IBScanDeviceListener");

		/// <summary>
		/// Global reference to the runtime class of the wrapped instance, which may be a concrete
		/// class implementing the interface. It is created in the constructor and released in
		/// Dispose, and it is IntPtr.Zero before construction completes and after disposal.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Reports the instance's own class reference to the Java.Lang.Object base class, so the
		/// runtime sees the concrete Java class rather than the interface.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get {
				return class_ref;
			}
		}

		/// <summary>
		/// Reports this invoker type to the base class, paired with ThresholdClass above.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get {
				return typeof (IBScanDeviceListenerInvoker);
			}
		}

		/// <summary>
		/// Hides the base GetObject so callers receive the result already typed as the listener
		/// interface. The transfer value tells the runtime whether it takes over the JNI reference
		/// in handle or leaves it with the caller.
		/// </summary>
		public static new global::Com.Quarobex.Ibscanultimate.IBScanDeviceListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDeviceListener> (handle, transfer);
		}

		/// <summary>
		/// Called inside the base-constructor argument list, so the type check happens before the
		/// base class stores the handle. A handle that does not implement the interface never
		/// becomes an invoker.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			// IsInstanceOf tests against the interface class, so a handle whose class implements
			// the interface passes even when its concrete class differs. On failure the message
			// names the handle's actual Java class and the expected interface.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.quarobex.ibscanultimate.IBScanDeviceListener"));
			return handle;
		}

		/// <summary>
		/// Releases the global class reference before base disposal releases the instance handle.
		/// Disposing with disposing set to false, as from a finalizer, releases the reference too.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			// The zero check keeps a second Dispose call from deleting the same global reference
			// twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			// Zeroing after deletion marks the reference as gone. Any later method-ID lookup reads
			// this field, so the forwarding methods belong before disposal unless their IDs are
			// already cached.
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// The handle has passed Validate and been stored by the base constructor before this body
		/// runs, so Handle is usable here.
		/// </summary>
		public IBScanDeviceListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference, which JNI frees when the current native
			// frame returns.
			IntPtr local_ref  = JNIEnv.GetObjectClass (Handle);
			// Promoting the class to a global reference keeps it valid across later calls, and the
			// cached method IDs are looked up against it.
			this.class_ref    = JNIEnv.NewGlobalRef (local_ref);
			// The local reference is no longer needed once the global one exists, so it is freed
			// right away instead of waiting for the frame to end.
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Caches the native-callable delegate for the acquisition-begun callback. It is static, so
		/// every invoker shares one delegate, and it stays null until the getter below first runs.
		/// </summary>
		static Delegate cb_deviceAcquisitionBegun_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_;
#pragma warning disable 0169
		/// <summary>
		/// Lazy getter: the first call wraps n_DeviceAcquisitionBegun in a delegate through
		/// JNINativeWrapper.CreateDelegate and stores it, and later calls return that same stored
		/// delegate. The cast fixes the shape as four IntPtr parameters: the JNI environment, the
		/// listener handle and the two argument handles.
		/// </summary>
		static Delegate GetDeviceAcquisitionBegun_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_Handler ()
		{
			// A null check without locking, so two threads arriving at once may each build a
			// delegate; the later write wins and both delegates wrap the same method.
			if (cb_deviceAcquisitionBegun_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_ == null)
				cb_deviceAcquisitionBegun_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_DeviceAcquisitionBegun_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_);
			return cb_deviceAcquisitionBegun_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_;
		}

		/// <summary>
		/// Entry point for Java calling deviceAcquisitionBegun on a listener. The raw handles
		/// arrive as IntPtr and are converted to managed objects before dispatch.
		/// </summary>
		static void n_DeviceAcquisitionBegun_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			// DoNotTransfer leaves ownership of these JNI references with the Java caller, so
			// converting them here never frees the caller's references. The jnienv overload
			// resolves the listener handle within the calling thread's JNI environment.
			global::Com.Quarobex.Ibscanultimate.IBScanDeviceListener __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDeviceListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The device and image-type handles become managed wrappers of their declared types; a
			// handle that maps to no existing wrapper gets one created for it by GetObject.
			global::Com.Quarobex.Ibscanultimate.IBScanDevice p0 = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType p1 = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType> (native_p1, JniHandleOwnership.DoNotTransfer);
			// Dispatches through the interface to whichever managed object backs the listener
			// handle. If that object is itself an invoker, the call goes straight back to Java
			// through DeviceAcquisitionBegun below.
			__this.DeviceAcquisitionBegun (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance cache of the JNI method ID; IntPtr.Zero means not yet looked up. It is an
		/// instance field because the ID is resolved against this instance's class_ref, which can
		/// differ between invokers.
		/// </summary>
		IntPtr id_deviceAcquisitionBegun_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_;
		/// <summary>
		/// Forwards the call to the wrapped Java object. The method ID is resolved lazily on the
		/// first call, and each call then packs the arguments and invokes the Java method, which
		/// returns nothing.
		/// </summary>
		public unsafe void DeviceAcquisitionBegun (global::Com.Quarobex.Ibscanultimate.IBScanDevice p0, global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType p1)
		{
			// The JNI signature describes two object parameters and a void return; the $ marks
			// ImageType as a class nested inside the device class. A mismatch between this string
			// and the Java declaration would make the lookup fail on first use.
			if (id_deviceAcquisitionBegun_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_ == IntPtr.Zero)
				id_deviceAcquisitionBegun_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_ = JNIEnv.GetMethodID (class_ref, "deviceAcquisitionBegun", "(Lcom/quarobex/ibscanultimate/IBScanDevice;Lcom/quarobex/ibscanultimate/IBScanDevice$ImageType;)V");
			// stackalloc sizes the argument buffer to the parameter count, here 2, and the buffer
			// is freed when the method returns, so the Java call must happen within this method.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// CallVoidMethod invokes the method virtually on Handle, so an override in the Java
			// object's concrete class is the one that runs.
			JNIEnv.CallVoidMethod  (Handle, id_deviceAcquisitionBegun_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_, __args);
		}

		/// <summary>
		/// Same lazy, shared delegate cache as the acquisition-begun callback, here for the
		/// acquisition-completed callback, which has the same parameter shape.
		/// </summary>
		static Delegate cb_deviceAcquisitionCompleted_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_;
#pragma warning disable 0169
		static Delegate GetDeviceAcquisitionCompleted_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_Handler ()
		{
			if (cb_deviceAcquisitionCompleted_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_ == null)
				cb_deviceAcquisitionCompleted_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_DeviceAcquisitionCompleted_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_);
			return cb_deviceAcquisitionCompleted_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_;
		}

		/// <summary>
		/// Java-to-managed entry for deviceAcquisitionCompleted; it converts the listener, device
		/// and image-type handles without taking ownership and then dispatches through the
		/// interface.
		/// </summary>
		static void n_DeviceAcquisitionCompleted_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Quarobex.Ibscanultimate.IBScanDeviceListener __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDeviceListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Quarobex.Ibscanultimate.IBScanDevice p0 = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType p1 = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.DeviceAcquisitionCompleted (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_deviceAcquisitionCompleted_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_;
		/// <summary>
		/// Managed-to-Java forwarder for deviceAcquisitionCompleted, built the same way as
		/// DeviceAcquisitionBegun: a lazily cached method ID and a two-slot argument buffer.
		/// </summary>
		public unsafe void DeviceAcquisitionCompleted (global::Com.Quarobex.Ibscanultimate.IBScanDevice p0, global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType p1)
		{
			if (id_deviceAcquisitionCompleted_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_ == IntPtr.Zero)
				id_deviceAcquisitionCompleted_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_ = JNIEnv.GetMethodID (class_ref, "deviceAcquisitionCompleted", "(Lcom/quarobex/ibscanultimate/IBScanDevice;Lcom/quarobex/ibscanultimate/IBScanDevice$ImageType;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod  (Handle, id_deviceAcquisitionCompleted_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_, __args);
		}

		/// <summary>
		/// Delegate cache for the communication-broken callback; its delegate type has three IntPtr
		/// parameters because the Java method takes only the device.
		/// </summary>
		static Delegate cb_deviceCommunicationBroken_Lcom_quarobex_ibscanultimate_IBScanDevice_;
#pragma warning disable 0169
		static Delegate GetDeviceCommunicationBroken_Lcom_quarobex_ibscanultimate_IBScanDevice_Handler ()
		{
			if (cb_deviceCommunicationBroken_Lcom_quarobex_ibscanultimate_IBScanDevice_ == null)
				cb_deviceCommunicationBroken_Lcom_quarobex_ibscanultimate_IBScanDevice_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DeviceCommunicationBroken_Lcom_quarobex_ibscanultimate_IBScanDevice_);
			return cb_deviceCommunicationBroken_Lcom_quarobex_ibscanultimate_IBScanDevice_;
		}

		/// <summary>
		/// Converts the single device handle without taking ownership and dispatches to the managed
		/// listener.
		/// </summary>
		static void n_DeviceCommunicationBroken_Lcom_quarobex_ibscanultimate_IBScanDevice_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Quarobex.Ibscanultimate.IBScanDeviceListener __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDeviceListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Quarobex.Ibscanultimate.IBScanDevice p0 = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.DeviceCommunicationBroken (p0);
		}
#pragma warning restore 0169

		IntPtr id_deviceCommunicationBroken_Lcom_quarobex_ibscanultimate_IBScanDevice_;
		/// <summary>
		/// Forwards to Java with a one-element argument buffer, matching the signature with one
		/// object parameter and a void return.
		/// </summary>
		public unsafe void DeviceCommunicationBroken (global::Com.Quarobex.Ibscanultimate.IBScanDevice p0)
		{
			if (id_deviceCommunicationBroken_Lcom_quarobex_ibscanultimate_IBScanDevice_ == IntPtr.Zero)
				id_deviceCommunicationBroken_Lcom_quarobex_ibscanultimate_IBScanDevice_ = JNIEnv.GetMethodID (class_ref, "deviceCommunicationBroken", "(Lcom/quarobex/ibscanultimate/IBScanDevice;)V");
			// The buffer length must equal the Java parameter count; here that count is 1.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_deviceCommunicationBroken_Lcom_quarobex_ibscanultimate_IBScanDevice_, __args);
		}

		/// <summary>
		/// Delegate cache for the finger-count callback, whose second argument is the nested
		/// FingerCountState type.
		/// </summary>
		static Delegate cb_deviceFingerCountChanged_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_FingerCountState_;
#pragma warning disable 0169
		static Delegate GetDeviceFingerCountChanged_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_FingerCountState_Handler ()
		{
			if (cb_deviceFingerCountChanged_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_FingerCountState_ == null)
				cb_deviceFingerCountChanged_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_FingerCountState_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_DeviceFingerCountChanged_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_FingerCountState_);
			return cb_deviceFingerCountChanged_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_FingerCountState_;
		}

		/// <summary>
		/// Java-to-managed entry: the second handle becomes a FingerCountState wrapper before the
		/// managed listener is called.
		/// </summary>
		static void n_DeviceFingerCountChanged_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_FingerCountState_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Quarobex.Ibscanultimate.IBScanDeviceListener __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDeviceListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Quarobex.Ibscanultimate.IBScanDevice p0 = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Quarobex.Ibscanultimate.IBScanDevice.FingerCountState p1 = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.FingerCountState> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.DeviceFingerCountChanged (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_deviceFingerCountChanged_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_FingerCountState_;
		/// <summary>
		/// Forwards to Java using the lazily cached ID for the FingerCountState signature.
		/// </summary>
		public unsafe void DeviceFingerCountChanged (global::Com.Quarobex.Ibscanultimate.IBScanDevice p0, global::Com.Quarobex.Ibscanultimate.IBScanDevice.FingerCountState p1)
		{
			if (id_deviceFingerCountChanged_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_FingerCountState_ == IntPtr.Zero)
				id_deviceFingerCountChanged_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_FingerCountState_ = JNIEnv.GetMethodID (class_ref, "deviceFingerCountChanged", "(Lcom/quarobex/ibscanultimate/IBScanDevice;Lcom/quarobex/ibscanultimate/IBScanDevice$FingerCountState;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod  (Handle, id_deviceFingerCountChanged_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_FingerCountState_, __args);
		}

		/// <summary>
		/// Delegate cache for the finger-quality callback. Its second parameter is a Java array,
		/// which still arrives as a single IntPtr handle.
		/// </summary>
		static Delegate cb_deviceFingerQualityChanged_Lcom_quarobex_ibscanultimate_IBScanDevice_arrayLcom_quarobex_ibscanultimate_IBScanDevice_FingerQualityState_;
#pragma warning disable 0169
		static Delegate GetDeviceFingerQualityChanged_Lcom_quarobex_ibscanultimate_IBScanDevice_arrayLcom_quarobex_ibscanultimate_IBScanDevice_FingerQualityState_Handler ()
		{
			if (cb_deviceFingerQualityChanged_Lcom_quarobex_ibscanultimate_IBScanDevice_arrayLcom_quarobex_ibscanultimate_IBScanDevice_FingerQualityState_ == null)
				cb_deviceFingerQualityChanged_Lcom_quarobex_ibscanultimate_IBScanDevice_arrayLcom_quarobex_ibscanultimate_IBScanDevice_FingerQualityState_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_DeviceFingerQualityChanged_Lcom_quarobex_ibscanultimate_IBScanDevice_arrayLcom_quarobex_ibscanultimate_IBScanDevice_FingerQualityState_);
			return cb_deviceFingerQualityChanged_Lcom_quarobex_ibscanultimate_IBScanDevice_arrayLcom_quarobex_ibscanultimate_IBScanDevice_FingerQualityState_;
		}

		/// <summary>
		/// Unlike the single-object callbacks, this one converts a Java array into a managed array
		/// and writes it back after dispatch.
		/// </summary>
		static void n_DeviceFingerQualityChanged_Lcom_quarobex_ibscanultimate_IBScanDevice_arrayLcom_quarobex_ibscanultimate_IBScanDevice_FingerQualityState_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Quarobex.Ibscanultimate.IBScanDeviceListener __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDeviceListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Quarobex.Ibscanultimate.IBScanDevice p0 = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice> (native_p0, JniHandleOwnership.DoNotTransfer);
			// GetArray builds a managed FingerQualityState array from the Java array's elements.
			// The managed array is separate from the Java one, so edits made by the listener reach
			// Java only through the copy-back below.
			global::Com.Quarobex.Ibscanultimate.IBScanDevice.FingerQualityState[] p1 = (global::Com.Quarobex.Ibscanultimate.IBScanDevice.FingerQualityState[]) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (global::Com.Quarobex.Ibscanultimate.IBScanDevice.FingerQualityState));
			__this.DeviceFingerQualityChanged (p0, p1);
			// After the listener returns, its changes to the managed array are copied back into
			// the Java array so the Java caller sees them. For example, if the listener replaces
			// element 2 of a 4-element array, element 2 of the Java array is updated. A null Java
			// array converts to null here and skips the copy.
			if (p1 != null)
				JNIEnv.CopyArray (p1, native_p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method-ID cache for the array form; the [ before the element type in its signature marks
		/// an array parameter.
		/// </summary>
		IntPtr id_deviceFingerQualityChanged_Lcom_quarobex_ibscanultimate_IBScanDevice_arrayLcom_quarobex_ibscanultimate_IBScanDevice_FingerQualityState_;
		/// <summary>
		/// Forwards to Java with the managed array turned into a new Java array and copies the Java
		/// side back into the managed array afterwards, so changes made by the Java method become
		/// visible to the managed caller.
		/// </summary>
		public unsafe void DeviceFingerQualityChanged (global::Com.Quarobex.Ibscanultimate.IBScanDevice p0, global::Com.Quarobex.Ibscanultimate.IBScanDevice.FingerQualityState[] p1)
		{
			if (id_deviceFingerQualityChanged_Lcom_quarobex_ibscanultimate_IBScanDevice_arrayLcom_quarobex_ibscanultimate_IBScanDevice_FingerQualityState_ == IntPtr.Zero)
				id_deviceFingerQualityChanged_Lcom_quarobex_ibscanultimate_IBScanDevice_arrayLcom_quarobex_ibscanultimate_IBScanDevice_FingerQualityState_ = JNIEnv.GetMethodID (class_ref, "deviceFingerQualityChanged", "(Lcom/quarobex/ibscanultimate/IBScanDevice;[Lcom/quarobex/ibscanultimate/IBScanDevice$FingerQualityState;)V");
			// NewArray creates a Java array holding the managed array's elements; for a 3-element
			// managed array, Java receives a 3-element array.
			IntPtr native_p1 = JNIEnv.NewArray (p1);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (native_p1);
			JNIEnv.CallVoidMethod  (Handle, id_deviceFingerQualityChanged_Lcom_quarobex_ibscanultimate_IBScanDevice_arrayLcom_quarobex_ibscanultimate_IBScanDevice_FingerQualityState_, __args);
			// The copy-back and the local-reference release both run only when a managed array was
			// passed.
			if (p1 != null) {
				// Copies element changes made by the Java method back into the caller's managed
				// array, in place.
				JNIEnv.CopyArray (native_p1, p1);
				// The Java array was created here as a local reference, so it is freed once its
				// contents have been copied back.
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Delegate cache for the preview-image callback, whose second argument is an ImageData
		/// object.
		/// </summary>
		static Delegate cb_deviceImagePreviewAvailable_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_;
#pragma warning disable 0169
		static Delegate GetDeviceImagePreviewAvailable_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Handler ()
		{
			if (cb_deviceImagePreviewAvailable_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_ == null)
				cb_deviceImagePreviewAvailable_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_DeviceImagePreviewAvailable_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_);
			return cb_deviceImagePreviewAvailable_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_;
		}

		/// <summary>
		/// Converts the device and ImageData handles without taking ownership and calls the managed
		/// listener.
		/// </summary>
		static void n_DeviceImagePreviewAvailable_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Quarobex.Ibscanultimate.IBScanDeviceListener __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDeviceListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Quarobex.Ibscanultimate.IBScanDevice p0 = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData p1 = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.DeviceImagePreviewAvailable (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_deviceImagePreviewAvailable_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_;
		/// <summary>
		/// Forwards a preview image to Java; the ImageData wrapper is passed as an object
		/// reference, so its contents are not copied.
		/// </summary>
		public unsafe void DeviceImagePreviewAvailable (global::Com.Quarobex.Ibscanultimate.IBScanDevice p0, global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData p1)
		{
			if (id_deviceImagePreviewAvailable_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_ == IntPtr.Zero)
				id_deviceImagePreviewAvailable_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_ = JNIEnv.GetMethodID (class_ref, "deviceImagePreviewAvailable", "(Lcom/quarobex/ibscanultimate/IBScanDevice;Lcom/quarobex/ibscanultimate/IBScanDevice$ImageData;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod  (Handle, id_deviceImagePreviewAvailable_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_, __args);
		}

		/// <summary>
		/// Delegate cache for the result callback; the delegate type has six IntPtr parameters, the
		/// JNI environment and listener handle plus the four argument handles.
		/// </summary>
		static Delegate cb_deviceImageResultAvailable_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_arrayLcom_quarobex_ibscanultimate_IBScanDevice_ImageData_;
#pragma warning disable 0169
		static Delegate GetDeviceImageResultAvailable_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_arrayLcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Handler ()
		{
			if (cb_deviceImageResultAvailable_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_arrayLcom_quarobex_ibscanultimate_IBScanDevice_ImageData_ == null)
				cb_deviceImageResultAvailable_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_arrayLcom_quarobex_ibscanultimate_IBScanDevice_ImageData_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_DeviceImageResultAvailable_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_arrayLcom_quarobex_ibscanultimate_IBScanDevice_ImageData_);
			return cb_deviceImageResultAvailable_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_arrayLcom_quarobex_ibscanultimate_IBScanDevice_ImageData_;
		}

		/// <summary>
		/// Java-to-managed entry for the image-result callback. Three single-object handles become
		/// wrappers, and the fourth, an ImageData array, becomes a managed array.
		/// </summary>
		static void n_DeviceImageResultAvailable_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_arrayLcom_quarobex_ibscanultimate_IBScanDevice_ImageData_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3)
		{
			global::Com.Quarobex.Ibscanultimate.IBScanDeviceListener __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDeviceListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Quarobex.Ibscanultimate.IBScanDevice p0 = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData p1 = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType p2 = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType> (native_p2, JniHandleOwnership.DoNotTransfer);
			// Only p3 is an array here. It is converted element by element into a managed
			// ImageData array, while p1 stays a single ImageData wrapper.
			global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData[] p3 = (global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData[]) JNIEnv.GetArray (native_p3, JniHandleOwnership.DoNotTransfer, typeof (global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData));
			__this.DeviceImageResultAvailable (p0, p1, p2, p3);
			// Writes back any changes the listener made to the ImageData array; p1 and p2 need no
			// copy-back because they are passed as references to existing Java objects.
			if (p3 != null)
				JNIEnv.CopyArray (p3, native_p3);
		}
#pragma warning restore 0169

		IntPtr id_deviceImageResultAvailable_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_arrayLcom_quarobex_ibscanultimate_IBScanDevice_ImageData_;
		/// <summary>
		/// Forwards the four-argument result callback to Java, converting only the trailing
		/// ImageData array to a Java array.
		/// </summary>
		public unsafe void DeviceImageResultAvailable (global::Com.Quarobex.Ibscanultimate.IBScanDevice p0, global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData p1, global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType p2, global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData[] p3)
		{
			if (id_deviceImageResultAvailable_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_arrayLcom_quarobex_ibscanultimate_IBScanDevice_ImageData_ == IntPtr.Zero)
				id_deviceImageResultAvailable_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_arrayLcom_quarobex_ibscanultimate_IBScanDevice_ImageData_ = JNIEnv.GetMethodID (class_ref, "deviceImageResultAvailable", "(Lcom/quarobex/ibscanultimate/IBScanDevice;Lcom/quarobex/ibscanultimate/IBScanDevice$ImageData;Lcom/quarobex/ibscanultimate/IBScanDevice$ImageType;[Lcom/quarobex/ibscanultimate/IBScanDevice$ImageData;)V");
			// A new Java array is built from p3 before the buffer is filled, because the buffer
			// stores the array's JNI handle and not the managed array.
			IntPtr native_p3 = JNIEnv.NewArray (p3);
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			__args [3] = new JValue (native_p3);
			JNIEnv.CallVoidMethod  (Handle, id_deviceImageResultAvailable_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_arrayLcom_quarobex_ibscanultimate_IBScanDevice_ImageData_, __args);
			// Copy-back and release run only for a non-null array, in that order, because the copy
			// reads from the local reference before it is freed.
			if (p3 != null) {
				JNIEnv.CopyArray (native_p3, p3);
				JNIEnv.DeleteLocalRef (native_p3);
			}
		}

		/// <summary>
		/// Delegate cache for the extended result callback. Its delegate type mixes IntPtr and int:
		/// the int at the seventh position carries the Java int parameter by value.
		/// </summary>
		static Delegate cb_deviceImageResultExtendedAvailable_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanException_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_IarrayLcom_quarobex_ibscanultimate_IBScanDevice_ImageData_arrayLcom_quarobex_ibscanultimate_IBScanDevice_SegmentPosition_;
#pragma warning disable 0169
		static Delegate GetDeviceImageResultExtendedAvailable_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanException_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_IarrayLcom_quarobex_ibscanultimate_IBScanDevice_ImageData_arrayLcom_quarobex_ibscanultimate_IBScanDevice_SegmentPosition_Handler ()
		{
			if (cb_deviceImageResultExtendedAvailable_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanException_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_IarrayLcom_quarobex_ibscanultimate_IBScanDevice_ImageData_arrayLcom_quarobex_ibscanultimate_IBScanDevice_SegmentPosition_ == null)
				cb_deviceImageResultExtendedAvailable_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanException_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_IarrayLcom_quarobex_ibscanultimate_IBScanDevice_ImageData_arrayLcom_quarobex_ibscanultimate_IBScanDevice_SegmentPosition_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, int, IntPtr, IntPtr>) n_DeviceImageResultExtendedAvailable_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanException_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_IarrayLcom_quarobex_ibscanultimate_IBScanDevice_ImageData_arrayLcom_quarobex_ibscanultimate_IBScanDevice_SegmentPosition_);
			return cb_deviceImageResultExtendedAvailable_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanException_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_IarrayLcom_quarobex_ibscanultimate_IBScanDevice_ImageData_arrayLcom_quarobex_ibscanultimate_IBScanDevice_SegmentPosition_;
		}

		/// <summary>
		/// Java-to-managed entry for the extended result callback, with seven arguments: four
		/// single objects, one int and two arrays.
		/// </summary>
		static void n_DeviceImageResultExtendedAvailable_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanException_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_IarrayLcom_quarobex_ibscanultimate_IBScanDevice_ImageData_arrayLcom_quarobex_ibscanultimate_IBScanDevice_SegmentPosition_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3, int p4, IntPtr native_p5, IntPtr native_p6)
		{
			global::Com.Quarobex.Ibscanultimate.IBScanDeviceListener __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDeviceListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Quarobex.Ibscanultimate.IBScanDevice p0 = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Quarobex.Ibscanultimate.IBScanException p1 = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanException> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData p2 = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData> (native_p2, JniHandleOwnership.DoNotTransfer);
			global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType p3 = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType> (native_p3, JniHandleOwnership.DoNotTransfer);
			// p4 needs no conversion because a Java int arrives as a C# int. Only p5 and p6 are
			// arrays and go through GetArray.
			global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData[] p5 = (global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData[]) JNIEnv.GetArray (native_p5, JniHandleOwnership.DoNotTransfer, typeof (global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData));
			global::Com.Quarobex.Ibscanultimate.IBScanDevice.SegmentPosition[] p6 = (global::Com.Quarobex.Ibscanultimate.IBScanDevice.SegmentPosition[]) JNIEnv.GetArray (native_p6, JniHandleOwnership.DoNotTransfer, typeof (global::Com.Quarobex.Ibscanultimate.IBScanDevice.SegmentPosition));
			// The managed listener receives the converted wrappers and arrays, and the int p4
			// passes through unchanged.
			__this.DeviceImageResultExtendedAvailable (p0, p1, p2, p3, p4, p5, p6);
			// Each array is copied back separately, so a null p5 does not prevent p6 from being
			// written back.
			if (p5 != null)
				JNIEnv.CopyArray (p5, native_p5);
			// Second independent copy-back, for the SegmentPosition array.
			if (p6 != null)
				JNIEnv.CopyArray (p6, native_p6);
		}
#pragma warning restore 0169

		IntPtr id_deviceImageResultExtendedAvailable_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanException_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_IarrayLcom_quarobex_ibscanultimate_IBScanDevice_ImageData_arrayLcom_quarobex_ibscanultimate_IBScanDevice_SegmentPosition_;
		/// <summary>
		/// Forwards the extended result callback to Java, building Java arrays for p5 and p6 and
		/// copying both back after the call.
		/// </summary>
		public unsafe void DeviceImageResultExtendedAvailable (global::Com.Quarobex.Ibscanultimate.IBScanDevice p0, global::Com.Quarobex.Ibscanultimate.IBScanException p1, global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData p2, global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType p3, int p4, global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData[] p5, global::Com.Quarobex.Ibscanultimate.IBScanDevice.SegmentPosition[] p6)
		{
			if (id_deviceImageResultExtendedAvailable_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanException_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_IarrayLcom_quarobex_ibscanultimate_IBScanDevice_ImageData_arrayLcom_quarobex_ibscanultimate_IBScanDevice_SegmentPosition_ == IntPtr.Zero)
				id_deviceImageResultExtendedAvailable_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanException_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_IarrayLcom_quarobex_ibscanultimate_IBScanDevice_ImageData_arrayLcom_quarobex_ibscanultimate_IBScanDevice_SegmentPosition_ = JNIEnv.GetMethodID (class_ref, "deviceImageResultExtendedAvailable", "(Lcom/quarobex/ibscanultimate/IBScanDevice;Lcom/quarobex/ibscanultimate/IBScanException;Lcom/quarobex/ibscanultimate/IBScanDevice$ImageData;Lcom/quarobex/ibscanultimate/IBScanDevice$ImageType;I[Lcom/quarobex/ibscanultimate/IBScanDevice$ImageData;[Lcom/quarobex/ibscanultimate/IBScanDevice$SegmentPosition;)V");
			// Both Java arrays are created before the buffer is filled; each goes into its own
			// slot as a JNI handle.
			IntPtr native_p5 = JNIEnv.NewArray (p5);
			IntPtr native_p6 = JNIEnv.NewArray (p6);
			JValue* __args = stackalloc JValue [7];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			__args [3] = new JValue (p3);
			__args [4] = new JValue (p4);
			__args [5] = new JValue (native_p5);
			__args [6] = new JValue (native_p6);
			JNIEnv.CallVoidMethod  (Handle, id_deviceImageResultExtendedAvailable_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanException_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_IarrayLcom_quarobex_ibscanultimate_IBScanDevice_ImageData_arrayLcom_quarobex_ibscanultimate_IBScanDevice_SegmentPosition_, __args);
			// Copy back and free the first Java array only if a managed array was passed.
			if (p5 != null) {
				JNIEnv.CopyArray (native_p5, p5);
				JNIEnv.DeleteLocalRef (native_p5);
			}
			// The second array is handled independently of the first, so either may be null
			// without affecting the other.
			if (p6 != null) {
				JNIEnv.CopyArray (native_p6, p6);
				JNIEnv.DeleteLocalRef (native_p6);
			}
		}

		/// <summary>
		/// Delegate cache for the platen-state callback, with the nested PlatenState type as the
		/// second argument.
		/// </summary>
		static Delegate cb_devicePlatenStateChanged_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_PlatenState_;
#pragma warning disable 0169
		static Delegate GetDevicePlatenStateChanged_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_PlatenState_Handler ()
		{
			if (cb_devicePlatenStateChanged_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_PlatenState_ == null)
				cb_devicePlatenStateChanged_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_PlatenState_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_DevicePlatenStateChanged_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_PlatenState_);
			return cb_devicePlatenStateChanged_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_PlatenState_;
		}

		/// <summary>
		/// Converts the device and PlatenState handles without taking ownership and dispatches to
		/// the managed listener.
		/// </summary>
		static void n_DevicePlatenStateChanged_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_PlatenState_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Quarobex.Ibscanultimate.IBScanDeviceListener __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDeviceListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Quarobex.Ibscanultimate.IBScanDevice p0 = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Quarobex.Ibscanultimate.IBScanDevice.PlatenState p1 = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.PlatenState> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.DevicePlatenStateChanged (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_devicePlatenStateChanged_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_PlatenState_;
		/// <summary>
		/// Forwards the platen-state change to Java through the lazily cached method ID.
		/// </summary>
		public unsafe void DevicePlatenStateChanged (global::Com.Quarobex.Ibscanultimate.IBScanDevice p0, global::Com.Quarobex.Ibscanultimate.IBScanDevice.PlatenState p1)
		{
			if (id_devicePlatenStateChanged_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_PlatenState_ == IntPtr.Zero)
				id_devicePlatenStateChanged_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_PlatenState_ = JNIEnv.GetMethodID (class_ref, "devicePlatenStateChanged", "(Lcom/quarobex/ibscanultimate/IBScanDevice;Lcom/quarobex/ibscanultimate/IBScanDevice$PlatenState;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod  (Handle, id_devicePlatenStateChanged_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanDevice_PlatenState_, __args);
		}

		/// <summary>
		/// Delegate cache for the key-button callback; the last delegate parameter is an int
		/// because the Java method takes an int.
		/// </summary>
		static Delegate cb_devicePressedKeyButtons_Lcom_quarobex_ibscanultimate_IBScanDevice_I;
#pragma warning disable 0169
		static Delegate GetDevicePressedKeyButtons_Lcom_quarobex_ibscanultimate_IBScanDevice_IHandler ()
		{
			if (cb_devicePressedKeyButtons_Lcom_quarobex_ibscanultimate_IBScanDevice_I == null)
				cb_devicePressedKeyButtons_Lcom_quarobex_ibscanultimate_IBScanDevice_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_DevicePressedKeyButtons_Lcom_quarobex_ibscanultimate_IBScanDevice_I);
			return cb_devicePressedKeyButtons_Lcom_quarobex_ibscanultimate_IBScanDevice_I;
		}

		/// <summary>
		/// The int argument p1 arrives by value and is passed on as is; only the device handle
		/// needs converting.
		/// </summary>
		static void n_DevicePressedKeyButtons_Lcom_quarobex_ibscanultimate_IBScanDevice_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::Com.Quarobex.Ibscanultimate.IBScanDeviceListener __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDeviceListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Quarobex.Ibscanultimate.IBScanDevice p0 = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Dispatches to the managed listener with the converted device and the raw int.
			__this.DevicePressedKeyButtons (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_devicePressedKeyButtons_Lcom_quarobex_ibscanultimate_IBScanDevice_I;
		/// <summary>
		/// Forwards to Java with the signature for an object followed by an int and a void return.
		/// </summary>
		public unsafe void DevicePressedKeyButtons (global::Com.Quarobex.Ibscanultimate.IBScanDevice p0, int p1)
		{
			if (id_devicePressedKeyButtons_Lcom_quarobex_ibscanultimate_IBScanDevice_I == IntPtr.Zero)
				id_devicePressedKeyButtons_Lcom_quarobex_ibscanultimate_IBScanDevice_I = JNIEnv.GetMethodID (class_ref, "devicePressedKeyButtons", "(Lcom/quarobex/ibscanultimate/IBScanDevice;I)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			// The int is placed straight into the JValue slot, with no handle conversion.
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod  (Handle, id_devicePressedKeyButtons_Lcom_quarobex_ibscanultimate_IBScanDevice_I, __args);
		}

		/// <summary>
		/// Delegate cache for the warning callback, whose second argument is an exception object.
		/// </summary>
		static Delegate cb_deviceWarningReceived_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanException_;
#pragma warning disable 0169
		static Delegate GetDeviceWarningReceived_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanException_Handler ()
		{
			if (cb_deviceWarningReceived_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanException_ == null)
				cb_deviceWarningReceived_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanException_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_DeviceWarningReceived_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanException_);
			return cb_deviceWarningReceived_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanException_;
		}

		/// <summary>
		/// Converts the device and exception handles without taking ownership, then calls the
		/// managed listener; the exception is passed as an argument, not thrown.
		/// </summary>
		static void n_DeviceWarningReceived_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanException_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Quarobex.Ibscanultimate.IBScanDeviceListener __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDeviceListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Quarobex.Ibscanultimate.IBScanDevice p0 = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Quarobex.Ibscanultimate.IBScanException p1 = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanException> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.DeviceWarningReceived (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_deviceWarningReceived_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanException_;
		/// <summary>
		/// Forwards a warning to Java, passing the exception wrapper as an ordinary object argument
		/// in slot 1.
		/// </summary>
		public unsafe void DeviceWarningReceived (global::Com.Quarobex.Ibscanultimate.IBScanDevice p0, global::Com.Quarobex.Ibscanultimate.IBScanException p1)
		{
			if (id_deviceWarningReceived_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanException_ == IntPtr.Zero)
				id_deviceWarningReceived_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanException_ = JNIEnv.GetMethodID (class_ref, "deviceWarningReceived", "(Lcom/quarobex/ibscanultimate/IBScanDevice;Lcom/quarobex/ibscanultimate/IBScanException;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod  (Handle, id_deviceWarningReceived_Lcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanException_, __args);
		}

	}
}
