/*
 * Binds the Java class IBScan to C#, with every member forwarding over JNI to the Java method of
 * the same name. The class reference and each method ID are cached in static fields on first use.
 * Instance members are virtual and share one pattern: when the object is exactly IBScan they make
 * an ordinary virtual Java call, and when it is a managed subclass they call non-virtually through
 * ThresholdClass, so an override that calls base reaches the Java code instead of looping back to
 * itself. Each instance member also has a static n_ callback and a Get…Handler pair, which let
 * Java call into a managed override by finding the managed peer of the Java object. Java results
 * come back as local references that GetObject takes over and wraps.
 */
using System;
using Android.Runtime;

namespace Com.Quarobex.Ibscanultimate {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScan']"
	/// <summary>
	/// The SDK's entry point: one instance per process (GetInstance), which finds the scanners on
	/// the USB bus, asks for permission to use them, opens them as IBScanDevice and reports
	/// attach, detach and open progress to its IBScanListener.
	/// </summary>
	[global::Android.Runtime.Register ("com/quarobex/ibscanultimate/IBScan", DoNotGenerateAcw=true)]
	public partial class IBScan : global::Java.Lang.Object {

		/// <summary>
		/// Global reference to the Java class, filled in by the first read of class_ref and reused
		/// afterwards; IntPtr.Zero means it has not been looked up yet.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Every method ID lookup and static call in this class goes through this property, so the
		/// class is found by its JNI name on first use and never again.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/quarobex/ibscanultimate/IBScan", ref java_class_handle);
			}
		}

		/// <summary>
		/// Used on the non-virtual path of each instance member, where the Java implementation in
		/// this exact class must be called, not whatever overrides it.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Each instance member compares GetType() with this; only an object that is exactly
		/// IBScan, not a subclass, makes an ordinary virtual Java call.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (IBScan); }
		}

		/// <summary>
		/// Wraps a Java instance; the SDK has no public constructor, instances come from
		/// GetInstance.
		/// </summary>
		protected IBScan (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// JNI method ID for the static getInstance, resolved on the first call; zero means not yet
		/// resolved.
		/// </summary>
		static IntPtr id_getInstance_Landroid_content_Context_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScan']/method[@name='getInstance' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("getInstance", "(Landroid/content/Context;)Lcom/quarobex/ibscanultimate/IBScan;", "")]
		public static unsafe global::Com.Quarobex.Ibscanultimate.IBScan GetInstance (global::Android.Content.Context context)
		{
			// Static methods have no virtual or non-virtual choice; they always call through
			// class_ref.
			if (id_getInstance_Landroid_content_Context_ == IntPtr.Zero)
				id_getInstance_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "getInstance", "(Landroid/content/Context;)Lcom/quarobex/ibscanultimate/IBScan;");
			// The argument block lives on the stack and is valid only for the duration of the JNI
			// call below.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (context);
			// TransferLocalRef hands the returned local reference to the wrapper, which releases
			// it; a null Java result yields null.
			return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScan> (JNIEnv.CallStaticObjectMethod (class_ref, id_getInstance_Landroid_content_Context_, __args), JniHandleOwnership.TransferLocalRef);
		}

		static IntPtr id_isScanDevice_Landroid_hardware_usb_UsbDevice_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScan']/method[@name='isScanDevice' and count(parameter)=1 and parameter[1][@type='android.hardware.usb.UsbDevice']]"
		/// <summary>
		/// True when the USB device is one of the SDK's scanners (by vendor and product id).
		/// </summary>
		[Register ("isScanDevice", "(Landroid/hardware/usb/UsbDevice;)Z", "")]
		public static unsafe bool IsScanDevice (global::Android.Hardware.Usb.UsbDevice device)
		{
			if (id_isScanDevice_Landroid_hardware_usb_UsbDevice_ == IntPtr.Zero)
				id_isScanDevice_Landroid_hardware_usb_UsbDevice_ = JNIEnv.GetStaticMethodID (class_ref, "isScanDevice", "(Landroid/hardware/usb/UsbDevice;)Z");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (device);
			// The Java boolean comes back directly, so no wrapper or reference handling is needed.
			return JNIEnv.CallStaticBooleanMethod (class_ref, id_isScanDevice_Landroid_hardware_usb_UsbDevice_, __args);
		}

		/// <summary>
		/// Created once and kept in this static field, so the same delegate is handed to Java each
		/// time and is not collected while Java can still call it.
		/// </summary>
		static Delegate cb_getDeviceCount;
#pragma warning disable 0169
		/// <summary>
		/// Found by name through the connector string in the Register attribute on DeviceCount,
		/// when Java needs the managed implementation.
		/// </summary>
		static Delegate GetGetDeviceCountHandler ()
		{
			if (cb_getDeviceCount == null)
				cb_getDeviceCount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetDeviceCount);
			return cb_getDeviceCount;
		}

		/// <summary>
		/// Entry point from Java. DoNotTransfer leaves the reference owned by Java, and reading the
		/// virtual DeviceCount runs any managed override.
		/// </summary>
		static int n_GetDeviceCount (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Quarobex.Ibscanultimate.IBScan __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScan> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.DeviceCount;
		}
#pragma warning restore 0169

		static IntPtr id_getDeviceCount;
		/// <summary>
		/// Number of scanners attached.
		/// </summary>
		public virtual int DeviceCount {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScan']/method[@name='getDeviceCount' and count(parameter)=0]"
			[Register ("getDeviceCount", "()I", "GetGetDeviceCountHandler")]
			get {
				if (id_getDeviceCount == IntPtr.Zero)
					id_getDeviceCount = JNIEnv.GetMethodID (class_ref, "getDeviceCount", "()I");
				// Example: an app class deriving from IBScan whose override calls base.DeviceCount
				// takes the else path. A virtual call there would route back through
				// n_GetDeviceCount into the override and recurse. The else path looks up the
				// method ID on every call instead of caching it.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod (Handle, id_getDeviceCount);
				else
					return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDeviceCount", "()I"));
			}
		}

		static Delegate cb_hasPermission_I;
#pragma warning disable 0169
		static Delegate GetHasPermission_IHandler ()
		{
			if (cb_hasPermission_I == null)
				cb_hasPermission_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, bool>) n_HasPermission_I);
			return cb_hasPermission_I;
		}

		static bool n_HasPermission_I (IntPtr jnienv, IntPtr native__this, int deviceId)
		{
			global::Com.Quarobex.Ibscanultimate.IBScan __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScan> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.HasPermission (deviceId);
		}
#pragma warning restore 0169

		static IntPtr id_hasPermission_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScan']/method[@name='hasPermission' and count(parameter)=1 and parameter[1][@type='int']]"
		/// <summary>
		/// True when the app may use the USB device with this id.
		/// </summary>
		[Register ("hasPermission", "(I)Z", "GetHasPermission_IHandler")]
		public virtual unsafe bool HasPermission (int deviceId)
		{
			if (id_hasPermission_I == IntPtr.Zero)
				id_hasPermission_I = JNIEnv.GetMethodID (class_ref, "hasPermission", "(I)Z");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (deviceId);
			if (GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod (Handle, id_hasPermission_I, __args);
			else
				return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "hasPermission", "(I)Z"), __args);
		}

		/// <summary>
		/// Same connector pattern as hasPermission, but the Java method returns void, so the
		/// delegate is an Action.
		/// </summary>
		static Delegate cb_requestPermission_I;
#pragma warning disable 0169
		static Delegate GetRequestPermission_IHandler ()
		{
			if (cb_requestPermission_I == null)
				cb_requestPermission_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_RequestPermission_I);
			return cb_requestPermission_I;
		}

		static void n_RequestPermission_I (IntPtr jnienv, IntPtr native__this, int deviceId)
		{
			global::Com.Quarobex.Ibscanultimate.IBScan __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScan> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RequestPermission (deviceId);
		}
#pragma warning restore 0169

		static IntPtr id_requestPermission_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScan']/method[@name='requestPermission' and count(parameter)=1 and parameter[1][@type='int']]"
		/// <summary>
		/// Asks the user for permission to use the USB device; the answer arrives through
		/// IBScanListener.ScanDevicePermissionGranted.
		/// </summary>
		[Register ("requestPermission", "(I)V", "GetRequestPermission_IHandler")]
		public virtual unsafe void RequestPermission (int deviceId)
		{
			if (id_requestPermission_I == IntPtr.Zero)
				id_requestPermission_I = JNIEnv.GetMethodID (class_ref, "requestPermission", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (deviceId);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_requestPermission_I, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "requestPermission", "(I)V"), __args);
		}

		/// <summary>
		/// The delegate returns IntPtr because Java must receive a JNI reference, not a managed
		/// object.
		/// </summary>
		static Delegate cb_openDevice_I;
#pragma warning disable 0169
		static Delegate GetOpenDevice_IHandler ()
		{
			if (cb_openDevice_I == null)
				cb_openDevice_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_OpenDevice_I);
			return cb_openDevice_I;
		}

		static IntPtr n_OpenDevice_I (IntPtr jnienv, IntPtr native__this, int deviceIndex)
		{
			global::Com.Quarobex.Ibscanultimate.IBScan __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScan> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle turns the managed IBScanDevice into a new local reference for Java;
			// a null device becomes a null reference.
			return JNIEnv.ToLocalJniHandle (__this.OpenDevice (deviceIndex));
		}
#pragma warning restore 0169

		static IntPtr id_openDevice_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScan']/method[@name='openDevice' and count(parameter)=1 and parameter[1][@type='int']]"
		/// <summary>
		/// Opens the scanner at deviceIndex (0 is the first one attached) and blocks until it is
		/// ready; ScanDeviceInitProgress reports the progress meanwhile. Throws IBScanException.
		/// </summary>
		[Register ("openDevice", "(I)Lcom/quarobex/ibscanultimate/IBScanDevice;", "GetOpenDevice_IHandler")]
		public virtual unsafe global::Com.Quarobex.Ibscanultimate.IBScanDevice OpenDevice (int deviceIndex)
		{
			if (id_openDevice_I == IntPtr.Zero)
				id_openDevice_I = JNIEnv.GetMethodID (class_ref, "openDevice", "(I)Lcom/quarobex/ibscanultimate/IBScanDevice;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (deviceIndex);
			// The device wrapper takes ownership of the returned local reference; a Java exception
			// thrown by openDevice surfaces here as a managed exception.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice> (JNIEnv.CallObjectMethod (Handle, id_openDevice_I, __args), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "openDevice", "(I)Lcom/quarobex/ibscanultimate/IBScanDevice;"), __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Connector for setScanListener; Java passes the listener as a raw reference in
		/// native_listener.
		/// </summary>
		static Delegate cb_setScanListener_Lcom_quarobex_ibscanultimate_IBScanListener_;
#pragma warning disable 0169
		static Delegate GetSetScanListener_Lcom_quarobex_ibscanultimate_IBScanListener_Handler ()
		{
			if (cb_setScanListener_Lcom_quarobex_ibscanultimate_IBScanListener_ == null)
				cb_setScanListener_Lcom_quarobex_ibscanultimate_IBScanListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetScanListener_Lcom_quarobex_ibscanultimate_IBScanListener_);
			return cb_setScanListener_Lcom_quarobex_ibscanultimate_IBScanListener_;
		}

		static void n_SetScanListener_Lcom_quarobex_ibscanultimate_IBScanListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::Com.Quarobex.Ibscanultimate.IBScan __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScan> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The listener is wrapped without taking ownership, since Java passed the reference
			// only for the duration of this call.
			global::Com.Quarobex.Ibscanultimate.IBScanListener listener = (global::Com.Quarobex.Ibscanultimate.IBScanListener) global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.SetScanListener (listener);
		}
#pragma warning restore 0169

		static IntPtr id_setScanListener_Lcom_quarobex_ibscanultimate_IBScanListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScan']/method[@name='setScanListener' and count(parameter)=1 and parameter[1][@type='com.quarobex.ibscanultimate.IBScanListener']]"
		/// <summary>
		/// The one listener that receives the scanner manager's events; null removes it.
		/// </summary>
		[Register ("setScanListener", "(Lcom/quarobex/ibscanultimate/IBScanListener;)V", "GetSetScanListener_Lcom_quarobex_ibscanultimate_IBScanListener_Handler")]
		public virtual unsafe void SetScanListener (global::Com.Quarobex.Ibscanultimate.IBScanListener listener)
		{
			if (id_setScanListener_Lcom_quarobex_ibscanultimate_IBScanListener_ == IntPtr.Zero)
				id_setScanListener_Lcom_quarobex_ibscanultimate_IBScanListener_ = JNIEnv.GetMethodID (class_ref, "setScanListener", "(Lcom/quarobex/ibscanultimate/IBScanListener;)V");
			JValue* __args = stackalloc JValue [1];
			// A null listener becomes a null JValue and reaches Java as null.
			__args [0] = new JValue (listener);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setScanListener_Lcom_quarobex_ibscanultimate_IBScanListener_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setScanListener", "(Lcom/quarobex/ibscanultimate/IBScanListener;)V"), __args);
		}
	}
}
