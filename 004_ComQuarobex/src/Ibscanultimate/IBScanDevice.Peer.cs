/*
 * Connects the managed device type to its Java class in both directions. Calls from managed code
 * go through class_ref, cached method IDs and JNIEnv calls on Handle. IsOpened shows the pattern:
 * it picks a virtual or nonvirtual Java call by comparing GetType() with ThresholdType. Calls from
 * Java into a managed subclass go through a handler. The Register attribute names
 * GetIsOpenedHandler, which builds and caches a delegate around n_IsOpened, and n_IsOpened wraps
 * the Java this and reads the managed IsOpened. The static cb_ and id_ fields are shared by every
 * device instance and start as null and IntPtr.Zero.
 */
using System;
using Android.Runtime;

namespace Com.Quarobex.Ibscanultimate {

	/// <summary>
	/// The peer plumbing of IBScanDevice that the other pieces of the class rely on: the Java
	/// class reference, the dispatch threshold, the wrapping constructor, the cached method IDs
	/// and handler delegates, the shared listener implementor of the device events, and isOpened.
	/// </summary>
	public partial class IBScanDevice : global::Java.Lang.Object {

		/// <summary>
		/// Receives the global class reference on the first class_ref read. Holding it keeps the
		/// Java class loaded, which is what keeps every cached method ID valid.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Resolved on first use and cached in java_class_handle; every method ID of the class is
		/// looked up against it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/quarobex/ibscanultimate/IBScanDevice", ref java_class_handle);
			}
		}

		/// <summary>
		/// The Java class whose own implementation is called when a managed subclass needs to reach
		/// the Java code rather than its override.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in the member getters. Only an exact IBScanDevice takes the
		/// virtual path; any managed subclass takes the nonvirtual path.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (IBScanDevice); }
		}

		/// <summary>
		/// Devices are only made by IBScan.OpenDevice on the Java side; this wraps one.
		/// </summary>
		protected IBScanDevice (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// The listener implementor shared by the eleven device events; held weakly, as the
		/// device's Java listener keeps it alive.
		/// </summary>
		WeakReference weak_implementor_SetScanDeviceListener;

		/// <summary>
		/// Null until GetIsOpenedHandler first runs. Being static, it keeps the delegate reachable
		/// for as long as Java may call through it.
		/// </summary>
		static Delegate cb_isOpened;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on IsOpened names this method as its connector, so the runtime
		/// calls it when a managed subclass overrides IsOpened. It returns the same cached delegate
		/// on every call after the first.
		/// </summary>
		static Delegate GetIsOpenedHandler ()
		{
			// JNINativeWrapper.CreateDelegate wraps n_IsOpened so a managed exception thrown
			// inside it is passed back to Java instead of crossing the JNI boundary unhandled.
			if (cb_isOpened == null)
				cb_isOpened = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsOpened);
			return cb_isOpened;
		}

		/// <summary>
		/// Entry point for Java calls into isOpened on an object whose managed type overrides
		/// IsOpened.
		/// </summary>
		static bool n_IsOpened (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because native__this belongs to the JNI caller's frame. Taking
			// it over would release a reference the caller still uses.
			global::Com.Quarobex.Ibscanultimate.IBScanDevice __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A virtual read, so a managed override's value is what Java receives.
			return __this.IsOpened;
		}
#pragma warning restore 0169

		/// <summary>
		/// Resolved on the first IsOpened read and then reused. Only the exact-type path uses it.
		/// </summary>
		static IntPtr id_isOpened;
		/// <summary>
		/// True from OpenDevice until Close.
		/// </summary>
		public virtual bool IsOpened {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/method[@name='isOpened' and count(parameter)=0]"
			[Register ("isOpened", "()Z", "GetIsOpenedHandler")]
			get {
				if (id_isOpened == IntPtr.Zero)
					id_isOpened = JNIEnv.GetMethodID (class_ref, "isOpened", "()Z");
				// For an exact IBScanDevice, GetType() equals ThresholdType and a normal virtual
				// Java call is made. For a managed subclass, say MyDevice, the types differ and
				// the nonvirtual call runs the Java class's own isOpened. Without that, a base
				// call from the override would bounce back through n_IsOpened into the same
				// override and never end.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod (Handle, id_isOpened);
				else
					return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isOpened", "()Z"));
			}
		}

		// The cached handler delegates and method IDs of the members bound in the other pieces.
		static Delegate cb_SaveBitmapImage_Ljava_lang_String_arrayBIIIDD;
		/// <summary>
		/// Static, so one delegate per member serves all device instances. As Delegate fields they
		/// start as null.
		/// </summary>
		static Delegate cb_SaveJP2Image_Ljava_lang_String_arrayBIIIDDI;
		static Delegate cb_SavePngImage_Ljava_lang_String_arrayBIIIDD;
		static Delegate cb_SetEncryptionKey_arrayBLcom_quarobex_ibscanultimate_IBScanDevice_EncyptionMode_;
		static Delegate cb_addFingerImage_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_JLcom_quarobex_ibscanultimate_IBScanDevice_ImageType_Z;
		static Delegate cb_beginCaptureImage_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageResolution_I;
		static Delegate cb_calculateNfiqScore_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_;
		static Delegate cb_getEnhancedImageReserved_Ljava_lang_String_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_;
		static Delegate cb_getLEOperationMode;
		static Delegate cb_getOperableLEDs;
		static Delegate cb_getPlatenStateAtCapture;
		static Delegate cb_getProperty_Lcom_quarobex_ibscanultimate_IBScanDevice_PropertyId_;
		static Delegate cb_getResultImageExt_Lcom_quarobex_ibscancommon_IBCommon_FingerPosition_;
		static Delegate cb_getRollingInfo;
		static Delegate cb_isCaptureAvailable_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageResolution_;
		static Delegate cb_isFingerDuplicated_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_JLcom_quarobex_ibscanultimate_IBScanDevice_ImageType_I;
		static Delegate cb_isValidFingerGeometry_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_JLcom_quarobex_ibscanultimate_IBScanDevice_ImageType_;
		static Delegate cb_removeFingerImage_J;
		static Delegate cb_setBeeper_Lcom_quarobex_ibscanultimate_IBScanDevice_BeepPattern_IIII;
		static Delegate cb_setLEOperationMode_Lcom_quarobex_ibscanultimate_IBScanDevice_LEOperationMode_;
		static Delegate cb_setPropertyReserved_Ljava_lang_String_Lcom_quarobex_ibscanultimate_IBScanDevice_PropertyId_Ljava_lang_String_;
		static Delegate cb_setProperty_Lcom_quarobex_ibscanultimate_IBScanDevice_PropertyId_Ljava_lang_String_;
		static Delegate cb_setScanDeviceListener_Lcom_quarobex_ibscanultimate_IBScanDeviceListener_;
		static Delegate cb_wsqEncodeToFile_Ljava_lang_String_arrayBIIIIIDLjava_lang_String_;

		/// <summary>
		/// Static method IDs, one per Java method, shared by all instances and starting as
		/// IntPtr.Zero. They stay valid only while the class held through java_class_handle remains
		/// loaded.
		/// </summary>
		static IntPtr id_SaveBitmapImage_Ljava_lang_String_arrayBIIIDD;
		static IntPtr id_SaveJP2Image_Ljava_lang_String_arrayBIIIDDI;
		static IntPtr id_SavePngImage_Ljava_lang_String_arrayBIIIDD;
		static IntPtr id_SetEncryptionKey_arrayBLcom_quarobex_ibscanultimate_IBScanDevice_EncyptionMode_;
		static IntPtr id_addFingerImage_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_JLcom_quarobex_ibscanultimate_IBScanDevice_ImageType_Z;
		static IntPtr id_beginCaptureImage_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageResolution_I;
		static IntPtr id_calculateNfiqScore_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_;
		static IntPtr id_cancelCaptureImage;
		static IntPtr id_captureImage;
		static IntPtr id_captureImageExtended;
		static IntPtr id_captureImageManually;
		static IntPtr id_close;
		static IntPtr id_createBmpEx_arrayBLandroid_graphics_Bitmap_;
		static IntPtr id_enableEvent_Lcom_quarobex_ibscanultimate_IBScanDevice_EventType_Z;
		static IntPtr id_generateDisplayImage_arrayBIIarrayBIIBIIZ;
		static IntPtr id_generateZoomOutImageEx_arrayBIIarrayBIIB;
		static IntPtr id_getCombineImageEx_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_CombineImageWhichHand_;
		static IntPtr id_getCombineImage_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Lcom_quarobex_ibscanultimate_IBScanDevice_CombineImageWhichHand_;
		static IntPtr id_getEnhancedImageReserved_Ljava_lang_String_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_;
		static IntPtr id_getLEOperationMode;
		static IntPtr id_getOperableLEDs;
		static IntPtr id_getPlatenStateAtCapture;
		static IntPtr id_getProperty_Lcom_quarobex_ibscanultimate_IBScanDevice_PropertyId_;
		static IntPtr id_getResultImageExt_Lcom_quarobex_ibscancommon_IBCommon_FingerPosition_;
		static IntPtr id_getRollingInfo;
		static IntPtr id_isCaptureAvailable_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageResolution_;
		static IntPtr id_isFingerDuplicated_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_JLcom_quarobex_ibscanultimate_IBScanDevice_ImageType_I;
		static IntPtr id_isValidFingerGeometry_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_JLcom_quarobex_ibscanultimate_IBScanDevice_ImageType_;
		static IntPtr id_removeFingerImage_J;
		static IntPtr id_setBeeper_Lcom_quarobex_ibscanultimate_IBScanDevice_BeepPattern_IIII;
		static IntPtr id_setLEOperationMode_Lcom_quarobex_ibscanultimate_IBScanDevice_LEOperationMode_;
		static IntPtr id_setPropertyReserved_Ljava_lang_String_Lcom_quarobex_ibscanultimate_IBScanDevice_PropertyId_Ljava_lang_String_;
		static IntPtr id_setProperty_Lcom_quarobex_ibscanultimate_IBScanDevice_PropertyId_Ljava_lang_String_;
		static IntPtr id_setScanDeviceListener_Lcom_quarobex_ibscanultimate_IBScanDeviceListener_;
		static IntPtr id_wsqEncodeToFile_Ljava_lang_String_arrayBIIIIIDLjava_lang_String_;
	}
}
