/*
 * Exposes instance methods of a Java class to .NET through JNI, and lets .NET subclasses override
 * them. Each Java method gets up to three pieces. A static handler getter builds a delegate once
 * and caches it in a cb_ field; the Register attribute names that getter, so it serves as the
 * Java-side entry point for a managed override. A static n_ callback turns the raw JNI handles
 * into managed objects without taking ownership, calls the virtual method, and turns the result
 * back into a JNI value. The public virtual method looks up the Java method ID on first use and
 * caches it in an id_ field. It then packs the arguments into a stack buffer and calls Java,
 * choosing virtual or nonvirtual dispatch by comparing the runtime type with ThresholdType.
 */
using System;
using Android.Runtime;

namespace Com.Quarobex.Ibscanultimate
{
	public partial class IBScanDevice : global::Java.Lang.Object {

		/// <summary>
		/// Java reaches this callback when a managed subclass overrides GetCombineImageEx. Every
		/// incoming handle is only borrowed (DoNotTransfer), because the Java caller's frame still
		/// owns those references.
		/// </summary>
		static IntPtr n_GetCombineImageEx_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_CombineImageWhichHand_ (IntPtr jnienv, IntPtr native__this, IntPtr native_image1, IntPtr native_image2, IntPtr native_whichHand)
		{
			// Resolves the Java receiver to its managed instance, so the virtual call on the
			// return line reaches any managed override.
			global::Com.Quarobex.Ibscanultimate.IBScanDevice __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData image1 = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData> (native_image1, JniHandleOwnership.DoNotTransfer);
			global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData image2 = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData> (native_image2, JniHandleOwnership.DoNotTransfer);
			global::Com.Quarobex.Ibscanultimate.IBScanDevice.CombineImageWhichHand whichHand = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.CombineImageWhichHand> (native_whichHand, JniHandleOwnership.DoNotTransfer);
			// The managed Object[] result becomes a new Java array, whose local reference is what
			// the native side receives as the return value.
			return JNIEnv.NewArray (__this.GetCombineImageEx (image1, image2, whichHand));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/method[@name='getCombineImageEx' and count(parameter)=3 and parameter[1][@type='com.quarobex.ibscanultimate.IBScanDevice.ImageData'] and parameter[2][@type='com.quarobex.ibscanultimate.IBScanDevice.ImageData'] and parameter[3][@type='com.quarobex.ibscanultimate.IBScanDevice.CombineImageWhichHand']]"
		[Register ("getCombineImageEx", "(Lcom/quarobex/ibscanultimate/IBScanDevice$ImageData;Lcom/quarobex/ibscanultimate/IBScanDevice$ImageData;Lcom/quarobex/ibscanultimate/IBScanDevice$CombineImageWhichHand;)[Ljava/lang/Object;", "GetGetCombineImageEx_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_CombineImageWhichHand_Handler")]
		public virtual unsafe global::Java.Lang.Object[] GetCombineImageEx (global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData image1, global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData image2, global::Com.Quarobex.Ibscanultimate.IBScanDevice.CombineImageWhichHand whichHand)
		{
			// A zero ID means the lookup has not happened yet; after the first call the cached ID
			// is reused. The signature takes three objects and returns Object[]
			// ([Ljava/lang/Object;).
			if (id_getCombineImageEx_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_CombineImageWhichHand_ == IntPtr.Zero)
				id_getCombineImageEx_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_CombineImageWhichHand_ = JNIEnv.GetMethodID (class_ref, "getCombineImageEx", "(Lcom/quarobex/ibscanultimate/IBScanDevice$ImageData;Lcom/quarobex/ibscanultimate/IBScanDevice$ImageData;Lcom/quarobex/ibscanultimate/IBScanDevice$CombineImageWhichHand;)[Ljava/lang/Object;");
			// The buffer only has to live for this call, since JNI reads the arguments during the
			// call. Slot order must match the parameter order in the signature string.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (image1);
			__args [1] = new JValue (image2);
			__args [2] = new JValue (whichHand);
			global::Java.Lang.Object[] __rm;
			// If the object's type is exactly the bound type, a normal virtual Java call is
			// correct. For a managed subclass, a virtual call would let Java dispatch back into
			// the managed override through the n_ callback; a base call from that override would
			// then loop. In that case the Java implementation on ThresholdClass is invoked
			// nonvirtually, with its method ID fetched on this call. Either way, TransferLocalRef
			// makes the array conversion take over and release the returned local reference.
			if (GetType () == ThresholdType)
				__rm = (global::Java.Lang.Object[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getCombineImageEx_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_CombineImageWhichHand_, __args), JniHandleOwnership.TransferLocalRef, typeof (global::Java.Lang.Object));
			else
				__rm = (global::Java.Lang.Object[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCombineImageEx", "(Lcom/quarobex/ibscanultimate/IBScanDevice$ImageData;Lcom/quarobex/ibscanultimate/IBScanDevice$ImageData;Lcom/quarobex/ibscanultimate/IBScanDevice$CombineImageWhichHand;)[Ljava/lang/Object;"), __args), JniHandleOwnership.TransferLocalRef, typeof (global::Java.Lang.Object));
			return __rm;
		}

		/// <summary>
		/// Creates the JNI-callable delegate only on the first request and returns the cached one
		/// afterwards. The Func shape is jnienv, receiver, key string and image handles in, with an
		/// IntPtr array handle out.
		/// </summary>
		static Delegate GetGetEnhancedImageReserved_Ljava_lang_String_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Handler ()
		{
			if (cb_getEnhancedImageReserved_Ljava_lang_String_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_ == null)
				cb_getEnhancedImageReserved_Ljava_lang_String_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetEnhancedImageReserved_Ljava_lang_String_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_);
			return cb_getEnhancedImageReserved_Ljava_lang_String_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_;
		}

		/// <summary>
		/// Java reaches this callback when a managed override of GetEnhancedImageReserved exists.
		/// It follows the same borrow-convert-forward pattern, with a string argument in addition
		/// to the image.
		/// </summary>
		static IntPtr n_GetEnhancedImageReserved_Ljava_lang_String_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_ (IntPtr jnienv, IntPtr native__this, IntPtr native_reservedKey, IntPtr native_image)
		{
			global::Com.Quarobex.Ibscanultimate.IBScanDevice __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Produces a .NET string from the Java string handle; DoNotTransfer leaves that handle
			// with the caller.
			string reservedKey = JNIEnv.GetString (native_reservedKey, JniHandleOwnership.DoNotTransfer);
			global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData image = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData> (native_image, JniHandleOwnership.DoNotTransfer);
			// The managed result array is marshalled into a fresh Java array for the return value.
			return JNIEnv.NewArray (__this.GetEnhancedImageReserved (reservedKey, image));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/method[@name='getEnhancedImageReserved' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.quarobex.ibscanultimate.IBScanDevice.ImageData']]"
		[Register ("getEnhancedImageReserved", "(Ljava/lang/String;Lcom/quarobex/ibscanultimate/IBScanDevice$ImageData;)[Ljava/lang/Object;", "GetGetEnhancedImageReserved_Ljava_lang_String_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Handler")]
		public virtual unsafe global::Java.Lang.Object[] GetEnhancedImageReserved (string reservedKey, global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData image)
		{
			// The method ID is cached against class_ref on first use, with signature (String,
			// ImageData) -> Object[].
			if (id_getEnhancedImageReserved_Ljava_lang_String_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_ == IntPtr.Zero)
				id_getEnhancedImageReserved_Ljava_lang_String_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_ = JNIEnv.GetMethodID (class_ref, "getEnhancedImageReserved", "(Ljava/lang/String;Lcom/quarobex/ibscanultimate/IBScanDevice$ImageData;)[Ljava/lang/Object;");
			// The managed string has to become a Java string before it can go in a JValue. This
			// creates a local reference that this method owns and must release.
			IntPtr native_reservedKey = JNIEnv.NewString (reservedKey);
			// The try block ensures the string reference is released whether the Java call returns
			// or throws.
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_reservedKey);
				__args [1] = new JValue (image);
				global::Java.Lang.Object[] __rm;
				// This uses the same exact-type test as the other methods: virtual dispatch for
				// the bound type itself, nonvirtual dispatch against ThresholdClass for managed
				// subclasses, so an override never re-enters itself.
				if (GetType () == ThresholdType)
					__rm = (global::Java.Lang.Object[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getEnhancedImageReserved_Ljava_lang_String_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_, __args), JniHandleOwnership.TransferLocalRef, typeof (global::Java.Lang.Object));
				else
					__rm = (global::Java.Lang.Object[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getEnhancedImageReserved", "(Ljava/lang/String;Lcom/quarobex/ibscanultimate/IBScanDevice$ImageData;)[Ljava/lang/Object;"), __args), JniHandleOwnership.TransferLocalRef, typeof (global::Java.Lang.Object));
				return __rm;
			} finally {
				// Deleting the local string reference here keeps it from lingering in the current
				// JNI frame after the call.
				JNIEnv.DeleteLocalRef (native_reservedKey);
			}
		}

		/// <summary>
		/// The Func has only jnienv and receiver parameters because the Java method takes no
		/// arguments; it returns the handle of the resulting object.
		/// </summary>
		static Delegate GetGetLEOperationModeHandler ()
		{
			if (cb_getLEOperationMode == null)
				cb_getLEOperationMode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLEOperationMode);
			return cb_getLEOperationMode;
		}

		/// <summary>
		/// Java reaches this callback for a managed override of GetLEOperationMode; only the
		/// receiver needs converting.
		/// </summary>
		static IntPtr n_GetLEOperationMode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Quarobex.Ibscanultimate.IBScanDevice __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed result is turned into a local JNI handle that Java receives as the
			// returned object.
			return JNIEnv.ToLocalJniHandle (__this.GetLEOperationMode ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/method[@name='getLEOperationMode' and count(parameter)=0]"
		[Register ("getLEOperationMode", "()Lcom/quarobex/ibscanultimate/IBScanDevice$LEOperationMode;", "GetGetLEOperationModeHandler")]
		public virtual global::Com.Quarobex.Ibscanultimate.IBScanDevice.LEOperationMode GetLEOperationMode ()
		{
			// With no arguments, no JValue buffer is built; both calls below pass only the object
			// handle and the method ID.
			if (id_getLEOperationMode == IntPtr.Zero)
				id_getLEOperationMode = JNIEnv.GetMethodID (class_ref, "getLEOperationMode", "()Lcom/quarobex/ibscanultimate/IBScanDevice$LEOperationMode;");
			// The returned local reference is adopted by GetObject (TransferLocalRef), which wraps
			// it as the managed type. The nonvirtual branch protects managed subclasses from
			// recursion, as elsewhere in this class.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.LEOperationMode> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getLEOperationMode), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.LEOperationMode> (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getLEOperationMode", "()Lcom/quarobex/ibscanultimate/IBScanDevice$LEOperationMode;")), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Caches the delegate for the one-argument getProperty callback: jnienv, receiver and
		/// property handle in, string handle out.
		/// </summary>
		static Delegate GetGetProperty_Lcom_quarobex_ibscanultimate_IBScanDevice_PropertyId_Handler ()
		{
			if (cb_getProperty_Lcom_quarobex_ibscanultimate_IBScanDevice_PropertyId_ == null)
				cb_getProperty_Lcom_quarobex_ibscanultimate_IBScanDevice_PropertyId_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetProperty_Lcom_quarobex_ibscanultimate_IBScanDevice_PropertyId_);
			return cb_getProperty_Lcom_quarobex_ibscanultimate_IBScanDevice_PropertyId_;
		}

		/// <summary>
		/// Java reaches this callback for a managed override of GetProperty; the property argument
		/// is borrowed, not owned.
		/// </summary>
		static IntPtr n_GetProperty_Lcom_quarobex_ibscanultimate_IBScanDevice_PropertyId_ (IntPtr jnienv, IntPtr native__this, IntPtr native_propertyId)
		{
			global::Com.Quarobex.Ibscanultimate.IBScanDevice __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Quarobex.Ibscanultimate.IBScanDevice.PropertyId propertyId = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.PropertyId> (native_propertyId, JniHandleOwnership.DoNotTransfer);
			// The managed string result becomes a new Java string, and its local reference is
			// returned to Java.
			return JNIEnv.NewString (__this.GetProperty (propertyId));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/method[@name='getProperty' and count(parameter)=1 and parameter[1][@type='com.quarobex.ibscanultimate.IBScanDevice.PropertyId']]"
		[Register ("getProperty", "(Lcom/quarobex/ibscanultimate/IBScanDevice$PropertyId;)Ljava/lang/String;", "GetGetProperty_Lcom_quarobex_ibscanultimate_IBScanDevice_PropertyId_Handler")]
		public virtual unsafe string GetProperty (global::Com.Quarobex.Ibscanultimate.IBScanDevice.PropertyId propertyId)
		{
			// Looks up and caches the ID for getProperty, with signature (PropertyId) -> String.
			if (id_getProperty_Lcom_quarobex_ibscanultimate_IBScanDevice_PropertyId_ == IntPtr.Zero)
				id_getProperty_Lcom_quarobex_ibscanultimate_IBScanDevice_PropertyId_ = JNIEnv.GetMethodID (class_ref, "getProperty", "(Lcom/quarobex/ibscanultimate/IBScanDevice$PropertyId;)Ljava/lang/String;");
			// A single slot holds the property object; the JValue constructor takes its Java
			// handle.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (propertyId);
			string __rm;
			// GetString takes ownership of the returned local reference and converts it into a
			// .NET string. The branch choice follows the same exact-type rule as the other
			// methods.
			if (GetType () == ThresholdType)
				__rm = JNIEnv.GetString (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getProperty_Lcom_quarobex_ibscanultimate_IBScanDevice_PropertyId_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__rm = JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getProperty", "(Lcom/quarobex/ibscanultimate/IBScanDevice$PropertyId;)Ljava/lang/String;"), __args), JniHandleOwnership.TransferLocalRef);
			return __rm;
		}

		/// <summary>
		/// Caches the delegate for getResultImageExt, whose argument type comes from the separate
		/// common package rather than from this class.
		/// </summary>
		static Delegate GetGetResultImageExt_Lcom_quarobex_ibscancommon_IBCommon_FingerPosition_Handler ()
		{
			if (cb_getResultImageExt_Lcom_quarobex_ibscancommon_IBCommon_FingerPosition_ == null)
				cb_getResultImageExt_Lcom_quarobex_ibscancommon_IBCommon_FingerPosition_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetResultImageExt_Lcom_quarobex_ibscancommon_IBCommon_FingerPosition_);
			return cb_getResultImageExt_Lcom_quarobex_ibscancommon_IBCommon_FingerPosition_;
		}

		/// <summary>
		/// Java reaches this callback for a managed override of GetResultImageExt; it converts the
		/// finger position handle and forwards it.
		/// </summary>
		static IntPtr n_GetResultImageExt_Lcom_quarobex_ibscancommon_IBCommon_FingerPosition_ (IntPtr jnienv, IntPtr native__this, IntPtr native_fingerPosition)
		{
			global::Com.Quarobex.Ibscanultimate.IBScanDevice __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition fingerPosition = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition> (native_fingerPosition, JniHandleOwnership.DoNotTransfer);
			// The resulting managed array goes back to Java as a newly created array reference.
			return JNIEnv.NewArray (__this.GetResultImageExt (fingerPosition));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/method[@name='getResultImageExt' and count(parameter)=1 and parameter[1][@type='com.quarobex.ibscancommon.IBCommon.FingerPosition']]"
		[Register ("getResultImageExt", "(Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;)[Ljava/lang/Object;", "GetGetResultImageExt_Lcom_quarobex_ibscancommon_IBCommon_FingerPosition_Handler")]
		public virtual unsafe global::Java.Lang.Object[] GetResultImageExt (global::Com.Quarobex.Ibscancommon.IBCommon.FingerPosition fingerPosition)
		{
			// The ID lookup uses the nested-class form IBCommon$FingerPosition, which is the JNI
			// way of naming an inner class.
			if (id_getResultImageExt_Lcom_quarobex_ibscancommon_IBCommon_FingerPosition_ == IntPtr.Zero)
				id_getResultImageExt_Lcom_quarobex_ibscancommon_IBCommon_FingerPosition_ = JNIEnv.GetMethodID (class_ref, "getResultImageExt", "(Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;)[Ljava/lang/Object;");
			// One argument slot holds the finger position object.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (fingerPosition);
			global::Java.Lang.Object[] __rm;
			// The returned array reference is handed to GetArray with TransferLocalRef, which
			// releases it after building the managed Object[].
			if (GetType () == ThresholdType)
				__rm = (global::Java.Lang.Object[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getResultImageExt_Lcom_quarobex_ibscancommon_IBCommon_FingerPosition_, __args), JniHandleOwnership.TransferLocalRef, typeof (global::Java.Lang.Object));
			else
				__rm = (global::Java.Lang.Object[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getResultImageExt", "(Lcom/quarobex/ibscancommon/IBCommon$FingerPosition;)[Ljava/lang/Object;"), __args), JniHandleOwnership.TransferLocalRef, typeof (global::Java.Lang.Object));
			return __rm;
		}

		/// <summary>
		/// The delegate's last type parameter is bool, because the Java method returns a primitive
		/// boolean rather than an object handle.
		/// </summary>
		static Delegate GetIsCaptureAvailable_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageResolution_Handler ()
		{
			if (cb_isCaptureAvailable_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageResolution_ == null)
				cb_isCaptureAvailable_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageResolution_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_IsCaptureAvailable_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageResolution_);
			return cb_isCaptureAvailable_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageResolution_;
		}

		/// <summary>
		/// Java reaches this callback for a managed override of IsCaptureAvailable. The bool result
		/// goes back directly, with no handle conversion.
		/// </summary>
		static bool n_IsCaptureAvailable_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageResolution_ (IntPtr jnienv, IntPtr native__this, IntPtr native_imageType, IntPtr native_imageResolution)
		{
			global::Com.Quarobex.Ibscanultimate.IBScanDevice __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType imageType = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType> (native_imageType, JniHandleOwnership.DoNotTransfer);
			global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageResolution imageResolution = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageResolution> (native_imageResolution, JniHandleOwnership.DoNotTransfer);
			// Forwards the converted image type and resolution to whichever IsCaptureAvailable
			// implementation the managed instance has.
			return __this.IsCaptureAvailable (imageType, imageResolution);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/method[@name='isCaptureAvailable' and count(parameter)=2 and parameter[1][@type='com.quarobex.ibscanultimate.IBScanDevice.ImageType'] and parameter[2][@type='com.quarobex.ibscanultimate.IBScanDevice.ImageResolution']]"
		[Register ("isCaptureAvailable", "(Lcom/quarobex/ibscanultimate/IBScanDevice$ImageType;Lcom/quarobex/ibscanultimate/IBScanDevice$ImageResolution;)Z", "GetIsCaptureAvailable_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageResolution_Handler")]
		public virtual unsafe bool IsCaptureAvailable (global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType imageType, global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageResolution imageResolution)
		{
			// The trailing Z in the signature marks a boolean return, which is why the calls below
			// use the Boolean variants of the JNI call methods.
			if (id_isCaptureAvailable_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageResolution_ == IntPtr.Zero)
				id_isCaptureAvailable_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageResolution_ = JNIEnv.GetMethodID (class_ref, "isCaptureAvailable", "(Lcom/quarobex/ibscanultimate/IBScanDevice$ImageType;Lcom/quarobex/ibscanultimate/IBScanDevice$ImageResolution;)Z");
			// Two slots, image type then resolution, in signature order.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (imageType);
			__args [1] = new JValue (imageResolution);
			bool __rm;
			// Primitive returns need no reference handling: CallBooleanMethod yields the value
			// itself. The nonvirtual branch is still needed to keep subclass overrides from
			// re-entering.
			if (GetType () == ThresholdType)
				__rm = JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_isCaptureAvailable_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageResolution_, __args);
			else
				__rm = JNIEnv.CallNonvirtualBooleanMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isCaptureAvailable", "(Lcom/quarobex/ibscanultimate/IBScanDevice$ImageType;Lcom/quarobex/ibscanultimate/IBScanDevice$ImageResolution;)Z"), __args);
			return __rm;
		}

		/// <summary>
		/// The delegate shape mixes handles and primitives: jnienv, receiver, image handle, long
		/// index, type handle, int level, with a long result.
		/// </summary>
		static Delegate GetIsFingerDuplicated_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_JLcom_quarobex_ibscanultimate_IBScanDevice_ImageType_IHandler ()
		{
			if (cb_isFingerDuplicated_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_JLcom_quarobex_ibscanultimate_IBScanDevice_ImageType_I == null)
				cb_isFingerDuplicated_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_JLcom_quarobex_ibscanultimate_IBScanDevice_ImageType_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, long, IntPtr, int, long>) n_IsFingerDuplicated_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_JLcom_quarobex_ibscanultimate_IBScanDevice_ImageType_I);
			return cb_isFingerDuplicated_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_JLcom_quarobex_ibscanultimate_IBScanDevice_ImageType_I;
		}

		/// <summary>
		/// Only object arguments need conversion. fIndex and securityLevel arrive as plain long and
		/// int values and are passed through unchanged.
		/// </summary>
		static long n_IsFingerDuplicated_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_JLcom_quarobex_ibscanultimate_IBScanDevice_ImageType_I (IntPtr jnienv, IntPtr native__this, IntPtr native_image, long fIndex, IntPtr native_imageType, int securityLevel)
		{
			global::Com.Quarobex.Ibscanultimate.IBScanDevice __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData image = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData> (native_image, JniHandleOwnership.DoNotTransfer);
			global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType imageType = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType> (native_imageType, JniHandleOwnership.DoNotTransfer);
			// The long result goes straight back to Java as a primitive.
			return __this.IsFingerDuplicated (image, fIndex, imageType, securityLevel);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/method[@name='isFingerDuplicated' and count(parameter)=4 and parameter[1][@type='com.quarobex.ibscanultimate.IBScanDevice.ImageData'] and parameter[2][@type='long'] and parameter[3][@type='com.quarobex.ibscanultimate.IBScanDevice.ImageType'] and parameter[4][@type='int']]"
		[Register ("isFingerDuplicated", "(Lcom/quarobex/ibscanultimate/IBScanDevice$ImageData;JLcom/quarobex/ibscanultimate/IBScanDevice$ImageType;I)J", "GetIsFingerDuplicated_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_JLcom_quarobex_ibscanultimate_IBScanDevice_ImageType_IHandler")]
		public virtual unsafe long IsFingerDuplicated (global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData image, long fIndex, global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType imageType, int securityLevel)
		{
			// The signature "(L...ImageData;JL...ImageType;I)J" reads as ImageData, long (J),
			// ImageType, int (I), returning long (J). Those are the four JValue slots filled
			// below.
			if (id_isFingerDuplicated_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_JLcom_quarobex_ibscanultimate_IBScanDevice_ImageType_I == IntPtr.Zero)
				id_isFingerDuplicated_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_JLcom_quarobex_ibscanultimate_IBScanDevice_ImageType_I = JNIEnv.GetMethodID (class_ref, "isFingerDuplicated", "(Lcom/quarobex/ibscanultimate/IBScanDevice$ImageData;JLcom/quarobex/ibscanultimate/IBScanDevice$ImageType;I)J");
			// Each JValue constructor overload is chosen by the argument's static type, so fIndex
			// is stored as a Java long and securityLevel as a Java int.
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (image);
			__args [1] = new JValue (fIndex);
			__args [2] = new JValue (imageType);
			__args [3] = new JValue (securityLevel);
			long __rm;
			// CallLongMethod returns the primitive long directly; as elsewhere, managed subclasses
			// call the ThresholdClass implementation nonvirtually.
			if (GetType () == ThresholdType)
				__rm = JNIEnv.CallLongMethod (((global::Java.Lang.Object) this).Handle, id_isFingerDuplicated_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_JLcom_quarobex_ibscanultimate_IBScanDevice_ImageType_I, __args);
			else
				__rm = JNIEnv.CallNonvirtualLongMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isFingerDuplicated", "(Lcom/quarobex/ibscanultimate/IBScanDevice$ImageData;JLcom/quarobex/ibscanultimate/IBScanDevice$ImageType;I)J"), __args);
			return __rm;
		}

		/// <summary>
		/// Caches the delegate for isValidFingerGeometry: jnienv, receiver, image handle, long
		/// index and type handle in, bool out.
		/// </summary>
		static Delegate GetIsValidFingerGeometry_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_JLcom_quarobex_ibscanultimate_IBScanDevice_ImageType_Handler ()
		{
			if (cb_isValidFingerGeometry_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_JLcom_quarobex_ibscanultimate_IBScanDevice_ImageType_ == null)
				cb_isValidFingerGeometry_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_JLcom_quarobex_ibscanultimate_IBScanDevice_ImageType_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, long, IntPtr, bool>) n_IsValidFingerGeometry_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_JLcom_quarobex_ibscanultimate_IBScanDevice_ImageType_);
			return cb_isValidFingerGeometry_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_JLcom_quarobex_ibscanultimate_IBScanDevice_ImageType_;
		}

		/// <summary>
		/// Java reaches this callback for a managed override. It borrows the image and type handles
		/// and passes the long index through unchanged.
		/// </summary>
		static bool n_IsValidFingerGeometry_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_JLcom_quarobex_ibscanultimate_IBScanDevice_ImageType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_image, long fIndex, IntPtr native_imageType)
		{
			global::Com.Quarobex.Ibscanultimate.IBScanDevice __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData image = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData> (native_image, JniHandleOwnership.DoNotTransfer);
			global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType imageType = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType> (native_imageType, JniHandleOwnership.DoNotTransfer);
			// Forwards to IsValidFingerGeometry on the managed instance and hands its bool result
			// back to Java.
			return __this.IsValidFingerGeometry (image, fIndex, imageType);
		}

	}
}
