/*
 * Exposes Java device methods to C# and lets C# subclasses override them, using the
 * Xamarin.Android JNI binding pattern. Each public method looks up and caches its Java method ID
 * on first use, packs its arguments into a stack-allocated JValue array, and calls through JNI.
 * That call is virtual when the object is exactly ThresholdType and nonvirtual against
 * ThresholdClass otherwise. Each static Get...Handler method builds and caches a delegate to a
 * matching n_ method, which Java uses to call back into managed code; the n_ method resolves the
 * managed peer and its arguments from JNI handles, then calls the public virtual method so a C#
 * override runs. String and array arguments become JNI local references released in a finally
 * block, and the four events share one listener implementor installed and removed through
 * SetScanDeviceListener.
 */
using System;
using Android.Runtime;

namespace Com.Quarobex.Ibscanultimate {

	public partial class IBScanDevice : global::Java.Lang.Object {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/method[@name='isValidFingerGeometry' and count(parameter)=3 and parameter[1][@type='com.quarobex.ibscanultimate.IBScanDevice.ImageData'] and parameter[2][@type='long'] and parameter[3][@type='com.quarobex.ibscanultimate.IBScanDevice.ImageType']]"
		[Register ("isValidFingerGeometry", "(Lcom/quarobex/ibscanultimate/IBScanDevice$ImageData;JLcom/quarobex/ibscanultimate/IBScanDevice$ImageType;)Z", "GetIsValidFingerGeometry_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_JLcom_quarobex_ibscanultimate_IBScanDevice_ImageType_Handler")]
		public virtual unsafe bool IsValidFingerGeometry (global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData image, long fIndex, global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType imageType)
		{
			// The method ID is looked up once from class_ref by name and JNI signature and then
			// reused; the signature takes ImageData, J (long) and ImageType and returns Z
			// (boolean), and it must match the Java method exactly or the lookup fails.
			if (id_isValidFingerGeometry_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_JLcom_quarobex_ibscanultimate_IBScanDevice_ImageType_ == IntPtr.Zero)
				id_isValidFingerGeometry_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_JLcom_quarobex_ibscanultimate_IBScanDevice_ImageType_ = JNIEnv.GetMethodID (class_ref, "isValidFingerGeometry", "(Lcom/quarobex/ibscanultimate/IBScanDevice$ImageData;JLcom/quarobex/ibscanultimate/IBScanDevice$ImageType;)Z");
			try {
				// One slot per parameter, filled in signature order; the two objects are passed by
				// their Java handles and the long as-is.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (image);
				__args [1] = new JValue (fIndex);
				__args [2] = new JValue (imageType);
				bool __rm;
				// An object whose runtime type is exactly ThresholdType gets an ordinary virtual
				// JNI call; a C# subclass gets a nonvirtual call on ThresholdClass so the Java
				// base method runs instead of dispatching back into the subclass override, which
				// would recurse.
				if (GetType () == ThresholdType) {
					__rm = JNIEnv.CallBooleanMethod (Handle, id_isValidFingerGeometry_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_JLcom_quarobex_ibscanultimate_IBScanDevice_ImageType_, __args);
				} else {
					// This path looks up the method ID on ThresholdClass on every call instead of
					// using the cached field.
					__rm = JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isValidFingerGeometry", "(Lcom/quarobex/ibscanultimate/IBScanDevice$ImageData;JLcom/quarobex/ibscanultimate/IBScanDevice$ImageType;)Z"), __args);
				}
				// The Java boolean is returned unchanged; nothing in this wrapper interprets it.
				return __rm;
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Named as the third argument of RemoveFingerImage's Register attribute; the runtime asks
		/// for it when wiring Java calls to a C# override, and the delegate is built once and kept
		/// in cb_removeFingerImage_J so every later request returns the same instance.
		/// </summary>
		static Delegate GetRemoveFingerImage_JHandler ()
		{
			if (cb_removeFingerImage_J == null)
				cb_removeFingerImage_J = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, int>) n_RemoveFingerImage_J);
			return cb_removeFingerImage_J;
		}

		static int n_RemoveFingerImage_J (IntPtr jnienv, IntPtr native__this, long fIndex)
		{
			// DoNotTransfer leaves ownership of the incoming reference with the Java caller; the
			// managed peer for the handle is found and the virtual method is called, so an
			// override in a C# subclass handles the call.
			global::Com.Quarobex.Ibscanultimate.IBScanDevice __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.RemoveFingerImage (fIndex);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/method[@name='removeFingerImage' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("removeFingerImage", "(J)I", "GetRemoveFingerImage_JHandler")]
		public virtual unsafe int RemoveFingerImage (long fIndex)
		{
			if (id_removeFingerImage_J == IntPtr.Zero)
				id_removeFingerImage_J = JNIEnv.GetMethodID (class_ref, "removeFingerImage", "(J)I");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (fIndex);
				// Same split as in IsValidFingerGeometry: virtual call for exact ThresholdType,
				// nonvirtual call on ThresholdClass for subclasses.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_removeFingerImage_J, __args);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "removeFingerImage", "(J)I"), __args);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Built and cached on first request like the other handlers; the Action has seven
		/// parameters, the two JNI pointers plus the BeepPattern handle and four ints.
		/// </summary>
		static Delegate GetSetBeeper_Lcom_quarobex_ibscanultimate_IBScanDevice_BeepPattern_IIIIHandler ()
		{
			if (cb_setBeeper_Lcom_quarobex_ibscanultimate_IBScanDevice_BeepPattern_IIII == null)
				cb_setBeeper_Lcom_quarobex_ibscanultimate_IBScanDevice_BeepPattern_IIII = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int, int, int>) n_SetBeeper_Lcom_quarobex_ibscanultimate_IBScanDevice_BeepPattern_IIII);
			return cb_setBeeper_Lcom_quarobex_ibscanultimate_IBScanDevice_BeepPattern_IIII;
		}

		static void n_SetBeeper_Lcom_quarobex_ibscanultimate_IBScanDevice_BeepPattern_IIII (IntPtr jnienv, IntPtr native__this, IntPtr native_beepPattern, int soundTone, int duration, int reserved_1, int reserved_2)
		{
			global::Com.Quarobex.Ibscanultimate.IBScanDevice __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// BeepPattern arrives as a raw JNI handle and is turned into its managed wrapper; the
			// four ints pass through unchanged.
			global::Com.Quarobex.Ibscanultimate.IBScanDevice.BeepPattern beepPattern = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.BeepPattern> (native_beepPattern, JniHandleOwnership.DoNotTransfer);
			__this.SetBeeper (beepPattern, soundTone, duration, reserved_1, reserved_2);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/method[@name='setBeeper' and count(parameter)=5 and parameter[1][@type='com.quarobex.ibscanultimate.IBScanDevice.BeepPattern'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int']]"
		[Register ("setBeeper", "(Lcom/quarobex/ibscanultimate/IBScanDevice$BeepPattern;IIII)V", "GetSetBeeper_Lcom_quarobex_ibscanultimate_IBScanDevice_BeepPattern_IIIIHandler")]
		public virtual unsafe void SetBeeper (global::Com.Quarobex.Ibscanultimate.IBScanDevice.BeepPattern beepPattern, int soundTone, int duration, int reserved_1, int reserved_2)
		{
			// The signature (BeepPattern, I, I, I, I)V describes one object, four ints and no
			// return value.
			if (id_setBeeper_Lcom_quarobex_ibscanultimate_IBScanDevice_BeepPattern_IIII == IntPtr.Zero)
				id_setBeeper_Lcom_quarobex_ibscanultimate_IBScanDevice_BeepPattern_IIII = JNIEnv.GetMethodID (class_ref, "setBeeper", "(Lcom/quarobex/ibscanultimate/IBScanDevice$BeepPattern;IIII)V");
			try {
				// Five slots in signature order; reserved_1 and reserved_2 are forwarded as given,
				// with no checks on any of the ints here.
				JValue* __args = stackalloc JValue [5];
				__args [0] = new JValue (beepPattern);
				__args [1] = new JValue (soundTone);
				__args [2] = new JValue (duration);
				__args [3] = new JValue (reserved_1);
				__args [4] = new JValue (reserved_2);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setBeeper_Lcom_quarobex_ibscanultimate_IBScanDevice_BeepPattern_IIII, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setBeeper", "(Lcom/quarobex/ibscanultimate/IBScanDevice$BeepPattern;IIII)V"), __args);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Cached delegate for Java-to-managed calls of setLEOperationMode; three pointer
		/// parameters: environment, object and the mode handle.
		/// </summary>
		static Delegate GetSetLEOperationMode_Lcom_quarobex_ibscanultimate_IBScanDevice_LEOperationMode_Handler ()
		{
			if (cb_setLEOperationMode_Lcom_quarobex_ibscanultimate_IBScanDevice_LEOperationMode_ == null)
				cb_setLEOperationMode_Lcom_quarobex_ibscanultimate_IBScanDevice_LEOperationMode_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetLEOperationMode_Lcom_quarobex_ibscanultimate_IBScanDevice_LEOperationMode_);
			return cb_setLEOperationMode_Lcom_quarobex_ibscanultimate_IBScanDevice_LEOperationMode_;
		}

		static void n_SetLEOperationMode_Lcom_quarobex_ibscanultimate_IBScanDevice_LEOperationMode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_leOperationMode)
		{
			global::Com.Quarobex.Ibscanultimate.IBScanDevice __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The mode arrives as a JNI handle and is wrapped as the managed LEOperationMode
			// before the virtual call.
			global::Com.Quarobex.Ibscanultimate.IBScanDevice.LEOperationMode leOperationMode = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.LEOperationMode> (native_leOperationMode, JniHandleOwnership.DoNotTransfer);
			__this.SetLEOperationMode (leOperationMode);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/method[@name='setLEOperationMode' and count(parameter)=1 and parameter[1][@type='com.quarobex.ibscanultimate.IBScanDevice.LEOperationMode']]"
		[Register ("setLEOperationMode", "(Lcom/quarobex/ibscanultimate/IBScanDevice$LEOperationMode;)V", "GetSetLEOperationMode_Lcom_quarobex_ibscanultimate_IBScanDevice_LEOperationMode_Handler")]
		public virtual unsafe void SetLEOperationMode (global::Com.Quarobex.Ibscanultimate.IBScanDevice.LEOperationMode leOperationMode)
		{
			if (id_setLEOperationMode_Lcom_quarobex_ibscanultimate_IBScanDevice_LEOperationMode_ == IntPtr.Zero)
				id_setLEOperationMode_Lcom_quarobex_ibscanultimate_IBScanDevice_LEOperationMode_ = JNIEnv.GetMethodID (class_ref, "setLEOperationMode", "(Lcom/quarobex/ibscanultimate/IBScanDevice$LEOperationMode;)V");
			try {
				// The single slot holds the mode by its Java handle.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (leOperationMode);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setLEOperationMode_Lcom_quarobex_ibscanultimate_IBScanDevice_LEOperationMode_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setLEOperationMode", "(Lcom/quarobex/ibscanultimate/IBScanDevice$LEOperationMode;)V"), __args);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Cached delegate for setProperty callbacks; both arguments arrive as handles, one to a
		/// PropertyId and one to a Java string.
		/// </summary>
		static Delegate GetSetProperty_Lcom_quarobex_ibscanultimate_IBScanDevice_PropertyId_Ljava_lang_String_Handler ()
		{
			if (cb_setProperty_Lcom_quarobex_ibscanultimate_IBScanDevice_PropertyId_Ljava_lang_String_ == null)
				cb_setProperty_Lcom_quarobex_ibscanultimate_IBScanDevice_PropertyId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetProperty_Lcom_quarobex_ibscanultimate_IBScanDevice_PropertyId_Ljava_lang_String_);
			return cb_setProperty_Lcom_quarobex_ibscanultimate_IBScanDevice_PropertyId_Ljava_lang_String_;
		}

		static void n_SetProperty_Lcom_quarobex_ibscanultimate_IBScanDevice_PropertyId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_propertyId, IntPtr native_propertyValue)
		{
			global::Com.Quarobex.Ibscanultimate.IBScanDevice __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The PropertyId handle is wrapped and the Java string converted to a managed string,
			// both without taking ownership of the caller's references.
			global::Com.Quarobex.Ibscanultimate.IBScanDevice.PropertyId propertyId = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.PropertyId> (native_propertyId, JniHandleOwnership.DoNotTransfer);
			string propertyValue = JNIEnv.GetString (native_propertyValue, JniHandleOwnership.DoNotTransfer);
			__this.SetProperty (propertyId, propertyValue);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/method[@name='setProperty' and count(parameter)=2 and parameter[1][@type='com.quarobex.ibscanultimate.IBScanDevice.PropertyId'] and parameter[2][@type='java.lang.String']]"
		[Register ("setProperty", "(Lcom/quarobex/ibscanultimate/IBScanDevice$PropertyId;Ljava/lang/String;)V", "GetSetProperty_Lcom_quarobex_ibscanultimate_IBScanDevice_PropertyId_Ljava_lang_String_Handler")]
		public virtual unsafe void SetProperty (global::Com.Quarobex.Ibscanultimate.IBScanDevice.PropertyId propertyId, string propertyValue)
		{
			// Signature takes a PropertyId and a java.lang.String and returns void.
			if (id_setProperty_Lcom_quarobex_ibscanultimate_IBScanDevice_PropertyId_Ljava_lang_String_ == IntPtr.Zero)
				id_setProperty_Lcom_quarobex_ibscanultimate_IBScanDevice_PropertyId_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setProperty", "(Lcom/quarobex/ibscanultimate/IBScanDevice$PropertyId;Ljava/lang/String;)V");
			// The managed string is copied into a new Java string held as a JNI local reference;
			// it is deleted in the finally block, so it is freed even when the Java method throws.
			IntPtr native_propertyValue = JNIEnv.NewString (propertyValue);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (propertyId);
				__args [1] = new JValue (native_propertyValue);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setProperty_Lcom_quarobex_ibscanultimate_IBScanDevice_PropertyId_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setProperty", "(Lcom/quarobex/ibscanultimate/IBScanDevice$PropertyId;Ljava/lang/String;)V"), __args);
			} finally {
				// Local references are not released on their own while control stays in managed
				// code, so each call that creates one deletes it here.
				JNIEnv.DeleteLocalRef (native_propertyValue);
			}
		}

#pragma warning disable 0169
		static Delegate GetSetPropertyReserved_Ljava_lang_String_Lcom_quarobex_ibscanultimate_IBScanDevice_PropertyId_Ljava_lang_String_Handler ()
		{
			// Cached delegate for setPropertyReserved callbacks; three handles follow the
			// environment and object pointers: reservedKey, propertyId and propertyValue.
			if (cb_setPropertyReserved_Ljava_lang_String_Lcom_quarobex_ibscanultimate_IBScanDevice_PropertyId_Ljava_lang_String_ == null)
				cb_setPropertyReserved_Ljava_lang_String_Lcom_quarobex_ibscanultimate_IBScanDevice_PropertyId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_SetPropertyReserved_Ljava_lang_String_Lcom_quarobex_ibscanultimate_IBScanDevice_PropertyId_Ljava_lang_String_);
			return cb_setPropertyReserved_Ljava_lang_String_Lcom_quarobex_ibscanultimate_IBScanDevice_PropertyId_Ljava_lang_String_;
		}

		static void n_SetPropertyReserved_Ljava_lang_String_Lcom_quarobex_ibscanultimate_IBScanDevice_PropertyId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_reservedKey, IntPtr native_propertyId, IntPtr native_propertyValue)
		{
			global::Com.Quarobex.Ibscanultimate.IBScanDevice __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string reservedKey = JNIEnv.GetString (native_reservedKey, JniHandleOwnership.DoNotTransfer);
			global::Com.Quarobex.Ibscanultimate.IBScanDevice.PropertyId propertyId = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.PropertyId> (native_propertyId, JniHandleOwnership.DoNotTransfer);
			// Both strings are converted to managed strings before the override is called;
			// argument order matches the Java signature, with reservedKey first.
			string propertyValue = JNIEnv.GetString (native_propertyValue, JniHandleOwnership.DoNotTransfer);
			__this.SetPropertyReserved (reservedKey, propertyId, propertyValue);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/method[@name='setPropertyReserved' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.quarobex.ibscanultimate.IBScanDevice.PropertyId'] and parameter[3][@type='java.lang.String']]"
		[Register ("setPropertyReserved", "(Ljava/lang/String;Lcom/quarobex/ibscanultimate/IBScanDevice$PropertyId;Ljava/lang/String;)V", "GetSetPropertyReserved_Ljava_lang_String_Lcom_quarobex_ibscanultimate_IBScanDevice_PropertyId_Ljava_lang_String_Handler")]
		public virtual unsafe void SetPropertyReserved (string reservedKey, global::Com.Quarobex.Ibscanultimate.IBScanDevice.PropertyId propertyId, string propertyValue)
		{
			if (id_setPropertyReserved_Ljava_lang_String_Lcom_quarobex_ibscanultimate_IBScanDevice_PropertyId_Ljava_lang_String_ == IntPtr.Zero)
				id_setPropertyReserved_Ljava_lang_String_Lcom_quarobex_ibscanultimate_IBScanDevice_PropertyId_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setPropertyReserved", "(Ljava/lang/String;Lcom/quarobex/ibscanultimate/IBScanDevice$PropertyId;Ljava/lang/String;)V");
			// Two Java strings are created before the try and both are deleted in finally; the
			// order of creation does not matter, but their slots must follow the signature.
			IntPtr native_reservedKey = JNIEnv.NewString (reservedKey);
			IntPtr native_propertyValue = JNIEnv.NewString (propertyValue);
			try {
				JValue* __args = stackalloc JValue [3];
				// reservedKey takes slot 0, ahead of propertyId, as the signature (String,
				// PropertyId, String)V requires.
				__args [0] = new JValue (native_reservedKey);
				__args [1] = new JValue (propertyId);
				__args [2] = new JValue (native_propertyValue);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setPropertyReserved_Ljava_lang_String_Lcom_quarobex_ibscanultimate_IBScanDevice_PropertyId_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setPropertyReserved", "(Ljava/lang/String;Lcom/quarobex/ibscanultimate/IBScanDevice$PropertyId;Ljava/lang/String;)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_reservedKey);
				JNIEnv.DeleteLocalRef (native_propertyValue);
			}
		}

#pragma warning disable 0169
		static Delegate GetSetScanDeviceListener_Lcom_quarobex_ibscanultimate_IBScanDeviceListener_Handler ()
		{
			// Cached delegate for setScanDeviceListener callbacks from Java.
			if (cb_setScanDeviceListener_Lcom_quarobex_ibscanultimate_IBScanDeviceListener_ == null)
				cb_setScanDeviceListener_Lcom_quarobex_ibscanultimate_IBScanDeviceListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetScanDeviceListener_Lcom_quarobex_ibscanultimate_IBScanDeviceListener_);
			return cb_setScanDeviceListener_Lcom_quarobex_ibscanultimate_IBScanDeviceListener_;
		}

		static void n_SetScanDeviceListener_Lcom_quarobex_ibscanultimate_IBScanDeviceListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::Com.Quarobex.Ibscanultimate.IBScanDevice __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The listener handle is resolved to a managed IBScanDeviceListener before the virtual
			// call.
			global::Com.Quarobex.Ibscanultimate.IBScanDeviceListener listener = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDeviceListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.SetScanDeviceListener (listener);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/method[@name='setScanDeviceListener' and count(parameter)=1 and parameter[1][@type='com.quarobex.ibscanultimate.IBScanDeviceListener']]"
		[Register ("setScanDeviceListener", "(Lcom/quarobex/ibscanultimate/IBScanDeviceListener;)V", "GetSetScanDeviceListener_Lcom_quarobex_ibscanultimate_IBScanDeviceListener_Handler")]
		public virtual unsafe void SetScanDeviceListener (global::Com.Quarobex.Ibscanultimate.IBScanDeviceListener listener)
		{
			// The event accessors below call this setter, passing an implementor on first
			// subscription and null once the implementor is empty.
			if (id_setScanDeviceListener_Lcom_quarobex_ibscanultimate_IBScanDeviceListener_ == IntPtr.Zero)
				id_setScanDeviceListener_Lcom_quarobex_ibscanultimate_IBScanDeviceListener_ = JNIEnv.GetMethodID (class_ref, "setScanDeviceListener", "(Lcom/quarobex/ibscanultimate/IBScanDeviceListener;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (listener);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setScanDeviceListener_Lcom_quarobex_ibscanultimate_IBScanDeviceListener_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setScanDeviceListener", "(Lcom/quarobex/ibscanultimate/IBScanDeviceListener;)V"), __args);
			} finally {
			}
		}

#pragma warning disable 0169
		static Delegate GetWsqEncodeToFile_Ljava_lang_String_arrayBIIIIIDLjava_lang_String_Handler ()
		{
			// The Func takes the two JNI pointers, the filename handle, the image array handle,
			// five ints, a double and the comment handle, and returns int, matching (String, [B,
			// I, I, I, I, I, D, String)I.
			if (cb_wsqEncodeToFile_Ljava_lang_String_arrayBIIIIIDLjava_lang_String_ == null)
				cb_wsqEncodeToFile_Ljava_lang_String_arrayBIIIIIDLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, int, int, int, int, int, double, IntPtr, int>) n_WsqEncodeToFile_Ljava_lang_String_arrayBIIIIIDLjava_lang_String_);
			return cb_wsqEncodeToFile_Ljava_lang_String_arrayBIIIIIDLjava_lang_String_;
		}

		static int n_WsqEncodeToFile_Ljava_lang_String_arrayBIIIIIDLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_filename, IntPtr native_image, int width, int height, int pitch, int bitPerPixel, int pixelPerInch, double bitRate, IntPtr native_commentText)
		{
			global::Com.Quarobex.Ibscanultimate.IBScanDevice __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string filename = JNIEnv.GetString (native_filename, JniHandleOwnership.DoNotTransfer);
			// The Java byte array is copied into a new managed array, so the override works on a
			// copy rather than the Java memory.
			byte[] image = (byte[]) JNIEnv.GetArray (native_image, JniHandleOwnership.DoNotTransfer, typeof (byte));
			string commentText = JNIEnv.GetString (native_commentText, JniHandleOwnership.DoNotTransfer);
			// The override's int result is held while the array is copied back, then returned to
			// Java.
			int __ret = __this.WsqEncodeToFile (filename, image, width, height, pitch, bitPerPixel, pixelPerInch, bitRate, commentText);
			// After the override returns, the managed array is copied back into the Java array so
			// bytes it changed reach the Java caller; a null image skips the copy.
			if (image != null)
				JNIEnv.CopyArray (image, native_image);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/method[@name='wsqEncodeToFile' and count(parameter)=9 and parameter[1][@type='java.lang.String'] and parameter[2][@type='byte[]'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int'] and parameter[6][@type='int'] and parameter[7][@type='int'] and parameter[8][@type='double'] and parameter[9][@type='java.lang.String']]"
		[Register ("wsqEncodeToFile", "(Ljava/lang/String;[BIIIIIDLjava/lang/String;)I", "GetWsqEncodeToFile_Ljava_lang_String_arrayBIIIIIDLjava_lang_String_Handler")]
		public virtual unsafe int WsqEncodeToFile (string filename, byte[] image, int width, int height, int pitch, int bitPerPixel, int pixelPerInch, double bitRate, string commentText)
		{
			// In the signature, [B is byte[] and D is double; the method returns an int.
			if (id_wsqEncodeToFile_Ljava_lang_String_arrayBIIIIIDLjava_lang_String_ == IntPtr.Zero)
				id_wsqEncodeToFile_Ljava_lang_String_arrayBIIIIIDLjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "wsqEncodeToFile", "(Ljava/lang/String;[BIIIIIDLjava/lang/String;)I");
			// Filename, image and comment each become new JNI local references before the call;
			// the image array's contents are copied, so the Java method sees a copy of the managed
			// bytes.
			IntPtr native_filename = JNIEnv.NewString (filename);
			IntPtr native_image = JNIEnv.NewArray (image);
			IntPtr native_commentText = JNIEnv.NewString (commentText);
			try {
				// Nine slots, one per Java parameter, in the order filename, image, width, height,
				// pitch, bitPerPixel, pixelPerInch, bitRate, commentText.
				JValue* __args = stackalloc JValue [9];
				__args [0] = new JValue (native_filename);
				__args [1] = new JValue (native_image);
				// The five ints are passed as given; nothing here checks them against the image
				// array's length.
				__args [2] = new JValue (width);
				__args [3] = new JValue (height);
				__args [4] = new JValue (pitch);
				__args [5] = new JValue (bitPerPixel);
				__args [6] = new JValue (pixelPerInch);
				// bitRate is the only double, matching D in the signature.
				__args [7] = new JValue (bitRate);
				__args [8] = new JValue (native_commentText);
				int __rm;
				// Same virtual versus nonvirtual split as the other methods; the result is kept in
				// __rm so the finally block can run its cleanup before it is returned.
				if (GetType () == ThresholdType) {
					__rm = JNIEnv.CallIntMethod (Handle, id_wsqEncodeToFile_Ljava_lang_String_arrayBIIIIIDLjava_lang_String_, __args);
				} else {
					__rm = JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "wsqEncodeToFile", "(Ljava/lang/String;[BIIIIIDLjava/lang/String;)I"), __args);
				}
				return __rm;
			} finally {
				// Cleanup runs even when the Java call throws; the filename reference is released
				// first.
				JNIEnv.DeleteLocalRef (native_filename);
				if (image != null) {
					// The Java array is copied back into the managed image before its reference is
					// deleted, so bytes written by the Java method reach the caller; the copy has
					// to come first because the handle is no longer valid after DeleteLocalRef.
					JNIEnv.CopyArray (native_image, image);
					JNIEnv.DeleteLocalRef (native_image);
				}
				// The comment string's local reference is released last.
				JNIEnv.DeleteLocalRef (native_commentText);
			}
		}

		/// <summary>
		/// Subscribing adds value to the shared listener implementor held in
		/// weak_implementor_SetScanDeviceListener; if none is alive, EventHelper creates one with
		/// __CreateIBScanDeviceListenerImplementor and installs it through SetScanDeviceListener
		/// before adding the handler.
		/// </summary>
		public event EventHandler<DeviceAcquisitionBegunEventArgs> DeviceAcquisitionBegun {
			add {
				Java.Interop.EventHelper.AddEventHandler<IBScanDeviceListener, IBScanDeviceListenerImplementor>(
					ref weak_implementor_SetScanDeviceListener,
					__CreateIBScanDeviceListenerImplementor,
					(s) => SetScanDeviceListener (s),
					(s) => s.DeviceAcquisitionBegunHandler += value);
			}
			// Unsubscribing removes value from the implementor; once
			// IBScanDeviceListenerImplementor.__IsEmpty reports no handlers left on it,
			// SetScanDeviceListener(null) detaches it on the Java side.
			remove {
				Java.Interop.EventHelper.RemoveEventHandler<IBScanDeviceListener, IBScanDeviceListenerImplementor> (
					ref weak_implementor_SetScanDeviceListener,
					IBScanDeviceListenerImplementor.__IsEmpty,
					(s) => SetScanDeviceListener (null),
					(s) => s.DeviceAcquisitionBegunHandler -= value);
			}
		}

		/// <summary>
		/// Shares the implementor with the other three events; subscribing here while another event
		/// already has a handler reuses the live implementor instead of calling
		/// SetScanDeviceListener again.
		/// </summary>
		public event EventHandler<DeviceAcquisitionCompletedEventArgs> DeviceAcquisitionCompleted {
			add {
				Java.Interop.EventHelper.AddEventHandler<IBScanDeviceListener, IBScanDeviceListenerImplementor>(
					ref weak_implementor_SetScanDeviceListener,
					__CreateIBScanDeviceListenerImplementor,
					(s) => SetScanDeviceListener (s),
					(s) => s.DeviceAcquisitionCompletedHandler += value);
			}
			// Removing this handler detaches the Java listener only if no handler for any of the
			// four events remains on the implementor.
			remove {
				Java.Interop.EventHelper.RemoveEventHandler<IBScanDeviceListener, IBScanDeviceListenerImplementor> (
					ref weak_implementor_SetScanDeviceListener,
					IBScanDeviceListenerImplementor.__IsEmpty,
					(s) => SetScanDeviceListener (null),
					(s) => s.DeviceAcquisitionCompletedHandler -= value);
			}
		}

		/// <summary>
		/// Same shared implementor and setter as the events above, so the Java side sees a single
		/// listener for all four events.
		/// </summary>
		public event EventHandler<DeviceCommunicationBrokenEventArgs> DeviceCommunicationBroken {
			add {
				Java.Interop.EventHelper.AddEventHandler<IBScanDeviceListener, IBScanDeviceListenerImplementor>(
					ref weak_implementor_SetScanDeviceListener,
					__CreateIBScanDeviceListenerImplementor,
					(s) => SetScanDeviceListener (s),
					(s) => s.DeviceCommunicationBrokenHandler += value);
			}
			// Same rule as the other removals: the listener is cleared only when the implementor
			// is empty.
			remove {
				Java.Interop.EventHelper.RemoveEventHandler<IBScanDeviceListener, IBScanDeviceListenerImplementor> (
					ref weak_implementor_SetScanDeviceListener,
					IBScanDeviceListenerImplementor.__IsEmpty,
					(s) => SetScanDeviceListener (null),
					(s) => s.DeviceCommunicationBrokenHandler -= value);
			}
		}

		/// <summary>
		/// Last of the four events on the shared implementor; its add and remove follow the same
		/// create, install and detach steps as DeviceAcquisitionBegun.
		/// </summary>
		public event EventHandler<DeviceFingerCountChangedEventArgs> DeviceFingerCountChanged {
			add {
				Java.Interop.EventHelper.AddEventHandler<IBScanDeviceListener, IBScanDeviceListenerImplementor>(
					ref weak_implementor_SetScanDeviceListener,
					__CreateIBScanDeviceListenerImplementor,
					(s) => SetScanDeviceListener (s),
					(s) => s.DeviceFingerCountChangedHandler += value);
			}
			// Whichever removal empties the implementor is the one that passes null to
			// SetScanDeviceListener.
			remove {
				Java.Interop.EventHelper.RemoveEventHandler<IBScanDeviceListener, IBScanDeviceListenerImplementor> (
					ref weak_implementor_SetScanDeviceListener,
					IBScanDeviceListenerImplementor.__IsEmpty,
					(s) => SetScanDeviceListener (null),
					(s) => s.DeviceFingerCountChangedHandler -= value);
			}
		}
	}
}
