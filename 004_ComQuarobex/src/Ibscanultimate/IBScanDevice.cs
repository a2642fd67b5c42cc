/*
 * Exposes a Java fingerprint-device object's state getters, image-saving, encryption-key and
 * capture methods to C# through JNI, and lets managed subclasses override them. Each Java method
 * is served by three cooperating members: a public virtual C# member that calls into Java, a
 * static n_ function that Java calls back into when a managed subclass overrides that method, and
 * a static Get...Handler that builds and caches the delegate wrapping the n_ function. The C#
 * members resolve their JNI method IDs once into id_ fields. They then pick a virtual or
 * nonvirtual call depending on whether the runtime type is the bound type itself. Byte arrays
 * cross the boundary as copies and are copied back after every call, so changes made on either
 * side stay visible to the caller.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Quarobex.Ibscanultimate {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']"
	[global::Android.Runtime.RegisterAttribute ("com/quarobex/ibscanultimate/IBScanDevice", DoNotGenerateAcw=true)]
	public partial class IBScanDevice : global::Java.Lang.Object {
		/// <summary>
		/// Named in the Register attribute on the OperableLEDs getter, so the runtime calls it when
		/// it registers native methods for a managed subclass. The delegate is created on first
		/// request and kept in cb_getOperableLEDs, so later requests return the same instance.
		/// </summary>
		static Delegate GetGetOperableLEDsHandler ()
		{
			if (cb_getOperableLEDs == null)
				cb_getOperableLEDs = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetOperableLEDs);
			return cb_getOperableLEDs;
		}

		/// <summary>
		/// Java enters here when a managed subclass overrides getOperableLEDs. The two IntPtr
		/// arguments are the JNI environment and the Java object that received the call.
		/// </summary>
		static IntPtr n_GetOperableLEDs (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer finds or creates the managed peer without taking ownership of
			// native__this, which still belongs to the Java caller.
			global::Com.Quarobex.Ibscanultimate.IBScanDevice __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the managed property, which may be a subclass override, and hands Java a fresh
			// local reference to the result that the Java side then owns.
			return JNIEnv.ToLocalJniHandle (__this.OperableLEDs);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/method[@name='getOperableLEDs' and count(parameter)=0]"
		public virtual global::Com.Quarobex.Ibscanultimate.IBScanDevice.LedState OperableLEDs {
			[Register ("getOperableLEDs", "()Lcom/quarobex/ibscanultimate/IBScanDevice$LedState;", "GetGetOperableLEDsHandler")]
			get {
				// A zero ID means the lookup against class_ref has not happened yet. It runs once
				// and the result is reused by every later call on any instance.
				if (id_getOperableLEDs == IntPtr.Zero)
					id_getOperableLEDs = JNIEnv.GetMethodID (class_ref, "getOperableLEDs", "()Lcom/quarobex/ibscanultimate/IBScanDevice$LedState;");
				// An exact type match means no managed override can exist, so an ordinary virtual
				// JNI call is used. For a managed subclass, a virtual call would reach the
				// subclass's Java override, come back through n_GetOperableLEDs into the C#
				// override, and recurse if that override calls base. The nonvirtual call on
				// ThresholdClass goes straight to the Java implementation instead.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.LedState> (JNIEnv.CallObjectMethod (Handle, id_getOperableLEDs), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.LedState> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getOperableLEDs", "()Lcom/quarobex/ibscanultimate/IBScanDevice$LedState;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Same caching as the OperableLEDs handler, keyed on cb_getPlatenStateAtCapture. The Func
		/// shape of env and this returning a handle matches a no-argument Java method that returns
		/// an object.
		/// </summary>
		static Delegate GetGetPlatenStateAtCaptureHandler ()
		{
			if (cb_getPlatenStateAtCapture == null)
				cb_getPlatenStateAtCapture = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPlatenStateAtCapture);
			return cb_getPlatenStateAtCapture;
		}

		/// <summary>
		/// Wraps the Java receiver without ownership, then returns the managed PlatenStateAtCapture
		/// value to Java as a new local reference.
		/// </summary>
		static IntPtr n_GetPlatenStateAtCapture (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Quarobex.Ibscanultimate.IBScanDevice __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.PlatenStateAtCapture);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/method[@name='getPlatenStateAtCapture' and count(parameter)=0]"
		public virtual global::Com.Quarobex.Ibscanultimate.IBScanDevice.PlatenState PlatenStateAtCapture {
			[Register ("getPlatenStateAtCapture", "()Lcom/quarobex/ibscanultimate/IBScanDevice$PlatenState;", "GetGetPlatenStateAtCaptureHandler")]
			get {
				// The descriptor ()L...$PlatenState; means no parameters and an object of the
				// nested PlatenState type as the result. The ID is looked up once and cached.
				if (id_getPlatenStateAtCapture == IntPtr.Zero)
					id_getPlatenStateAtCapture = JNIEnv.GetMethodID (class_ref, "getPlatenStateAtCapture", "()Lcom/quarobex/ibscanultimate/IBScanDevice$PlatenState;");
				// Virtual call only for the exact bound type. Subclasses use the nonvirtual form,
				// which looks up its method ID on ThresholdClass on every call rather than caching
				// it.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.PlatenState> (JNIEnv.CallObjectMethod (Handle, id_getPlatenStateAtCapture), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.PlatenState> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPlatenStateAtCapture", "()Lcom/quarobex/ibscanultimate/IBScanDevice$PlatenState;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Builds and caches the delegate Java uses to reach an overridden RollingInfo getter.
		/// </summary>
		static Delegate GetGetRollingInfoHandler ()
		{
			if (cb_getRollingInfo == null)
				cb_getRollingInfo = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRollingInfo);
			return cb_getRollingInfo;
		}

		/// <summary>
		/// Same marshalling as the other getters: the receiver is borrowed, and the RollingData
		/// result is passed back as a new local reference.
		/// </summary>
		static IntPtr n_GetRollingInfo (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Quarobex.Ibscanultimate.IBScanDevice __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.RollingInfo);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/method[@name='getRollingInfo' and count(parameter)=0]"
		public virtual global::Com.Quarobex.Ibscanultimate.IBScanDevice.RollingData RollingInfo {
			[Register ("getRollingInfo", "()Lcom/quarobex/ibscanultimate/IBScanDevice$RollingData;", "GetGetRollingInfoHandler")]
			get {
				// Cached lookup of the no-argument getter returning the nested RollingData type.
				if (id_getRollingInfo == IntPtr.Zero)
					id_getRollingInfo = JNIEnv.GetMethodID (class_ref, "getRollingInfo", "()Lcom/quarobex/ibscanultimate/IBScanDevice$RollingData;");
				// The dispatch choice is the same as in OperableLEDs. In both branches the
				// returned local reference is owned and released by the wrapper.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.RollingData> (JNIEnv.CallObjectMethod (Handle, id_getRollingInfo), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.RollingData> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRollingInfo", "()Lcom/quarobex/ibscanultimate/IBScanDevice$RollingData;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetSaveBitmapImage_Ljava_lang_String_arrayBIIIDDHandler ()
		{
			if (cb_SaveBitmapImage_Ljava_lang_String_arrayBIIIDD == null)
				cb_SaveBitmapImage_Ljava_lang_String_arrayBIIIDD = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, int, int, int, double, double, int>) n_SaveBitmapImage_Ljava_lang_String_arrayBIIIDD);
			return cb_SaveBitmapImage_Ljava_lang_String_arrayBIIIDD;
		}

		/// <summary>
		/// Java enters here for an overridden SaveBitmapImage. The filename and image arrive as raw
		/// JNI handles, and the numeric arguments arrive already as C# values.
		/// </summary>
		static int n_SaveBitmapImage_Ljava_lang_String_arrayBIIIDD (IntPtr jnienv, IntPtr native__this, IntPtr native_filename, IntPtr native_image, int width, int height, int pitch, double resX, double resY)
		{
			global::Com.Quarobex.Ibscanultimate.IBScanDevice __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the Java string into a managed string, leaving the Java reference with its
			// owner.
			string filename = JNIEnv.GetString (native_filename, JniHandleOwnership.DoNotTransfer);
			// Produces a managed copy of the Java byte array, not a view onto it, so writes to
			// image do not reach Java by themselves.
			byte[] image = (byte[]) JNIEnv.GetArray (native_image, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// The override's int result is returned to Java unchanged.
			int __ret = __this.SaveBitmapImage (filename, image, width, height, pitch, resX, resY);
			// Writes any change the override made to the pixels back into the Java array so the
			// Java caller sees it. When image is null, the copy is skipped.
			if (image != null)
				JNIEnv.CopyArray (image, native_image);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/method[@name='SaveBitmapImage' and count(parameter)=7 and parameter[1][@type='java.lang.String'] and parameter[2][@type='byte[]'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int'] and parameter[6][@type='double'] and parameter[7][@type='double']]"
		[Register ("SaveBitmapImage", "(Ljava/lang/String;[BIIIDD)I", "GetSaveBitmapImage_Ljava_lang_String_arrayBIIIDDHandler")]
		public virtual unsafe int SaveBitmapImage (string filename, byte[] image, int width, int height, int pitch, double resX, double resY)
		{
			// The ID is resolved once against class_ref using the same descriptor that appears in
			// the Register attribute.
			if (id_SaveBitmapImage_Ljava_lang_String_arrayBIIIDD == IntPtr.Zero)
				id_SaveBitmapImage_Ljava_lang_String_arrayBIIIDD = JNIEnv.GetMethodID (class_ref, "SaveBitmapImage", "(Ljava/lang/String;[BIIIDD)I");

			// Creates a Java string from filename as a new local reference, which the finally
			// block always deletes.
			IntPtr native_filename = JNIEnv.NewString (filename);
			// Copies the managed pixels into a new Java array. Its local reference is released in
			// the finally block only when image is non-null.
			IntPtr native_image = JNIEnv.NewArray (image);
			try {
				// Seven JValue slots on the stack, filled in descriptor order: 0 is the string, 1
				// the byte array, 2 to 4 width, height and pitch as ints, and 5 and 6 the two
				// resolutions as doubles. Reordering them would pass values to the wrong Java
				// parameters.
				JValue* __args = stackalloc JValue [7];
				__args [0] = new JValue (native_filename);
				__args [1] = new JValue (native_image);
				__args [2] = new JValue (width);
				__args [3] = new JValue (height);
				__args [4] = new JValue (pitch);
				__args [5] = new JValue (resX);
				__args [6] = new JValue (resY);
				int __rm;
				// Same dispatch rule as the getters, using the int-returning call variants.
				if (GetType () == ThresholdType)
					__rm = JNIEnv.CallIntMethod (Handle, id_SaveBitmapImage_Ljava_lang_String_arrayBIIIDD, __args);
				else
					__rm = JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "SaveBitmapImage", "(Ljava/lang/String;[BIIIDD)I"), __args);
				return __rm;
			} finally {
				// Runs whether the call returns or throws, so local references do not pile up when
				// the method is called repeatedly.
				JNIEnv.DeleteLocalRef (native_filename);
				if (image != null) {
					// Copies the Java array back into the caller's managed array before deleting
					// it, so image acts as an in/out buffer for anything the Java method wrote.
					JNIEnv.CopyArray (native_image, image);
					JNIEnv.DeleteLocalRef (native_image);
				}
			}
		}

		static Delegate GetSaveJP2Image_Ljava_lang_String_arrayBIIIDDIHandler ()
		{
			if (cb_SaveJP2Image_Ljava_lang_String_arrayBIIIDDI == null)
				cb_SaveJP2Image_Ljava_lang_String_arrayBIIIDDI = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, int, int, int, double, double, int, int>) n_SaveJP2Image_Ljava_lang_String_arrayBIIIDDI);
			return cb_SaveJP2Image_Ljava_lang_String_arrayBIIIDDI;
		}

		/// <summary>
		/// Same marshalling as n_SaveBitmapImage, plus fQuality, which is passed through to the
		/// override as an int.
		/// </summary>
		static int n_SaveJP2Image_Ljava_lang_String_arrayBIIIDDI (IntPtr jnienv, IntPtr native__this, IntPtr native_filename, IntPtr native_image, int width, int height, int pitch, double resX, double resY, int fQuality)
		{
			global::Com.Quarobex.Ibscanultimate.IBScanDevice __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string filename = JNIEnv.GetString (native_filename, JniHandleOwnership.DoNotTransfer);
			byte[] image = (byte[]) JNIEnv.GetArray (native_image, JniHandleOwnership.DoNotTransfer, typeof (byte));
			int __ret = __this.SaveJP2Image (filename, image, width, height, pitch, resX, resY, fQuality);
			// Pushes the override's changes to the managed copy back into the Java array. A null
			// image skips this.
			if (image != null)
				JNIEnv.CopyArray (image, native_image);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/method[@name='SaveJP2Image' and count(parameter)=8 and parameter[1][@type='java.lang.String'] and parameter[2][@type='byte[]'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int'] and parameter[6][@type='double'] and parameter[7][@type='double'] and parameter[8][@type='int']]"
		[Register ("SaveJP2Image", "(Ljava/lang/String;[BIIIDDI)I", "GetSaveJP2Image_Ljava_lang_String_arrayBIIIDDIHandler")]
		public virtual unsafe int SaveJP2Image (string filename, byte[] image, int width, int height, int pitch, double resX, double resY, int fQuality)
		{
			// Cached lookup for the eight-parameter JPEG 2000 save method.
			if (id_SaveJP2Image_Ljava_lang_String_arrayBIIIDDI == IntPtr.Zero)
				id_SaveJP2Image_Ljava_lang_String_arrayBIIIDDI = JNIEnv.GetMethodID (class_ref, "SaveJP2Image", "(Ljava/lang/String;[BIIIDDI)I");

			// Both the filename and the image get new local references that the finally block
			// releases.
			IntPtr native_filename = JNIEnv.NewString (filename);
			IntPtr native_image = JNIEnv.NewArray (image);
			try {
				// Eight slots: the same first seven as SaveBitmapImage, then fQuality at index 7
				// as an int.
				JValue* __args = stackalloc JValue [8];
				__args [0] = new JValue (native_filename);
				__args [1] = new JValue (native_image);
				__args [2] = new JValue (width);
				__args [3] = new JValue (height);
				__args [4] = new JValue (pitch);
				__args [5] = new JValue (resX);
				__args [6] = new JValue (resY);
				__args [7] = new JValue (fQuality);
				int __rm;
				// Virtual call for the exact bound type, and a nonvirtual call on ThresholdClass
				// for managed subclasses to avoid looping back into an override.
				if (GetType () == ThresholdType)
					__rm = JNIEnv.CallIntMethod (Handle, id_SaveJP2Image_Ljava_lang_String_arrayBIIIDDI, __args);
				else
					__rm = JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "SaveJP2Image", "(Ljava/lang/String;[BIIIDDI)I"), __args);
				return __rm;
			} finally {
				// The filename reference is always freed. The array is copied back into image and
				// freed only when image is non-null.
				JNIEnv.DeleteLocalRef (native_filename);
				if (image != null) {
					JNIEnv.CopyArray (native_image, image);
					JNIEnv.DeleteLocalRef (native_image);
				}
			}
		}

		/// <summary>
		/// The delegate shape is identical to the bitmap handler because SavePngImage has the same
		/// descriptor apart from its name.
		/// </summary>
		static Delegate GetSavePngImage_Ljava_lang_String_arrayBIIIDDHandler ()
		{
			if (cb_SavePngImage_Ljava_lang_String_arrayBIIIDD == null)
				cb_SavePngImage_Ljava_lang_String_arrayBIIIDD = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, int, int, int, double, double, int>) n_SavePngImage_Ljava_lang_String_arrayBIIIDD);
			return cb_SavePngImage_Ljava_lang_String_arrayBIIIDD;
		}

		/// <summary>
		/// Unmarshals the filename and image, calls the managed SavePngImage, and copies any change
		/// back to the Java array.
		/// </summary>
		static int n_SavePngImage_Ljava_lang_String_arrayBIIIDD (IntPtr jnienv, IntPtr native__this, IntPtr native_filename, IntPtr native_image, int width, int height, int pitch, double resX, double resY)
		{
			global::Com.Quarobex.Ibscanultimate.IBScanDevice __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string filename = JNIEnv.GetString (native_filename, JniHandleOwnership.DoNotTransfer);
			byte[] image = (byte[]) JNIEnv.GetArray (native_image, JniHandleOwnership.DoNotTransfer, typeof (byte));
			int __ret = __this.SavePngImage (filename, image, width, height, pitch, resX, resY);
			if (image != null)
				JNIEnv.CopyArray (image, native_image);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/method[@name='SavePngImage' and count(parameter)=7 and parameter[1][@type='java.lang.String'] and parameter[2][@type='byte[]'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int'] and parameter[6][@type='double'] and parameter[7][@type='double']]"
		[Register ("SavePngImage", "(Ljava/lang/String;[BIIIDD)I", "GetSavePngImage_Ljava_lang_String_arrayBIIIDDHandler")]
		public virtual unsafe int SavePngImage (string filename, byte[] image, int width, int height, int pitch, double resX, double resY)
		{
			// Cached method-ID lookup for SavePngImage on class_ref.
			if (id_SavePngImage_Ljava_lang_String_arrayBIIIDD == IntPtr.Zero)
				id_SavePngImage_Ljava_lang_String_arrayBIIIDD = JNIEnv.GetMethodID (class_ref, "SavePngImage", "(Ljava/lang/String;[BIIIDD)I");

			// Creates the local references that the finally block releases, even if the Java call
			// throws.
			IntPtr native_filename = JNIEnv.NewString (filename);
			IntPtr native_image = JNIEnv.NewArray (image);
			try {
				// Seven slots in descriptor order, laid out exactly as in SaveBitmapImage.
				JValue* __args = stackalloc JValue [7];
				__args [0] = new JValue (native_filename);
				__args [1] = new JValue (native_image);
				__args [2] = new JValue (width);
				__args [3] = new JValue (height);
				__args [4] = new JValue (pitch);
				__args [5] = new JValue (resX);
				__args [6] = new JValue (resY);
				int __rm;
				// Same virtual or nonvirtual dispatch as the other save methods.
				if (GetType () == ThresholdType)
					__rm = JNIEnv.CallIntMethod (Handle, id_SavePngImage_Ljava_lang_String_arrayBIIIDD, __args);
				else
					__rm = JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "SavePngImage", "(Ljava/lang/String;[BIIIDD)I"), __args);
				return __rm;
			} finally {
				// The filename reference is deleted unconditionally. The image is copied back and
				// deleted only when image is non-null.
				JNIEnv.DeleteLocalRef (native_filename);
				if (image != null) {
					JNIEnv.CopyArray (native_image, image);
					JNIEnv.DeleteLocalRef (native_image);
				}
			}
		}

		/// <summary>
		/// The Func takes the key array handle and the mode object handle and returns an int. This
		/// matches a descriptor with a byte array, an object of the nested EncyptionMode type, and
		/// an int result.
		/// </summary>
		static Delegate GetSetEncryptionKey_arrayBLcom_quarobex_ibscanultimate_IBScanDevice_EncyptionMode_Handler ()
		{
			if (cb_SetEncryptionKey_arrayBLcom_quarobex_ibscanultimate_IBScanDevice_EncyptionMode_ == null)
				cb_SetEncryptionKey_arrayBLcom_quarobex_ibscanultimate_IBScanDevice_EncyptionMode_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, int>) n_SetEncryptionKey_arrayBLcom_quarobex_ibscanultimate_IBScanDevice_EncyptionMode_);
			return cb_SetEncryptionKey_arrayBLcom_quarobex_ibscanultimate_IBScanDevice_EncyptionMode_;
		}

		/// <summary>
		/// Java enters here for an overridden SetEncryptionKey. The key arrives as a Java
		/// byte-array handle and the mode as a Java object handle.
		/// </summary>
		static int n_SetEncryptionKey_arrayBLcom_quarobex_ibscanultimate_IBScanDevice_EncyptionMode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_encyrptionKey, IntPtr native_encMode)
		{
			global::Com.Quarobex.Ibscanultimate.IBScanDevice __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The key becomes a managed copy, so the override works on separate memory from the
			// Java array.
			byte[] encyrptionKey = (byte[]) JNIEnv.GetArray (native_encyrptionKey, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// Wraps the mode object as a managed peer without taking ownership of its reference.
			global::Com.Quarobex.Ibscanultimate.IBScanDevice.EncyptionMode encMode = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.EncyptionMode> (native_encMode, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.SetEncryptionKey (encyrptionKey, encMode);
			// Copies any change to the key back to the Java array. When encyrptionKey is null, the
			// copy is skipped.
			if (encyrptionKey != null)
				JNIEnv.CopyArray (encyrptionKey, native_encyrptionKey);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/method[@name='SetEncryptionKey' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='com.quarobex.ibscanultimate.IBScanDevice.EncyptionMode']]"
		[Register ("SetEncryptionKey", "([BLcom/quarobex/ibscanultimate/IBScanDevice$EncyptionMode;)I", "GetSetEncryptionKey_arrayBLcom_quarobex_ibscanultimate_IBScanDevice_EncyptionMode_Handler")]
		public virtual unsafe int SetEncryptionKey (byte[] encyrptionKey, global::Com.Quarobex.Ibscanultimate.IBScanDevice.EncyptionMode encMode)
		{
			// Cached lookup for SetEncryptionKey against class_ref.
			if (id_SetEncryptionKey_arrayBLcom_quarobex_ibscanultimate_IBScanDevice_EncyptionMode_ == IntPtr.Zero)
				id_SetEncryptionKey_arrayBLcom_quarobex_ibscanultimate_IBScanDevice_EncyptionMode_ = JNIEnv.GetMethodID (class_ref, "SetEncryptionKey", "([BLcom/quarobex/ibscanultimate/IBScanDevice$EncyptionMode;)I");

			// Only the key needs a new local reference. encMode is placed directly into a JValue
			// from its existing handle, so nothing is created for it.
			IntPtr native_encyrptionKey = JNIEnv.NewArray (encyrptionKey);
			try {
				// Two slots: the key array first, then the mode object, in descriptor order.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_encyrptionKey);
				__args [1] = new JValue (encMode);
				int __rm;
				// Dispatch follows the same rule as the other members, returning the Java method's
				// int unchanged.
				if (GetType () == ThresholdType)
					__rm = JNIEnv.CallIntMethod (Handle, id_SetEncryptionKey_arrayBLcom_quarobex_ibscanultimate_IBScanDevice_EncyptionMode_, __args);
				else
					__rm = JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "SetEncryptionKey", "([BLcom/quarobex/ibscanultimate/IBScanDevice$EncyptionMode;)I"), __args);
				return __rm;
			} finally {
				// For a non-null key, the Java array is copied back into encyrptionKey and then
				// freed. With a null key, neither step runs.
				if (encyrptionKey != null) {
					JNIEnv.CopyArray (native_encyrptionKey, encyrptionKey);
					JNIEnv.DeleteLocalRef (native_encyrptionKey);
				}
			}
		}

		/// <summary>
		/// The delegate uses a long for fIndex and a bool for flagForce, matching J and Z in the
		/// descriptor, between two object handles.
		/// </summary>
		static Delegate GetAddFingerImage_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_JLcom_quarobex_ibscanultimate_IBScanDevice_ImageType_ZHandler ()
		{
			if (cb_addFingerImage_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_JLcom_quarobex_ibscanultimate_IBScanDevice_ImageType_Z == null)
				cb_addFingerImage_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_JLcom_quarobex_ibscanultimate_IBScanDevice_ImageType_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, long, IntPtr, bool, int>) n_AddFingerImage_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_JLcom_quarobex_ibscanultimate_IBScanDevice_ImageType_Z);
			return cb_addFingerImage_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_JLcom_quarobex_ibscanultimate_IBScanDevice_ImageType_Z;
		}

		/// <summary>
		/// ImageData and ImageType are wrapped without ownership. Nothing is copied back afterwards
		/// because no array is passed.
		/// </summary>
		static int n_AddFingerImage_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_JLcom_quarobex_ibscanultimate_IBScanDevice_ImageType_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_image, long fIndex, IntPtr native_imageType, bool flagForce)
		{
			global::Com.Quarobex.Ibscanultimate.IBScanDevice __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData image = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData> (native_image, JniHandleOwnership.DoNotTransfer);
			global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType imageType = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType> (native_imageType, JniHandleOwnership.DoNotTransfer);
			return __this.AddFingerImage (image, fIndex, imageType, flagForce);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/method[@name='addFingerImage' and count(parameter)=4 and parameter[1][@type='com.quarobex.ibscanultimate.IBScanDevice.ImageData'] and parameter[2][@type='long'] and parameter[3][@type='com.quarobex.ibscanultimate.IBScanDevice.ImageType'] and parameter[4][@type='boolean']]"
		[Register ("addFingerImage", "(Lcom/quarobex/ibscanultimate/IBScanDevice$ImageData;JLcom/quarobex/ibscanultimate/IBScanDevice$ImageType;Z)I", "GetAddFingerImage_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_JLcom_quarobex_ibscanultimate_IBScanDevice_ImageType_ZHandler")]
		public virtual unsafe int AddFingerImage (global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData image, long fIndex, global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType imageType, bool flagForce)
		{
			// Cached lookup for addFingerImage, with its four-parameter descriptor.
			if (id_addFingerImage_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_JLcom_quarobex_ibscanultimate_IBScanDevice_ImageType_Z == IntPtr.Zero)
				id_addFingerImage_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_JLcom_quarobex_ibscanultimate_IBScanDevice_ImageType_Z = JNIEnv.GetMethodID (class_ref, "addFingerImage", "(Lcom/quarobex/ibscanultimate/IBScanDevice$ImageData;JLcom/quarobex/ibscanultimate/IBScanDevice$ImageType;Z)I");
			// Four slots in descriptor order: JValue(long) fills the 64-bit J slot and
			// JValue(bool) the Z slot. Because no local references are created, no try/finally is
			// needed.
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (image);
			__args [1] = new JValue (fIndex);
			__args [2] = new JValue (imageType);
			__args [3] = new JValue (flagForce);
			int __rm;
			// A virtual call for the exact bound type, otherwise a nonvirtual call on
			// ThresholdClass. The result is the Java method's int.
			if (GetType () == ThresholdType)
				__rm = JNIEnv.CallIntMethod (Handle, id_addFingerImage_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_JLcom_quarobex_ibscanultimate_IBScanDevice_ImageType_Z, __args);
			else
				__rm = JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addFingerImage", "(Lcom/quarobex/ibscanultimate/IBScanDevice$ImageData;JLcom/quarobex/ibscanultimate/IBScanDevice$ImageType;Z)I"), __args);
			return __rm;
		}

		/// <summary>
		/// Uses Action rather than Func because the Java method returns void, shown by the V at the
		/// end of its descriptor.
		/// </summary>
		static Delegate GetBeginCaptureImage_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageResolution_IHandler ()
		{
			if (cb_beginCaptureImage_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageResolution_I == null)
				cb_beginCaptureImage_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageResolution_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, int>) n_BeginCaptureImage_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageResolution_I);
			return cb_beginCaptureImage_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageResolution_I;
		}

		/// <summary>
		/// Unwraps the image type and resolution objects without ownership and forwards all three
		/// arguments to the managed BeginCaptureImage. No value goes back to Java.
		/// </summary>
		static void n_BeginCaptureImage_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageResolution_I (IntPtr jnienv, IntPtr native__this, IntPtr native_imageType, IntPtr native_imageResolution, int captureOptions)
		{
			global::Com.Quarobex.Ibscanultimate.IBScanDevice __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType imageType = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType> (native_imageType, JniHandleOwnership.DoNotTransfer);
			global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageResolution imageResolution = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageResolution> (native_imageResolution, JniHandleOwnership.DoNotTransfer);
			__this.BeginCaptureImage (imageType, imageResolution, captureOptions);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']/method[@name='beginCaptureImage' and count(parameter)=3 and parameter[1][@type='com.quarobex.ibscanultimate.IBScanDevice.ImageType'] and parameter[2][@type='com.quarobex.ibscanultimate.IBScanDevice.ImageResolution'] and parameter[3][@type='int']]"
		[Register ("beginCaptureImage", "(Lcom/quarobex/ibscanultimate/IBScanDevice$ImageType;Lcom/quarobex/ibscanultimate/IBScanDevice$ImageResolution;I)V", "GetBeginCaptureImage_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageResolution_IHandler")]
		public virtual unsafe void BeginCaptureImage (global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType imageType, global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageResolution imageResolution, int captureOptions)
		{
			// Cached lookup for beginCaptureImage on class_ref.
			if (id_beginCaptureImage_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageResolution_I == IntPtr.Zero)
				id_beginCaptureImage_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageResolution_I = JNIEnv.GetMethodID (class_ref, "beginCaptureImage", "(Lcom/quarobex/ibscanultimate/IBScanDevice$ImageType;Lcom/quarobex/ibscanultimate/IBScanDevice$ImageResolution;I)V");
			// Three slots: the ImageType and ImageResolution objects, then captureOptions as an
			// int.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (imageType);
			__args [1] = new JValue (imageResolution);
			__args [2] = new JValue (captureOptions);
			// Same dispatch choice as the other members, using the void call variants because
			// there is no result to read.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_beginCaptureImage_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageType_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageResolution_I, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "beginCaptureImage", "(Lcom/quarobex/ibscanultimate/IBScanDevice$ImageType;Lcom/quarobex/ibscanultimate/IBScanDevice$ImageResolution;I)V"), __args);
		}

		/// <summary>
		/// The Func shape of env, this and an image handle returning an int matches one ImageData
		/// argument and an int result.
		/// </summary>
		static Delegate GetCalculateNfiqScore_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_Handler ()
		{
			if (cb_calculateNfiqScore_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_ == null)
				cb_calculateNfiqScore_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_CalculateNfiqScore_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_);
			return cb_calculateNfiqScore_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_;
		}

		/// <summary>
		/// Java enters here for an overridden calculateNfiqScore. The ImageData is wrapped without
		/// ownership, and the managed CalculateNfiqScore result goes straight back to Java as an
		/// int.
		/// </summary>
		static int n_CalculateNfiqScore_Lcom_quarobex_ibscanultimate_IBScanDevice_ImageData_ (IntPtr jnienv, IntPtr native__this, IntPtr native_image)
		{
			global::Com.Quarobex.Ibscanultimate.IBScanDevice __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData image = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData> (native_image, JniHandleOwnership.DoNotTransfer);
			return __this.CalculateNfiqScore (image);
		}
	}
}
