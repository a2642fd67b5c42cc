/*
 * Lets C# code call the Java class com/quarobex/ibscanultimate/IBScanDevice through JNI, and lets
 * Java calls on that class reach C# subclasses that override its methods. Each public virtual
 * method caches a JNI method ID on first use and packs its arguments into a JValue buffer on the
 * stack. It then calls Java either virtually or nonvirtually, depending on whether the instance is
 * exactly the bound type. For calls coming the other way, each method has a static n_ callback and
 * a getter that builds the callback's delegate once; the Register attribute names that getter.
 * Byte arrays cross the boundary as copies, which are copied back after the call so either side
 * sees the other's writes.
 */
using System;
using Android.Runtime;

namespace Com.Quarobex.Ibscanultimate
{
	public partial class IBScanDevice
	{
		// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/method[@name='calculateNfiqScore' and count(parameter)=1 and parameter[1][@type='com.quarobex.ibscanultimate.IBScanDevice.ImageData']]"
		[Register ("calculateNfiqScore", "(Lcom/quarobex/ibscanultimate/IBScanDevice$ImageData;)I", "GetCalculateNfiqScore_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Handler")]
		public virtual unsafe int CalculateNfiqScore (global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData image)
		{
			const string __id = "calculateNfiqScore.(Lcom/quarobex/ibscanultimate/IBScanDevice$ImageData;)I";
			if (id_calculateNfiqScore_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_ == IntPtr.Zero)
				id_calculateNfiqScore_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_ = JNIEnv.GetMethodID (class_ref, "calculateNfiqScore", "(Lcom/quarobex/ibscanultimate/IBScanDevice$ImageData;)I");
			try {
				// One JValue slot per Java parameter, allocated on the stack so there is no heap
				// buffer to free; the slot order must follow the descriptor.
				JValue* __args = stackalloc JValue [1];
				// Passes the Java peer of image, so the Java method receives that same ImageData
				// object, not a copy of its contents.
				__args [0] = new JValue (image)
;
				int __rm;
				// When the runtime type equals ThresholdType, this is a plain instance and a
				// virtual Java call is correct. When it is a managed subclass, a virtual call
				// would be dispatched back into the subclass override through the n_ callback. If
				// that override then called this base method, it would recurse.
				// CallNonvirtualIntMethod against ThresholdClass runs the Java implementation
				// directly instead.
				if (((object) this).GetType () == ThresholdType)
					__rm = JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_calculateNfiqScore_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_, __args);
				else
					__rm = JNIEnv.CallNonvirtualIntMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "calculateNfiqScore", "(Lcom/quarobex/ibscanultimate/IBScanDevice$ImageData;)I"), __args);
				// The int comes straight back from Java with no conversion or range check here.
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Kept in a static field, so the delegate is built once per process and stays reachable
		/// for as long as Java may call through it.
		/// </summary>
		static Delegate cb_cancelCaptureImage;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on CancelCaptureImage names this getter, and the runtime calls it
		/// to get the native entry point for the Java method. JNINativeWrapper.CreateDelegate wraps
		/// n_CancelCaptureImage so it can be called across the JNI boundary.
		/// </summary>
		static Delegate GetCancelCaptureImageHandler ()
		{
			// Built only on the first request; later requests return the cached delegate.
			if (cb_cancelCaptureImage == null)
				cb_cancelCaptureImage = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_CancelCaptureImage);
			return cb_cancelCaptureImage;
		}

		/// <summary>
		/// Reached from Java when cancelCaptureImage runs on an object whose managed peer is
		/// registered; jnienv and native__this are raw JNI pointers.
		/// </summary>
		static void n_CancelCaptureImage (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer, because the reference belongs to the calling Java frame and must not
			// be released here; the lookup finds the managed peer that already exists for that
			// Java object.
			global::Com.Quarobex.Ibscanultimate.IBScanDevice __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A virtual call, so a subclass override runs. If the override calls the base method,
			// the nonvirtual branch there runs the Java code instead of coming back here.
			__this.CancelCaptureImage ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/method[@name='cancelCaptureImage' and count(parameter)=0]"
		[Register ("cancelCaptureImage", "()V", "GetCancelCaptureImageHandler")]
		public virtual void CancelCaptureImage ()
		{
			const string __id = "cancelCaptureImage.()V";
			// Same one-time caching as for calculateNfiqScore; "()V" is the descriptor of a method
			// with no parameters and no result.
			if (id_cancelCaptureImage == IntPtr.Zero)
				id_cancelCaptureImage = JNIEnv.GetMethodID (class_ref, "cancelCaptureImage", "()V");
			try {
				// The same ThresholdType test picks between dispatching through Java and calling
				// the Java base implementation, so that managed overrides do not call themselves.
				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_cancelCaptureImage);
				else
					JNIEnv.CallNonvirtualVoidMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "cancelCaptureImage", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the Java-to-managed path of captureImage, built once and then reused.
		/// </summary>
		static Delegate cb_captureImage;
#pragma warning disable 0169
		static Delegate GetCaptureImageHandler ()
		{
			// Built lazily; the Func shape is JNI env, this, and an IntPtr result that carries the
			// Java array handle.
			if (cb_captureImage == null)
				cb_captureImage = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_CaptureImage);
			return cb_captureImage;
		}

		/// <summary>
		/// Returns a JNI handle, not a managed object, because the value goes straight back to the
		/// Java caller.
		/// </summary>
		static IntPtr n_CaptureImage (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Quarobex.Ibscanultimate.IBScanDevice __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed Object[] from the override into a new Java Object[] and hands
			// its handle to Java as the method's result.
			return JNIEnv.NewArray (__this.CaptureImage ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/method[@name='captureImage' and count(parameter)=0]"
		[Register ("captureImage", "()[Ljava/lang/Object;", "GetCaptureImageHandler")]
		public virtual global::Java.Lang.Object[] CaptureImage ()
		{
			const string __id = "captureImage.()[Ljava/lang/Object;";
			// "()[Ljava/lang/Object;" means no parameters and a Java Object[] result.
			if (id_captureImage == IntPtr.Zero)
				id_captureImage = JNIEnv.GetMethodID (class_ref, "captureImage", "()[Ljava/lang/Object;");
			try {
				// GetArray turns the returned Java array into a managed array of wrappers.
				// TransferLocalRef gives the call's local reference to that conversion, which
				// releases it, so no separate DeleteLocalRef is needed. The elements are typed
				// only as Java.Lang.Object, and callers must cast them to their real types.
				if (((object) this).GetType () == ThresholdType)
					return (global::Java.Lang.Object[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_captureImage), JniHandleOwnership.TransferLocalRef, typeof (global::Java.Lang.Object));
				else
					return (global::Java.Lang.Object[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "captureImage", "()[Ljava/lang/Object;")), JniHandleOwnership.TransferLocalRef, typeof (global::Java.Lang.Object));
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the Java-to-managed path of captureImageExtended, with the same shape as
		/// the one for captureImage.
		/// </summary>
		static Delegate cb_captureImageExtended;
#pragma warning disable 0169
		static Delegate GetCaptureImageExtendedHandler ()
		{
			// Created only on first request, from n_CaptureImageExtended.
			if (cb_captureImageExtended == null)
				cb_captureImageExtended = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_CaptureImageExtended);
			return cb_captureImageExtended;
		}

		/// <summary>
		/// Finds the managed peer, runs CaptureImageExtended on it, and returns the result to Java
		/// as a new Java Object[].
		/// </summary>
		static IntPtr n_CaptureImageExtended (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Quarobex.Ibscanultimate.IBScanDevice __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewArray (__this.CaptureImageExtended ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/method[@name='captureImageExtended' and count(parameter)=0]"
		[Register ("captureImageExtended", "()[Ljava/lang/Object;", "GetCaptureImageExtendedHandler")]
		public virtual global::Java.Lang.Object[] CaptureImageExtended ()
		{
			const string __id = "captureImageExtended.()[Ljava/lang/Object;";
			// Cached separately from captureImage's ID because the name differs, even though the
			// descriptors are the same.
			if (id_captureImageExtended == IntPtr.Zero)
				id_captureImageExtended = JNIEnv.GetMethodID (class_ref, "captureImageExtended", "()[Ljava/lang/Object;");
			try {
				// Same virtual or nonvirtual choice and the same array conversion as CaptureImage;
				// only the Java method name differs.
				if (((object) this).GetType () == ThresholdType)
					return (global::Java.Lang.Object[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_captureImageExtended), JniHandleOwnership.TransferLocalRef, typeof (global::Java.Lang.Object));
				else
					return (global::Java.Lang.Object[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "captureImageExtended", "()[Ljava/lang/Object;")), JniHandleOwnership.TransferLocalRef, typeof (global::Java.Lang.Object));
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the Java-to-managed path of captureImageManually.
		/// </summary>
		static Delegate cb_captureImageManually;
#pragma warning disable 0169
		static Delegate GetCaptureImageManuallyHandler ()
		{
			// Wraps n_CaptureImageManually, which takes env and this and returns nothing, matching
			// "()V".
			if (cb_captureImageManually == null)
				cb_captureImageManually = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_CaptureImageManually);
			return cb_captureImageManually;
		}

		/// <summary>
		/// Forwards a Java call to the managed CaptureImageManually, so a C# override is what runs.
		/// </summary>
		static void n_CaptureImageManually (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Quarobex.Ibscanultimate.IBScanDevice __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.CaptureImageManually ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/method[@name='captureImageManually' and count(parameter)=0]"
		[Register ("captureImageManually", "()V", "GetCaptureImageManuallyHandler")]
		public virtual void CaptureImageManually ()
		{
			const string __id = "captureImageManually.()V";
			// Looked up once, then reused from the cached field.
			if (id_captureImageManually == IntPtr.Zero)
				id_captureImageManually = JNIEnv.GetMethodID (class_ref, "captureImageManually", "()V");
			try {
				// Only plain instances are dispatched virtually; subclasses reach the Java base
				// implementation directly.
				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_captureImageManually);
				else
					JNIEnv.CallNonvirtualVoidMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "captureImageManually", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the Java-to-managed path of close.
		/// </summary>
		static Delegate cb_close;
#pragma warning disable 0169
		static Delegate GetCloseHandler ()
		{
			// Built on first request and kept for later ones.
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Close);
			return cb_close;
		}

		/// <summary>
		/// Forwards Java's close call to the managed Close, where an override may run.
		/// </summary>
		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Quarobex.Ibscanultimate.IBScanDevice __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Close ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/method[@name='close' and count(parameter)=0]"
		[Register ("close", "()V", "GetCloseHandler")]
		public virtual void Close ()
		{
			const string __id = "close.()V";
			// Cached ID for "close" with descriptor "()V".
			if (id_close == IntPtr.Zero)
				id_close = JNIEnv.GetMethodID (class_ref, "close", "()V");
			try {
				// A virtual call when this is exactly the bound type; otherwise the Java base
				// close runs without dispatching back to managed code.
				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_close);
				else
					JNIEnv.CallNonvirtualVoidMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "close", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the Java-to-managed path of createBmpEx, which takes a byte array and a
		/// Bitmap.
		/// </summary>
		static Delegate cb_createBmpEx_arrayBLandroid_graphics_Bitmap_;
#pragma warning disable 0169
		static Delegate GetCreateBmpEx_arrayBLandroid_graphics_Bitmap_Handler ()
		{
			// The Action shape is env, this, the Java byte[] handle and the Bitmap handle, with no
			// result.
			if (cb_createBmpEx_arrayBLandroid_graphics_Bitmap_ == null)
				cb_createBmpEx_arrayBLandroid_graphics_Bitmap_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateBmpEx_arrayBLandroid_graphics_Bitmap_);
			return cb_createBmpEx_arrayBLandroid_graphics_Bitmap_;
		}

		/// <summary>
		/// Java's byte[] is copied into a managed array and the Bitmap handle is wrapped; then the
		/// managed method runs.
		/// </summary>
		static void n_CreateBmpEx_arrayBLandroid_graphics_Bitmap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_inImage, IntPtr native_bitmap)
		{
			global::Com.Quarobex.Ibscanultimate.IBScanDevice __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetArray makes a managed copy. Until the CopyArray below, writes made by the
			// override stay in this copy only.
			byte[] inImage = (byte[]) JNIEnv.GetArray (native_inImage, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// DoNotTransfer, because the Bitmap reference belongs to the Java caller; the wrapper
			// refers to the same Java Bitmap object.
			global::Android.Graphics.Bitmap bitmap = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_bitmap, JniHandleOwnership.DoNotTransfer);
			__this.CreateBmpEx (inImage, bitmap);
			// Copies the managed bytes back into Java's array, so the Java caller sees any change
			// the override made to inImage; a null array skips this.
			if (inImage != null)
				JNIEnv.CopyArray (inImage, native_inImage);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/method[@name='createBmpEx' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='android.graphics.Bitmap']]"
		[Register ("createBmpEx", "([BLandroid/graphics/Bitmap;)V", "GetCreateBmpEx_arrayBLandroid_graphics_Bitmap_Handler")]
		public virtual unsafe void CreateBmpEx (byte[] inImage, global::Android.Graphics.Bitmap bitmap)
		{
			const string __id = "createBmpEx.([BLandroid/graphics/Bitmap;)V";
			// "([BLandroid/graphics/Bitmap;)V" means a byte[] and a Bitmap as arguments and no
			// result.
			if (id_createBmpEx_arrayBLandroid_graphics_Bitmap_ == IntPtr.Zero)
				id_createBmpEx_arrayBLandroid_graphics_Bitmap_ = JNIEnv.GetMethodID (class_ref, "createBmpEx", "([BLandroid/graphics/Bitmap;)V");
			// A new Java byte[] holding a copy of inImage. Java works on this copy, not on the
			// managed array.
			IntPtr native_inImage = JNIEnv.NewArray (inImage);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_inImage);
				// The Bitmap goes as its Java peer, so pixels written by the Java method land in
				// the caller's own Bitmap.
				__args [1] = new JValue (bitmap);
				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_createBmpEx_arrayBLandroid_graphics_Bitmap_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createBmpEx", "([BLandroid/graphics/Bitmap;)V"), __args);
			} finally {
				// Runs even if the Java call throws. The copy back makes Java's writes visible in
				// inImage, and deleting the local reference keeps repeated calls from filling the
				// JNI local reference table. A null inImage skips both steps.
				if (inImage != null) {
					JNIEnv.CopyArray (native_inImage, inImage);
					JNIEnv.DeleteLocalRef (native_inImage);
				}
			}
		}

		/// <summary>
		/// Delegate for the Java-to-managed path of enableEvent.
		/// </summary>
		static Delegate cb_enableEvent_Lcom_quarobex_ibscanultimate_IBScanDevice_EventType_Z;
#pragma warning disable 0169
		static Delegate GetEnableEvent_Lcom_quarobex_ibscanultimate_IBScanDevice_EventType_ZHandler ()
		{
			// The Action shape is env, this, the EventType handle and the boolean, matching the
			// two Java parameters.
			if (cb_enableEvent_Lcom_quarobex_ibscanultimate_IBScanDevice_EventType_Z == null)
				cb_enableEvent_Lcom_quarobex_ibscanultimate_IBScanDevice_EventType_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool>) n_EnableEvent_Lcom_quarobex_ibscanultimate_IBScanDevice_EventType_Z);
			return cb_enableEvent_Lcom_quarobex_ibscanultimate_IBScanDevice_EventType_Z;
		}

		/// <summary>
		/// The Java boolean arrives already marshalled as a C# bool; only the EventType needs
		/// wrapping.
		/// </summary>
		static void n_EnableEvent_Lcom_quarobex_ibscanultimate_IBScanDevice_EventType_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_e, bool enable)
		{
			global::Com.Quarobex.Ibscanultimate.IBScanDevice __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the Java EventType object without taking ownership of its reference.
			global::Com.Quarobex.Ibscanultimate.IBScanDevice.EventType e = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.EventType> (native_e, JniHandleOwnership.DoNotTransfer);
			__this.EnableEvent (e, enable);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/method[@name='enableEvent' and count(parameter)=2 and parameter[1][@type='com.quarobex.ibscanultimate.IBScanDevice.EventType'] and parameter[2][@type='boolean']]"
		[Register ("enableEvent", "(Lcom/quarobex/ibscanultimate/IBScanDevice$EventType;Z)V", "GetEnableEvent_Lcom_quarobex_ibscanultimate_IBScanDevice_EventType_ZHandler")]
		public virtual unsafe void EnableEvent (global::Com.Quarobex.Ibscanultimate.IBScanDevice.EventType e, bool enable)
		{
			const string __id = "enableEvent.(Lcom/quarobex/ibscanultimate/IBScanDevice$EventType;Z)V";
			// The descriptor ends in Z for the Java boolean and V for no result.
			if (id_enableEvent_Lcom_quarobex_ibscanultimate_IBScanDevice_EventType_Z == IntPtr.Zero)
				id_enableEvent_Lcom_quarobex_ibscanultimate_IBScanDevice_EventType_Z = JNIEnv.GetMethodID (class_ref, "enableEvent", "(Lcom/quarobex/ibscanultimate/IBScanDevice$EventType;Z)V");
			try {
				JValue* __args = stackalloc JValue [2];
				// Passes the Java peer of the EventType value.
				__args [0] = new JValue (e);
				__args [1] = new JValue (enable);
				// The two slots are filled before the call is dispatched, by either path.
				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_enableEvent_Lcom_quarobex_ibscanultimate_IBScanDevice_EventType_Z, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "enableEvent", "(Lcom/quarobex/ibscanultimate/IBScanDevice$EventType;Z)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the Java-to-managed path of generateDisplayImage.
		/// </summary>
		static Delegate cb_generateDisplayImage_arrayBIIarrayBIIBIIZ;
#pragma warning disable 0169
		static Delegate GetGenerateDisplayImage_arrayBIIarrayBIIBIIZHandler ()
		{
			if (cb_generateDisplayImage_arrayBIIarrayBIIBIIZ == null)
				cb_generateDisplayImage_arrayBIIarrayBIIBIIZ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, int, IntPtr, int, int, sbyte, int, int, bool, int>) n_GenerateDisplayImage_arrayBIIarrayBIIBIIZ);
			return cb_generateDisplayImage_arrayBIIarrayBIIBIIZ;
		}

		/// <summary>
		/// Both Java arrays are copied in, the managed method is called, and both copies are
		/// written back so the Java caller sees the results.
		/// </summary>
		static int n_GenerateDisplayImage_arrayBIIarrayBIIBIIZ (IntPtr jnienv, IntPtr native__this, IntPtr native_image, int inWidth, int inHeight, IntPtr native_outImage, int outWidth, int outHeight, sbyte bkColor, int outFormat, int outQualityLevel, bool outVerticalFlip)
		{
			global::Com.Quarobex.Ibscanultimate.IBScanDevice __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			byte[] image = (byte[]) JNIEnv.GetArray (native_image, JniHandleOwnership.DoNotTransfer, typeof (byte));
			byte[] outImage = (byte[]) JNIEnv.GetArray (native_outImage, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// The override fills outImage in the managed copy; the CopyArray calls below carry
			// those writes to Java.
			int __result = __this.GenerateDisplayImage (image, inWidth, inHeight, outImage, outWidth, outHeight, bkColor, outFormat, outQualityLevel, outVerticalFlip);
			if (image != null)
				JNIEnv.CopyArray (image, native_image);
			// Without this copy the Java outImage would keep its old contents and the rendered
			// output would be lost.
			if (outImage != null)
				JNIEnv.CopyArray (outImage, native_outImage);
			return __result;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/method[@name='generateDisplayImage' and count(parameter)=10 and parameter[1][@type='byte[]'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='byte[]'] and parameter[5][@type='int'] and parameter[6][@type='int'] and parameter[7][@type='byte'] and parameter[8][@type='int'] and parameter[9][@type='int'] and parameter[10][@type='boolean']]"
		[Register ("generateDisplayImage", "([BII[BIIBIIZ)I", "GetGenerateDisplayImage_arrayBIIarrayBIIBIIZHandler")]
		public virtual unsafe int GenerateDisplayImage (byte[] image, int inWidth, int inHeight, byte[] outImage, int outWidth, int outHeight, sbyte bkColor, int outFormat, int outQualityLevel, bool outVerticalFlip)
		{
			const string __id = "generateDisplayImage.([BII[BIIBIIZ)I";
			// "([BII[BIIBIIZ)I" reads byte[], int, int, byte[], int, int, byte, int, int, boolean,
			// returning int; the ten JValue slots below follow this order.
			if (id_generateDisplayImage_arrayBIIarrayBIIBIIZ == IntPtr.Zero)
				id_generateDisplayImage_arrayBIIarrayBIIBIIZ = JNIEnv.GetMethodID (class_ref, "generateDisplayImage", "([BII[BIIBIIZ)I");
			// Both arrays are copied into new Java arrays, outImage included, so the length of the
			// managed outImage sets the size of the buffer Java writes into.
			IntPtr native_image = JNIEnv.NewArray (image);
			IntPtr native_outImage = JNIEnv.NewArray (outImage);
			try {
				JValue* __args = stackalloc JValue [10];
				__args [0] = new JValue (native_image);
				__args [1] = new JValue (inWidth);
				__args [2] = new JValue (inHeight);
				__args [3] = new JValue (native_outImage);
				__args [4] = new JValue (outWidth);
				__args [5] = new JValue (outHeight);
				// bkColor is sbyte because Java's byte is signed. A colour byte of 200 is passed
				// as unchecked((sbyte)200), which is -56, and Java receives the same bit pattern
				// 0xC8.
				__args [6] = new JValue (bkColor);
				__args [7] = new JValue (outFormat);
				__args [8] = new JValue (outQualityLevel);
				__args [9] = new JValue (outVerticalFlip);
				int __rm;
				if (((object) this).GetType () == ThresholdType)
					__rm = JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_generateDisplayImage_arrayBIIarrayBIIBIIZ, __args);
				else
					__rm = JNIEnv.CallNonvirtualIntMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "generateDisplayImage", "([BII[BIIBIIZ)I"), __args);
				// The value is returned only after the finally block has copied both arrays back.
				return __rm;
			} finally {
				// image is copied back as well, so any change the Java side makes to the input
				// buffer also shows in the managed array.
				if (image != null) {
					JNIEnv.CopyArray (native_image, image);
					JNIEnv.DeleteLocalRef (native_image);
				}
				// outImage is filled by the Java method, and this copy is what moves the result
				// into the caller's managed array before the local reference is released.
				if (outImage != null) {
					JNIEnv.CopyArray (native_outImage, outImage);
					JNIEnv.DeleteLocalRef (native_outImage);
				}
			}
		}

		/// <summary>
		/// Delegate for the Java-to-managed path of generateZoomOutImageEx.
		/// </summary>
		static Delegate cb_generateZoomOutImageEx_arrayBIIarrayBIIB;
#pragma warning disable 0169
		static Delegate GetGenerateZoomOutImageEx_arrayBIIarrayBIIBHandler ()
		{
			// The shape is the same as for generateDisplayImage, but it stops after the sbyte
			// background value and returns int.
			if (cb_generateZoomOutImageEx_arrayBIIarrayBIIB == null)
				cb_generateZoomOutImageEx_arrayBIIarrayBIIB = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, int, IntPtr, int, int, sbyte, int>) n_GenerateZoomOutImageEx_arrayBIIarrayBIIB);
			return cb_generateZoomOutImageEx_arrayBIIarrayBIIB;
		}

		/// <summary>
		/// Copies both Java arrays in, calls the managed method, and copies both back, as for
		/// generateDisplayImage.
		/// </summary>
		static int n_GenerateZoomOutImageEx_arrayBIIarrayBIIB (IntPtr jnienv, IntPtr native__this, IntPtr native_image, int inWidth, int inHeight, IntPtr native_outImage, int outWidth, int outHeight, sbyte bkColor)
		{
			global::Com.Quarobex.Ibscanultimate.IBScanDevice __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			byte[] image = (byte[]) JNIEnv.GetArray (native_image, JniHandleOwnership.DoNotTransfer, typeof (byte));
			byte[] outImage = (byte[]) JNIEnv.GetArray (native_outImage, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// The override writes into outImage's managed copy; the copies below publish those
			// writes to Java.
			int __result = __this.GenerateZoomOutImageEx (image, inWidth, inHeight, outImage, outWidth, outHeight, bkColor);
			if (image != null)
				JNIEnv.CopyArray (image, native_image);
			if (outImage != null)
				JNIEnv.CopyArray (outImage, native_outImage);
			return __result;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/method[@name='generateZoomOutImageEx' and count(parameter)=7 and parameter[1][@type='byte[]'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='byte[]'] and parameter[5][@type='int'] and parameter[6][@type='int'] and parameter[7][@type='byte']]"
		[Register ("generateZoomOutImageEx", "([BII[BIIB)I", "GetGenerateZoomOutImageEx_arrayBIIarrayBIIBHandler")]
		public virtual unsafe int GenerateZoomOutImageEx (byte[] image, int inWidth, int inHeight, byte[] outImage, int outWidth, int outHeight, sbyte bkColor)
		{
			const string __id = "generateZoomOutImageEx.([BII[BIIB)I";
			// "([BII[BIIB)I" is byte[], int, int, byte[], int, int, byte, returning int, matching
			// the seven slots below.
			if (id_generateZoomOutImageEx_arrayBIIarrayBIIB == IntPtr.Zero)
				id_generateZoomOutImageEx_arrayBIIarrayBIIB = JNIEnv.GetMethodID (class_ref, "generateZoomOutImageEx", "([BII[BIIB)I");
			// Java receives new array copies, so outImage must already be allocated at the size
			// the Java method expects.
			IntPtr native_image = JNIEnv.NewArray (image);
			IntPtr native_outImage = JNIEnv.NewArray (outImage);
			try {
				JValue* __args = stackalloc JValue [7];
				__args [0] = new JValue (native_image);
				__args [1] = new JValue (inWidth);
				__args [2] = new JValue (inHeight);
				__args [3] = new JValue (native_outImage);
				__args [4] = new JValue (outWidth);
				__args [5] = new JValue (outHeight);
				// The background value is a signed Java byte, so values above 127 must be passed
				// in their negative sbyte form.
				__args [6] = new JValue (bkColor);
				int __rm;
				// The same dispatch rule as the other wrappers avoids looping through a managed
				// override.
				if (((object) this).GetType () == ThresholdType)
					__rm = JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_generateZoomOutImageEx_arrayBIIarrayBIIB, __args);
				else
					__rm = JNIEnv.CallNonvirtualIntMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "generateZoomOutImageEx", "([BII[BIIB)I"), __args);
				return __rm;
			} finally {
				// Each array is copied back and its local reference deleted, even if the call
				// throws; a null array skips both steps.
				if (image != null) {
					JNIEnv.CopyArray (native_image, image);
					JNIEnv.DeleteLocalRef (native_image);
				}
				if (outImage != null) {
					JNIEnv.CopyArray (native_outImage, outImage);
					JNIEnv.DeleteLocalRef (native_outImage);
				}
			}
		}

		/// <summary>
		/// Delegate for the Java-to-managed path of getCombineImage.
		/// </summary>
		static Delegate cb_getCombineImage_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_CombineImageWhichHand_;
#pragma warning disable 0169
		static Delegate GetGetCombineImage_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_CombineImageWhichHand_Handler ()
		{
			// Built on the first request, from n_GetCombineImage, which takes three object handles
			// and returns one.
			if (cb_getCombineImage_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_CombineImageWhichHand_ == null)
				cb_getCombineImage_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_CombineImageWhichHand_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetCombineImage_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_CombineImageWhichHand_);
			return cb_getCombineImage_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_CombineImageWhichHand_;
		}

		/// <summary>
		/// Wraps the two ImageData handles and the CombineImageWhichHand handle, calls the managed
		/// method, and returns its result to Java as a JNI handle.
		/// </summary>
		static IntPtr n_GetCombineImage_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_CombineImageWhichHand_ (IntPtr jnienv, IntPtr native__this, IntPtr native_image1, IntPtr native_image2, IntPtr native_whichHand)
		{
			global::Com.Quarobex.Ibscanultimate.IBScanDevice __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData image1 = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData> (native_image1, JniHandleOwnership.DoNotTransfer);
			global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData image2 = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData> (native_image2, JniHandleOwnership.DoNotTransfer);
			// The hand selector is a Java object, wrapped here like the images without taking
			// ownership.
			global::Com.Quarobex.Ibscanultimate.IBScanDevice.CombineImageWhichHand whichHand = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.CombineImageWhichHand> (native_whichHand, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object __result = __this.GetCombineImage (image1, image2, whichHand);
			// Gives Java a new local reference to the result's Java peer, which the JNI caller
			// then owns.
			return JNIEnv.ToLocalJniHandle (__result);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/method[@name='getCombineImage' and count(parameter)=3 and parameter[1][@type='com.quarobex.ibscanultimate.IBScanDevice.ImageData'] and parameter[2][@type='com.quarobex.ibscanultimate.IBScanDevice.ImageData'] and parameter[3][@type='com.quarobex.ibscanultimate.IBScanDevice.CombineImageWhichHand']]"
		[Register ("getCombineImage", "(Lcom/quarobex/ibscanultimate/IBScanDevice$ImageData;Lcom/quarobex/ibscanultimate/IBScanDevice$ImageData;Lcom/quarobex/ibscanultimate/IBScanDevice$CombineImageWhichHand;)Ljava/lang/Object;", "GetGetCombineImage_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_CombineImageWhichHand_Handler")]
		public virtual unsafe global::Java.Lang.Object GetCombineImage (global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData image1, global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData image2, global::Com.Quarobex.Ibscanultimate.IBScanDevice.CombineImageWhichHand whichHand)
		{
			const string __id = "getCombineImage.(Lcom/quarobex/ibscanultimate/IBScanDevice$ImageData;Lcom/quarobex/ibscanultimate/IBScanDevice$ImageData;Lcom/quarobex/ibscanultimate/IBScanDevice$CombineImageWhichHand;)Ljava/lang/Object;";
			// The descriptor has two ImageData arguments, one CombineImageWhichHand argument, and
			// a plain java/lang/Object result.
			if (id_getCombineImage_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_CombineImageWhichHand_ == IntPtr.Zero)
				id_getCombineImage_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_CombineImageWhichHand_ = JNIEnv.GetMethodID (class_ref, "getCombineImage", "(Lcom/quarobex/ibscanultimate/IBScanDevice$ImageData;Lcom/quarobex/ibscanultimate/IBScanDevice$ImageData;Lcom/quarobex/ibscanultimate/IBScanDevice$CombineImageWhichHand;)Ljava/lang/Object;");
			try {
				JValue* __args = stackalloc JValue [3];
				// The arguments go as Java peers in the order image1, image2, whichHand, as the
				// descriptor requires.
				__args [0] = new JValue (image1)
;
				__args [1] = new JValue (image2)
;
				__args [2] = new JValue (whichHand)
;
				global::Java.Lang.Object __rm;
				if (((object) this).GetType () == ThresholdType)
					__rm = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getCombineImage_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_CombineImageWhichHand_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__rm = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCombineImage", "(Lcom/quarobex/ibscanultimate/IBScanDevice$ImageData;Lcom/quarobex/ibscanultimate/IBScanDevice$ImageData;Lcom/quarobex/ibscanultimate/IBScanDevice$CombineImageWhichHand;)Ljava/lang/Object;"), __args), JniHandleOwnership.TransferLocalRef);
				// The same handle-ownership rules apply on both dispatch paths.
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the Java-to-managed path of getCombineImageEx, which takes the same three
		/// argument types as getCombineImage.
		/// </summary>
		static Delegate cb_getCombineImageEx_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_CombineImageWhichHand_;
#pragma warning disable 0169
		static Delegate GetGetCombineImageEx_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_CombineImageWhichHand_Handler ()
		{
			// Built once from n_GetCombineImageEx with the same Func shape as the getCombineImage
			// callback: env, this, three object handles, and one handle returned.
			if (cb_getCombineImageEx_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_CombineImageWhichHand_ == null)
				cb_getCombineImageEx_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_CombineImageWhichHand_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetCombineImageEx_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_CombineImageWhichHand_);
			return cb_getCombineImageEx_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_CombineImageWhichHand_;
		}
#pragma warning restore 0169
	}
}
