/*
 * Wraps a Java object that implements the IXM interface so managed code can call it, and also
 * provides the native entry points through which Java can call a managed IXM implementation. For
 * managed-to-Java calls, the constructor checks the handle against java_class_ref and keeps a
 * global reference to the object's runtime class in class_ref. Each member then resolves its JNI
 * method ID on class_ref the first time it runs and caches it in an instance field. It converts
 * any strings and byte arrays into Java local references, makes the call, and releases those
 * references afterwards. For Java-to-managed calls, each static n_ method turns JNI arguments back
 * into managed values, invokes the same member on the managed object, and writes byte arrays back
 * to Java. Each Get...Handler method builds and caches the delegate for one n_ method, and Dispose
 * releases class_ref, leaving it zero.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Aware.XM {
	/// <summary>
	/// The attribute binds this type to the JNI name com/aware/xm/IXM. DoNotGenerateAcw=true stops
	/// the build from emitting a Java callable wrapper for it, which fits a type that is only ever
	/// constructed around an existing Java handle.
	/// </summary>
	[global::Android.Runtime.Register ("com/aware/xm/IXM", DoNotGenerateAcw=true)]
	internal class IXMInvoker : global::Java.Lang.Object, global::Com.Aware.XM.IXM {
		/// <summary>
		/// Global reference to the concrete Java class of the wrapped object, not to the interface.
		/// Every GetMethodID call in this type resolves against it, so the constructor has to set
		/// it before any member is used. Dispose deletes it and stores zero.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Tells the Java.Lang.Object base which Java class this wrapper corresponds to. It returns
		/// the per-instance class_ref rather than the interface reference held in java_class_ref.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Pairs with ThresholdClass by naming the managed type that matches that Java class.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (IXMInvoker); }
		}

		/// <summary>
		/// Hides the inherited GetObject so the result comes back typed as IXM. The transfer flag
		/// says whether the returned wrapper takes over the handle's JNI reference
		/// (TransferLocalRef) or leaves it with the caller (DoNotTransfer).
		/// </summary>
		public static new global::Com.Aware.XM.IXM GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.IXM> (handle, transfer);
		}

		/// <summary>
		/// Runs as the argument to the base constructor, so a handle whose object is not an
		/// instance of the Java interface is rejected before any wrapper state is built. A handle
		/// that passes the check is returned unchanged and becomes the wrapper's Handle.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			// java_class_ref is filled in by its static field initializer before this static
			// method can read it. The exception text puts the actual Java class name of the
			// instance next to the expected interface name.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.aware.xm.IXM"));
			return handle;
		}

		/// <summary>
		/// Releases the class reference first and then lets the base class dispose the object
		/// handle.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			// The zero check means a repeated Dispose does not delete the same global reference a
			// second time.
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			// Storing zero records that the global reference is gone, which is what makes the
			// check above hold on later calls.
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate runs through the base-constructor argument before this body executes, so Handle
		/// is already checked when the class lookup below uses it.
		/// </summary>
		public IXMInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference to the runtime class of Handle, which can
			// be any Java class implementing the interface. Method IDs looked up later therefore
			// come from that class.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			// A local reference is valid only within the current native frame. Promoting it to a
			// global reference keeps the class usable for the wrapper's whole lifetime.
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			// The local reference is freed at once because class_ref now holds its own independent
			// global reference to the same class.
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Static cache for the callback delegate of getAcknowledgments. One delegate serves every
		/// instance, since the n_ method receives the target object as a parameter.
		/// </summary>
		static Delegate cb_getAcknowledgments;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate on the first call through JNINativeWrapper.CreateDelegate and
		/// returns the cached one afterwards. The Func shape (environment, this) returning IntPtr
		/// matches a parameterless Java method that returns an object reference.
		/// </summary>
		static Delegate GetGetAcknowledgmentsHandler ()
		{
			if (cb_getAcknowledgments == null)
				cb_getAcknowledgments = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAcknowledgments);
			return cb_getAcknowledgments;
		}

		/// <summary>
		/// Native entry point that Java calls with its JNI environment and a reference to its own
		/// object. DoNotTransfer locates or creates the managed IXM without taking ownership,
		/// because that reference belongs to the calling Java frame.
		/// </summary>
		static IntPtr n_GetAcknowledgments (IntPtr jnienv, IntPtr native__this)
		{
			Com.Aware.XM.IXM __this = global::Java.Lang.Object.GetObject<Com.Aware.XM.IXM> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString turns the managed result into a Java String, and its local reference
			// becomes the value Java receives.
			return JNIEnv.NewString (__this.Acknowledgments);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache; IntPtr.Zero means it has not been looked up yet. It is an instance
		/// field because it is resolved against this instance's class_ref, which can differ between
		/// wrappers.
		/// </summary>
		IntPtr id_getAcknowledgments;
		public unsafe string Acknowledgments {
			get {
				// The descriptor ()Ljava/lang/String; selects the form with no parameters that
				// returns a String.
				if (id_getAcknowledgments == IntPtr.Zero)
					id_getAcknowledgments = JNIEnv.GetMethodID (class_ref, "getAcknowledgments", "()Ljava/lang/String;");
				// TransferLocalRef hands the reference returned by CallObjectMethod to GetString,
				// which converts the Java String to a managed one and releases that local
				// reference.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getAcknowledgments), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback cache for getErrorCount. Its delegate returns int because a Java int maps
		/// directly onto a C# int.
		/// </summary>
		static Delegate cb_getErrorCount;
#pragma warning disable 0169
		static Delegate GetGetErrorCountHandler ()
		{
			if (cb_getErrorCount == null)
				cb_getErrorCount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetErrorCount);
			return cb_getErrorCount;
		}

		/// <summary>
		/// No references are created in this path: the managed property value goes back to Java as
		/// a plain int.
		/// </summary>
		static int n_GetErrorCount (IntPtr jnienv, IntPtr native__this)
		{
			Com.Aware.XM.IXM __this = global::Java.Lang.Object.GetObject<Com.Aware.XM.IXM> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ErrorCount;
		}
#pragma warning restore 0169

		IntPtr id_getErrorCount;
		public unsafe int ErrorCount {
			get {
				if (id_getErrorCount == IntPtr.Zero)
					id_getErrorCount = JNIEnv.GetMethodID (class_ref, "getErrorCount", "()I");
				return JNIEnv.CallIntMethod  (Handle, id_getErrorCount);
			}
		}

		/// <summary>
		/// Callback cache for getVersion, following the same int-returning shape as getErrorCount.
		/// </summary>
		static Delegate cb_getVersion;
#pragma warning disable 0169
		static Delegate GetGetVersionHandler ()
		{
			if (cb_getVersion == null)
				cb_getVersion = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetVersion);
			return cb_getVersion;
		}

		static int n_GetVersion (IntPtr jnienv, IntPtr native__this)
		{
			Com.Aware.XM.IXM __this = global::Java.Lang.Object.GetObject<Com.Aware.XM.IXM> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Version;
		}
#pragma warning restore 0169

		IntPtr id_getVersion;
		/// <summary>
		/// Each call goes back to the Java object; the result is not stored on the managed side.
		/// </summary>
		public unsafe int Version {
			get {
				if (id_getVersion == IntPtr.Zero)
					id_getVersion = JNIEnv.GetMethodID (class_ref, "getVersion", "()I");
				return JNIEnv.CallIntMethod  (Handle, id_getVersion);
			}
		}

		/// <summary>
		/// Callback cache for getVersionString, which uses the String-returning shape shown for
		/// getAcknowledgments.
		/// </summary>
		static Delegate cb_getVersionString;
#pragma warning disable 0169
		static Delegate GetGetVersionStringHandler ()
		{
			if (cb_getVersionString == null)
				cb_getVersionString = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetVersionString);
			return cb_getVersionString;
		}

		static IntPtr n_GetVersionString (IntPtr jnienv, IntPtr native__this)
		{
			Com.Aware.XM.IXM __this = global::Java.Lang.Object.GetObject<Com.Aware.XM.IXM> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.VersionString);
		}
#pragma warning restore 0169

		IntPtr id_getVersionString;
		/// <summary>
		/// As with Acknowledgments, the returned Java String reference is consumed by GetString
		/// through TransferLocalRef.
		/// </summary>
		public unsafe string VersionString {
			get {
				if (id_getVersionString == IntPtr.Zero)
					id_getVersionString = JNIEnv.GetMethodID (class_ref, "getVersionString", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getVersionString), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback cache for addFingerViews. The long field name encodes the Java parameter list:
		/// two byte arrays and one Templ.
		/// </summary>
		static Delegate cb_addFingerViews_arrayBarrayBLcom_aware_xm_Templ_;
#pragma warning disable 0169
		/// <summary>
		/// The Func takes five IntPtr inputs (environment, this, two byte arrays, one Templ
		/// reference) and returns an IntPtr for the resulting Java byte array.
		/// </summary>
		static Delegate GetAddFingerViews_arrayBarrayBLcom_aware_xm_Templ_Handler ()
		{
			if (cb_addFingerViews_arrayBarrayBLcom_aware_xm_Templ_ == null)
				cb_addFingerViews_arrayBarrayBLcom_aware_xm_Templ_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_AddFingerViews_arrayBarrayBLcom_aware_xm_Templ_);
			return cb_addFingerViews_arrayBarrayBLcom_aware_xm_Templ_;
		}

		/// <summary>
		/// Java arrays are copied into new managed arrays and handed to the managed method. After
		/// the call, the contents are written back into the Java arrays so the Java caller sees any
		/// changes the managed code made, just as if Java had passed the arrays directly.
		/// </summary>
		static IntPtr n_AddFingerViews_arrayBarrayBLcom_aware_xm_Templ_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			Com.Aware.XM.IXM __this = global::Java.Lang.Object.GetObject<Com.Aware.XM.IXM> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetArray with DoNotTransfer copies the Java array contents into a fresh byte[] and
			// leaves the reference owned by Java.
			byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			byte[] p1 = (byte[]) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// The Templ argument is wrapped as a managed object without copying; it stays the same
			// Java object.
			Com.Aware.XM.Templ p2 = global::Java.Lang.Object.GetObject<Com.Aware.XM.Templ> (native_p2, JniHandleOwnership.DoNotTransfer);
			// The managed result is turned into a new Java byte array before the argument
			// copy-back. That local reference is what Java receives.
			IntPtr __ret = JNIEnv.NewArray (__this.AddFingerViews (p0, p1, p2));
			// The null checks skip the copy-back for any array argument that Java passed as null,
			// because no managed copy exists for it.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			if (p1 != null)
				JNIEnv.CopyArray (p1, native_p1);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_addFingerViews_arrayBarrayBLcom_aware_xm_Templ_;
		/// <summary>
		/// Mirrors the callback in the other direction. Each managed array becomes a Java copy, the
		/// Java method runs, and the copies are read back into p0 and p1 so that edits made in Java
		/// show up in the caller's arrays.
		/// </summary>
		public unsafe byte[] AddFingerViews (byte[] p0, byte[] p1, global::Com.Aware.XM.Templ p2)
		{
			// The descriptor ([B[BLcom/aware/xm/Templ;)[B reads as byte[], byte[] and Templ in,
			// with byte[] out.
			if (id_addFingerViews_arrayBarrayBLcom_aware_xm_Templ_ == IntPtr.Zero)
				id_addFingerViews_arrayBarrayBLcom_aware_xm_Templ_ = JNIEnv.GetMethodID (class_ref, "addFingerViews", "([B[BLcom/aware/xm/Templ;)[B");
			// NewArray makes a Java copy of the managed array. These temporary local references
			// are released after the copy-back below.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			IntPtr native_p1 = JNIEnv.NewArray (p1);
			// stackalloc places the JValue arguments on the stack, which is why the method is
			// marked unsafe. The buffer lasts until the method returns, so it outlives the JNI
			// call that reads it.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			// The Templ argument is passed as its existing JNI handle, so no reference is created
			// or freed for it here.
			__args [2] = new JValue (p2);
			// The returned Java array is copied into a managed byte[], and TransferLocalRef lets
			// GetArray release the returned local reference.
			byte[] __ret = (byte[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (Handle, id_addFingerViews_arrayBarrayBLcom_aware_xm_Templ_, __args), JniHandleOwnership.TransferLocalRef, typeof (byte));
			// The copy-back and release run only when the managed array is non-null. For example,
			// if the Java method rewrites a 16-byte p0, the caller's same 16-byte array comes back
			// holding the new bytes.
			if (p0 != null) {
				JNIEnv.CopyArray (native_p0, p0);
				JNIEnv.DeleteLocalRef (native_p0);
			}
			if (p1 != null) {
				JNIEnv.CopyArray (native_p1, p1);
				JNIEnv.DeleteLocalRef (native_p1);
			}
			return __ret;
		}

		/// <summary>
		/// Callback cache for analyze, a parameterless Java method returning int.
		/// </summary>
		static Delegate cb_analyze;
#pragma warning disable 0169
		static Delegate GetAnalyzeHandler ()
		{
			if (cb_analyze == null)
				cb_analyze = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_Analyze);
			return cb_analyze;
		}

		/// <summary>
		/// With no arguments to convert, the callback only locates the managed object and forwards
		/// its int result.
		/// </summary>
		static int n_Analyze (IntPtr jnienv, IntPtr native__this)
		{
			Com.Aware.XM.IXM __this = global::Java.Lang.Object.GetObject<Com.Aware.XM.IXM> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Analyze ();
		}
#pragma warning restore 0169

		IntPtr id_analyze;
		public unsafe int Analyze ()
		{
			if (id_analyze == IntPtr.Zero)
				id_analyze = JNIEnv.GetMethodID (class_ref, "analyze", "()I");
			return JNIEnv.CallIntMethod  (Handle, id_analyze);
		}

		/// <summary>
		/// Callback cache for createSingleViewTemplate, whose parameters are a byte array, a Templ
		/// and an int.
		/// </summary>
		static Delegate cb_createSingleViewTemplate_arrayBLcom_aware_xm_Templ_I;
#pragma warning disable 0169
		/// <summary>
		/// The int parameter appears in the Func as a plain int between the IntPtr references, in
		/// the same order as the Java parameters.
		/// </summary>
		static Delegate GetCreateSingleViewTemplate_arrayBLcom_aware_xm_Templ_IHandler ()
		{
			if (cb_createSingleViewTemplate_arrayBLcom_aware_xm_Templ_I == null)
				cb_createSingleViewTemplate_arrayBLcom_aware_xm_Templ_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, int, IntPtr>) n_CreateSingleViewTemplate_arrayBLcom_aware_xm_Templ_I);
			return cb_createSingleViewTemplate_arrayBLcom_aware_xm_Templ_I;
		}

		/// <summary>
		/// Only p0 needs the write-back to Java after the call. p1 is a wrapped Java object and p2
		/// is a value, so neither has a managed copy to return.
		/// </summary>
		static IntPtr n_CreateSingleViewTemplate_arrayBLcom_aware_xm_Templ_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2)
		{
			Com.Aware.XM.IXM __this = global::Java.Lang.Object.GetObject<Com.Aware.XM.IXM> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			Com.Aware.XM.Templ p1 = global::Java.Lang.Object.GetObject<Com.Aware.XM.Templ> (native_p1, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewArray (__this.CreateSingleViewTemplate (p0, p1, p2));
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_createSingleViewTemplate_arrayBLcom_aware_xm_Templ_I;
		/// <summary>
		/// The descriptor ([BLcom/aware/xm/Templ;I)[B means byte[], Templ and int in, with byte[]
		/// out.
		/// </summary>
		public unsafe byte[] CreateSingleViewTemplate (byte[] p0, global::Com.Aware.XM.Templ p1, int p2)
		{
			if (id_createSingleViewTemplate_arrayBLcom_aware_xm_Templ_I == IntPtr.Zero)
				id_createSingleViewTemplate_arrayBLcom_aware_xm_Templ_I = JNIEnv.GetMethodID (class_ref, "createSingleViewTemplate", "([BLcom/aware/xm/Templ;I)[B");
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1);
			// The int goes straight into its JValue slot, with no reference to manage.
			__args [2] = new JValue (p2);
			byte[] __ret = (byte[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (Handle, id_createSingleViewTemplate_arrayBLcom_aware_xm_Templ_I, __args), JniHandleOwnership.TransferLocalRef, typeof (byte));
			// The array round trip matches AddFingerViews, but here only one argument array needs
			// it.
			if (p0 != null) {
				JNIEnv.CopyArray (native_p0, p0);
				JNIEnv.DeleteLocalRef (native_p0);
			}
			return __ret;
		}

		/// <summary>
		/// Callback cache for destroy, which has no parameters and no result.
		/// </summary>
		static Delegate cb_destroy;
#pragma warning disable 0169
		/// <summary>
		/// An Action is used instead of a Func because the Java method returns void, so the native
		/// entry point has nothing to return.
		/// </summary>
		static Delegate GetDestroyHandler ()
		{
			if (cb_destroy == null)
				cb_destroy = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Destroy);
			return cb_destroy;
		}

		static void n_Destroy (IntPtr jnienv, IntPtr native__this)
		{
			Com.Aware.XM.IXM __this = global::Java.Lang.Object.GetObject<Com.Aware.XM.IXM> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Destroy ();
		}
#pragma warning restore 0169

		IntPtr id_destroy;
		/// <summary>
		/// The descriptor ()V with CallVoidMethod means there is no result to convert and no
		/// reference to release. Only the Java method is invoked; this wrapper's own references are
		/// left alone.
		/// </summary>
		public unsafe void Destroy ()
		{
			if (id_destroy == IntPtr.Zero)
				id_destroy = JNIEnv.GetMethodID (class_ref, "destroy", "()V");
			JNIEnv.CallVoidMethod  (Handle, id_destroy);
		}

		/// <summary>
		/// Callback cache for formatMatch, whose parameters are a byte array and a Templ.
		/// </summary>
		static Delegate cb_formatMatch_arrayBLcom_aware_xm_Templ_;
#pragma warning disable 0169
		static Delegate GetFormatMatch_arrayBLcom_aware_xm_Templ_Handler ()
		{
			if (cb_formatMatch_arrayBLcom_aware_xm_Templ_ == null)
				cb_formatMatch_arrayBLcom_aware_xm_Templ_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, int>) n_FormatMatch_arrayBLcom_aware_xm_Templ_);
			return cb_formatMatch_arrayBLcom_aware_xm_Templ_;
		}

		/// <summary>
		/// The array argument is written back to Java after the managed call; the Templ needs no
		/// write-back.
		/// </summary>
		static int n_FormatMatch_arrayBLcom_aware_xm_Templ_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			Com.Aware.XM.IXM __this = global::Java.Lang.Object.GetObject<Com.Aware.XM.IXM> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			Com.Aware.XM.Templ p1 = global::Java.Lang.Object.GetObject<Com.Aware.XM.Templ> (native_p1, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.FormatMatch (p0, p1);
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_formatMatch_arrayBLcom_aware_xm_Templ_;
		public unsafe int FormatMatch (byte[] p0, global::Com.Aware.XM.Templ p1)
		{
			if (id_formatMatch_arrayBLcom_aware_xm_Templ_ == IntPtr.Zero)
				id_formatMatch_arrayBLcom_aware_xm_Templ_ = JNIEnv.GetMethodID (class_ref, "formatMatch", "([BLcom/aware/xm/Templ;)I");
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1);
			int __ret = JNIEnv.CallIntMethod  (Handle, id_formatMatch_arrayBLcom_aware_xm_Templ_, __args);
			if (p0 != null) {
				JNIEnv.CopyArray (native_p0, p0);
				JNIEnv.DeleteLocalRef (native_p0);
			}
			return __ret;
		}

		/// <summary>
		/// Callback cache for formatMatchFile, whose parameters are a String and a Templ.
		/// </summary>
		static Delegate cb_formatMatchFile_Ljava_lang_String_Lcom_aware_xm_Templ_;
#pragma warning disable 0169
		static Delegate GetFormatMatchFile_Ljava_lang_String_Lcom_aware_xm_Templ_Handler ()
		{
			if (cb_formatMatchFile_Ljava_lang_String_Lcom_aware_xm_Templ_ == null)
				cb_formatMatchFile_Ljava_lang_String_Lcom_aware_xm_Templ_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, int>) n_FormatMatchFile_Ljava_lang_String_Lcom_aware_xm_Templ_);
			return cb_formatMatchFile_Ljava_lang_String_Lcom_aware_xm_Templ_;
		}

		/// <summary>
		/// Strings are immutable on both sides, so unlike arrays nothing is written back to Java
		/// after the managed call.
		/// </summary>
		static int n_FormatMatchFile_Ljava_lang_String_Lcom_aware_xm_Templ_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			Com.Aware.XM.IXM __this = global::Java.Lang.Object.GetObject<Com.Aware.XM.IXM> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			Com.Aware.XM.Templ p1 = global::Java.Lang.Object.GetObject<Com.Aware.XM.Templ> (native_p1, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.FormatMatchFile (p0, p1);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_formatMatchFile_Ljava_lang_String_Lcom_aware_xm_Templ_;
		/// <summary>
		/// The String argument travels as a temporary local reference from NewString. It is deleted
		/// right after the call whatever the int result is.
		/// </summary>
		public unsafe int FormatMatchFile (string p0, global::Com.Aware.XM.Templ p1)
		{
			if (id_formatMatchFile_Ljava_lang_String_Lcom_aware_xm_Templ_ == IntPtr.Zero)
				id_formatMatchFile_Ljava_lang_String_Lcom_aware_xm_Templ_ = JNIEnv.GetMethodID (class_ref, "formatMatchFile", "(Ljava/lang/String;Lcom/aware/xm/Templ;)I");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1);
			int __ret = JNIEnv.CallIntMethod  (Handle, id_formatMatchFile_Ljava_lang_String_Lcom_aware_xm_Templ_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Callback cache for formatMatchTemplateFiles, whose parameters alternate String, Templ,
		/// String, Templ.
		/// </summary>
		static Delegate cb_formatMatchTemplateFiles_Ljava_lang_String_Lcom_aware_xm_Templ_Ljava_lang_String_Lcom_aware_xm_Templ_;
#pragma warning disable 0169
		static Delegate GetFormatMatchTemplateFiles_Ljava_lang_String_Lcom_aware_xm_Templ_Ljava_lang_String_Lcom_aware_xm_Templ_Handler ()
		{
			if (cb_formatMatchTemplateFiles_Ljava_lang_String_Lcom_aware_xm_Templ_Ljava_lang_String_Lcom_aware_xm_Templ_ == null)
				cb_formatMatchTemplateFiles_Ljava_lang_String_Lcom_aware_xm_Templ_Ljava_lang_String_Lcom_aware_xm_Templ_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, int>) n_FormatMatchTemplateFiles_Ljava_lang_String_Lcom_aware_xm_Templ_Ljava_lang_String_Lcom_aware_xm_Templ_);
			return cb_formatMatchTemplateFiles_Ljava_lang_String_Lcom_aware_xm_Templ_Ljava_lang_String_Lcom_aware_xm_Templ_;
		}

		/// <summary>
		/// Both strings are converted to managed copies and both Templ arguments are wrapped, and
		/// none of them is written back.
		/// </summary>
		static int n_FormatMatchTemplateFiles_Ljava_lang_String_Lcom_aware_xm_Templ_Ljava_lang_String_Lcom_aware_xm_Templ_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3)
		{
			Com.Aware.XM.IXM __this = global::Java.Lang.Object.GetObject<Com.Aware.XM.IXM> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			Com.Aware.XM.Templ p1 = global::Java.Lang.Object.GetObject<Com.Aware.XM.Templ> (native_p1, JniHandleOwnership.DoNotTransfer);
			string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			Com.Aware.XM.Templ p3 = global::Java.Lang.Object.GetObject<Com.Aware.XM.Templ> (native_p3, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.FormatMatchTemplateFiles (p0, p1, p2, p3);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_formatMatchTemplateFiles_Ljava_lang_String_Lcom_aware_xm_Templ_Ljava_lang_String_Lcom_aware_xm_Templ_;
		/// <summary>
		/// The descriptor lists String, Templ, String, Templ and returns int. Only the two strings
		/// need temporary Java references.
		/// </summary>
		public unsafe int FormatMatchTemplateFiles (string p0, global::Com.Aware.XM.Templ p1, string p2, global::Com.Aware.XM.Templ p3)
		{
			if (id_formatMatchTemplateFiles_Ljava_lang_String_Lcom_aware_xm_Templ_Ljava_lang_String_Lcom_aware_xm_Templ_ == IntPtr.Zero)
				id_formatMatchTemplateFiles_Ljava_lang_String_Lcom_aware_xm_Templ_Ljava_lang_String_Lcom_aware_xm_Templ_ = JNIEnv.GetMethodID (class_ref, "formatMatchTemplateFiles", "(Ljava/lang/String;Lcom/aware/xm/Templ;Ljava/lang/String;Lcom/aware/xm/Templ;)I");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (native_p2);
			__args [3] = new JValue (p3);
			int __ret = JNIEnv.CallIntMethod  (Handle, id_formatMatchTemplateFiles_Ljava_lang_String_Lcom_aware_xm_Templ_Ljava_lang_String_Lcom_aware_xm_Templ_, __args);
			// Both string references are freed after the call. The Templ arguments were never
			// copied, so nothing is freed for them.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p2);
			return __ret;
		}

		/// <summary>
		/// Callback cache for formatMatchTemplates, whose parameters alternate byte array and
		/// Templ.
		/// </summary>
		static Delegate cb_formatMatchTemplates_arrayBLcom_aware_xm_Templ_arrayBLcom_aware_xm_Templ_;
#pragma warning disable 0169
		static Delegate GetFormatMatchTemplates_arrayBLcom_aware_xm_Templ_arrayBLcom_aware_xm_Templ_Handler ()
		{
			if (cb_formatMatchTemplates_arrayBLcom_aware_xm_Templ_arrayBLcom_aware_xm_Templ_ == null)
				cb_formatMatchTemplates_arrayBLcom_aware_xm_Templ_arrayBLcom_aware_xm_Templ_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, int>) n_FormatMatchTemplates_arrayBLcom_aware_xm_Templ_arrayBLcom_aware_xm_Templ_);
			return cb_formatMatchTemplates_arrayBLcom_aware_xm_Templ_arrayBLcom_aware_xm_Templ_;
		}

		/// <summary>
		/// Arrays p0 and p2 are written back to Java after the managed call; the Templ values p1
		/// and p3 are not.
		/// </summary>
		static int n_FormatMatchTemplates_arrayBLcom_aware_xm_Templ_arrayBLcom_aware_xm_Templ_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3)
		{
			Com.Aware.XM.IXM __this = global::Java.Lang.Object.GetObject<Com.Aware.XM.IXM> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			Com.Aware.XM.Templ p1 = global::Java.Lang.Object.GetObject<Com.Aware.XM.Templ> (native_p1, JniHandleOwnership.DoNotTransfer);
			byte[] p2 = (byte[]) JNIEnv.GetArray (native_p2, JniHandleOwnership.DoNotTransfer, typeof (byte));
			Com.Aware.XM.Templ p3 = global::Java.Lang.Object.GetObject<Com.Aware.XM.Templ> (native_p3, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.FormatMatchTemplates (p0, p1, p2, p3);
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			if (p2 != null)
				JNIEnv.CopyArray (p2, native_p2);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_formatMatchTemplates_arrayBLcom_aware_xm_Templ_arrayBLcom_aware_xm_Templ_;
		public unsafe int FormatMatchTemplates (byte[] p0, global::Com.Aware.XM.Templ p1, byte[] p2, global::Com.Aware.XM.Templ p3)
		{
			if (id_formatMatchTemplates_arrayBLcom_aware_xm_Templ_arrayBLcom_aware_xm_Templ_ == IntPtr.Zero)
				id_formatMatchTemplates_arrayBLcom_aware_xm_Templ_arrayBLcom_aware_xm_Templ_ = JNIEnv.GetMethodID (class_ref, "formatMatchTemplates", "([BLcom/aware/xm/Templ;[BLcom/aware/xm/Templ;)I");
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			IntPtr native_p2 = JNIEnv.NewArray (p2);
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (native_p2);
			__args [3] = new JValue (p3);
			int __ret = JNIEnv.CallIntMethod  (Handle, id_formatMatchTemplates_arrayBLcom_aware_xm_Templ_arrayBLcom_aware_xm_Templ_, __args);
			// Each array is checked separately, so a null p0 with a non-null p2 still gets p2
			// copied back and released.
			if (p0 != null) {
				JNIEnv.CopyArray (native_p0, p0);
				JNIEnv.DeleteLocalRef (native_p0);
			}
			if (p2 != null) {
				JNIEnv.CopyArray (native_p2, p2);
				JNIEnv.DeleteLocalRef (native_p2);
			}
			return __ret;
		}

		/// <summary>
		/// Callback cache for getCoreDeltaValue, whose parameters are a Cdprop object and an int.
		/// </summary>
		static Delegate cb_getCoreDeltaValue_Lcom_aware_xm_Cdprop_I;
#pragma warning disable 0169
		static Delegate GetGetCoreDeltaValue_Lcom_aware_xm_Cdprop_IHandler ()
		{
			if (cb_getCoreDeltaValue_Lcom_aware_xm_Cdprop_I == null)
				cb_getCoreDeltaValue_Lcom_aware_xm_Cdprop_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, int>) n_GetCoreDeltaValue_Lcom_aware_xm_Cdprop_I);
			return cb_getCoreDeltaValue_Lcom_aware_xm_Cdprop_I;
		}

		/// <summary>
		/// The Cdprop argument is wrapped without ownership, and the int comes through as is;
		/// neither needs write-back.
		/// </summary>
		static int n_GetCoreDeltaValue_Lcom_aware_xm_Cdprop_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			Com.Aware.XM.IXM __this = global::Java.Lang.Object.GetObject<Com.Aware.XM.IXM> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Com.Aware.XM.Cdprop p0 = global::Java.Lang.Object.GetObject<Com.Aware.XM.Cdprop> (native_p0, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.GetCoreDeltaValue (p0, p1);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getCoreDeltaValue_Lcom_aware_xm_Cdprop_I;
		public unsafe int GetCoreDeltaValue (global::Com.Aware.XM.Cdprop p0, int p1)
		{
			if (id_getCoreDeltaValue_Lcom_aware_xm_Cdprop_I == IntPtr.Zero)
				id_getCoreDeltaValue_Lcom_aware_xm_Cdprop_I = JNIEnv.GetMethodID (class_ref, "getCoreDeltaValue", "(Lcom/aware/xm/Cdprop;I)I");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			int __ret = JNIEnv.CallIntMethod  (Handle, id_getCoreDeltaValue_Lcom_aware_xm_Cdprop_I, __args);
			return __ret;
		}

		/// <summary>
		/// Callback cache for getErrorCode, whose only parameter is an int.
		/// </summary>
		static Delegate cb_getErrorCode_I;
#pragma warning disable 0169
		static Delegate GetGetErrorCode_IHandler ()
		{
			if (cb_getErrorCode_I == null)
				cb_getErrorCode_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int>) n_GetErrorCode_I);
			return cb_getErrorCode_I;
		}

		static int n_GetErrorCode_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			Com.Aware.XM.IXM __this = global::Java.Lang.Object.GetObject<Com.Aware.XM.IXM> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.GetErrorCode (p0);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getErrorCode_I;
		public unsafe int GetErrorCode (int p0)
		{
			if (id_getErrorCode_I == IntPtr.Zero)
				id_getErrorCode_I = JNIEnv.GetMethodID (class_ref, "getErrorCode", "(I)I");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			int __ret = JNIEnv.CallIntMethod  (Handle, id_getErrorCode_I, __args);
			return __ret;
		}

		/// <summary>
		/// Callback cache for getErrorDescription, which takes an int and returns a String.
		/// </summary>
		static Delegate cb_getErrorDescription_I;
#pragma warning disable 0169
		static Delegate GetGetErrorDescription_IHandler ()
		{
			if (cb_getErrorDescription_I == null)
				cb_getErrorDescription_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetErrorDescription_I);
			return cb_getErrorDescription_I;
		}

		/// <summary>
		/// The managed string result becomes a new Java String, whose local reference goes back to
		/// Java.
		/// </summary>
		static IntPtr n_GetErrorDescription_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			Com.Aware.XM.IXM __this = global::Java.Lang.Object.GetObject<Com.Aware.XM.IXM> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.GetErrorDescription (p0));
		}
#pragma warning restore 0169

		IntPtr id_getErrorDescription_I;
		/// <summary>
		/// The descriptor (I)Ljava/lang/String; sets the shape: an int argument, with the returned
		/// String reference consumed by GetString.
		/// </summary>
		public unsafe string GetErrorDescription (int p0)
		{
			if (id_getErrorDescription_I == IntPtr.Zero)
				id_getErrorDescription_I = JNIEnv.GetMethodID (class_ref, "getErrorDescription", "(I)Ljava/lang/String;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getErrorDescription_I, __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Callback cache for getErrorDetails, which has the same int-to-String shape as
		/// getErrorDescription.
		/// </summary>
		static Delegate cb_getErrorDetails_I;
#pragma warning disable 0169
		static Delegate GetGetErrorDetails_IHandler ()
		{
			if (cb_getErrorDetails_I == null)
				cb_getErrorDetails_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetErrorDetails_I);
			return cb_getErrorDetails_I;
		}

		static IntPtr n_GetErrorDetails_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			Com.Aware.XM.IXM __this = global::Java.Lang.Object.GetObject<Com.Aware.XM.IXM> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.GetErrorDetails (p0));
		}
#pragma warning restore 0169

		IntPtr id_getErrorDetails_I;
		/// <summary>
		/// Calls getErrorDetails on the Java object; marshalling matches GetErrorDescription.
		/// </summary>
		public unsafe string GetErrorDetails (int p0)
		{
			if (id_getErrorDetails_I == IntPtr.Zero)
				id_getErrorDetails_I = JNIEnv.GetMethodID (class_ref, "getErrorDetails", "(I)Ljava/lang/String;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getErrorDetails_I, __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Callback cache for getErrorName, which is also int-to-String.
		/// </summary>
		static Delegate cb_getErrorName_I;
#pragma warning disable 0169
		static Delegate GetGetErrorName_IHandler ()
		{
			if (cb_getErrorName_I == null)
				cb_getErrorName_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetErrorName_I);
			return cb_getErrorName_I;
		}

		static IntPtr n_GetErrorName_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			Com.Aware.XM.IXM __this = global::Java.Lang.Object.GetObject<Com.Aware.XM.IXM> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.GetErrorName (p0));
		}
#pragma warning restore 0169

		IntPtr id_getErrorName_I;
		/// <summary>
		/// Calls getErrorName on the Java object; the String comes back through GetString with
		/// TransferLocalRef.
		/// </summary>
		public unsafe string GetErrorName (int p0)
		{
			if (id_getErrorName_I == IntPtr.Zero)
				id_getErrorName_I = JNIEnv.GetMethodID (class_ref, "getErrorName", "(I)Ljava/lang/String;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getErrorName_I, __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Callback cache for getFormattedImage, whose parameter is an Ifmt object and whose result
		/// is a byte array.
		/// </summary>
		static Delegate cb_getFormattedImage_Lcom_aware_xm_Ifmt_;
#pragma warning disable 0169
		static Delegate GetGetFormattedImage_Lcom_aware_xm_Ifmt_Handler ()
		{
			if (cb_getFormattedImage_Lcom_aware_xm_Ifmt_ == null)
				cb_getFormattedImage_Lcom_aware_xm_Ifmt_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetFormattedImage_Lcom_aware_xm_Ifmt_);
			return cb_getFormattedImage_Lcom_aware_xm_Ifmt_;
		}

		/// <summary>
		/// The managed byte[] result is copied into a new Java array. Since no argument is an
		/// array, there is no write-back.
		/// </summary>
		static IntPtr n_GetFormattedImage_Lcom_aware_xm_Ifmt_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Com.Aware.XM.IXM __this = global::Java.Lang.Object.GetObject<Com.Aware.XM.IXM> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Com.Aware.XM.Ifmt p0 = global::Java.Lang.Object.GetObject<Com.Aware.XM.Ifmt> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewArray (__this.GetFormattedImage (p0));
		}
#pragma warning restore 0169

		IntPtr id_getFormattedImage_Lcom_aware_xm_Ifmt_;
		/// <summary>
		/// The descriptor (Lcom/aware/xm/Ifmt;)[B means one object in and byte[] out. The Ifmt
		/// argument is passed by handle without a temporary reference.
		/// </summary>
		public unsafe byte[] GetFormattedImage (global::Com.Aware.XM.Ifmt p0)
		{
			if (id_getFormattedImage_Lcom_aware_xm_Ifmt_ == IntPtr.Zero)
				id_getFormattedImage_Lcom_aware_xm_Ifmt_ = JNIEnv.GetMethodID (class_ref, "getFormattedImage", "(Lcom/aware/xm/Ifmt;)[B");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// TransferLocalRef lets GetArray release the returned Java array once its bytes are
			// copied into the managed result.
			byte[] __ret = (byte[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getFormattedImage_Lcom_aware_xm_Ifmt_, __args), JniHandleOwnership.TransferLocalRef, typeof (byte));
			return __ret;
		}

		/// <summary>
		/// Callback cache for getImageValue, whose parameter is an Iprop object.
		/// </summary>
		static Delegate cb_getImageValue_Lcom_aware_xm_Iprop_;
#pragma warning disable 0169
		static Delegate GetGetImageValue_Lcom_aware_xm_Iprop_Handler ()
		{
			if (cb_getImageValue_Lcom_aware_xm_Iprop_ == null)
				cb_getImageValue_Lcom_aware_xm_Iprop_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_GetImageValue_Lcom_aware_xm_Iprop_);
			return cb_getImageValue_Lcom_aware_xm_Iprop_;
		}

		static int n_GetImageValue_Lcom_aware_xm_Iprop_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Com.Aware.XM.IXM __this = global::Java.Lang.Object.GetObject<Com.Aware.XM.IXM> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Com.Aware.XM.Iprop p0 = global::Java.Lang.Object.GetObject<Com.Aware.XM.Iprop> (native_p0, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.GetImageValue (p0);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getImageValue_Lcom_aware_xm_Iprop_;
		public unsafe int GetImageValue (global::Com.Aware.XM.Iprop p0)
		{
			if (id_getImageValue_Lcom_aware_xm_Iprop_ == IntPtr.Zero)
				id_getImageValue_Lcom_aware_xm_Iprop_ = JNIEnv.GetMethodID (class_ref, "getImageValue", "(Lcom/aware/xm/Iprop;)I");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			int __ret = JNIEnv.CallIntMethod  (Handle, id_getImageValue_Lcom_aware_xm_Iprop_, __args);
			return __ret;
		}

		/// <summary>
		/// Callback cache for getMinutiaValue, whose parameters are an Mprop object and an int.
		/// </summary>
		static Delegate cb_getMinutiaValue_Lcom_aware_xm_Mprop_I;
#pragma warning disable 0169
		static Delegate GetGetMinutiaValue_Lcom_aware_xm_Mprop_IHandler ()
		{
			if (cb_getMinutiaValue_Lcom_aware_xm_Mprop_I == null)
				cb_getMinutiaValue_Lcom_aware_xm_Mprop_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, int>) n_GetMinutiaValue_Lcom_aware_xm_Mprop_I);
			return cb_getMinutiaValue_Lcom_aware_xm_Mprop_I;
		}

		static int n_GetMinutiaValue_Lcom_aware_xm_Mprop_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			Com.Aware.XM.IXM __this = global::Java.Lang.Object.GetObject<Com.Aware.XM.IXM> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Com.Aware.XM.Mprop p0 = global::Java.Lang.Object.GetObject<Com.Aware.XM.Mprop> (native_p0, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.GetMinutiaValue (p0, p1);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getMinutiaValue_Lcom_aware_xm_Mprop_I;
		public unsafe int GetMinutiaValue (global::Com.Aware.XM.Mprop p0, int p1)
		{
			if (id_getMinutiaValue_Lcom_aware_xm_Mprop_I == IntPtr.Zero)
				id_getMinutiaValue_Lcom_aware_xm_Mprop_I = JNIEnv.GetMethodID (class_ref, "getMinutiaValue", "(Lcom/aware/xm/Mprop;I)I");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			int __ret = JNIEnv.CallIntMethod  (Handle, id_getMinutiaValue_Lcom_aware_xm_Mprop_I, __args);
			return __ret;
		}

		/// <summary>
		/// Callback cache for getNumFingerViews, whose parameters are a byte array and a Templ.
		/// </summary>
		static Delegate cb_getNumFingerViews_arrayBLcom_aware_xm_Templ_;
#pragma warning disable 0169
		static Delegate GetGetNumFingerViews_arrayBLcom_aware_xm_Templ_Handler ()
		{
			if (cb_getNumFingerViews_arrayBLcom_aware_xm_Templ_ == null)
				cb_getNumFingerViews_arrayBLcom_aware_xm_Templ_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, int>) n_GetNumFingerViews_arrayBLcom_aware_xm_Templ_);
			return cb_getNumFingerViews_arrayBLcom_aware_xm_Templ_;
		}

		/// <summary>
		/// The byte array is written back to Java after the managed call, so any change made in
		/// managed code reaches the Java caller.
		/// </summary>
		static int n_GetNumFingerViews_arrayBLcom_aware_xm_Templ_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			Com.Aware.XM.IXM __this = global::Java.Lang.Object.GetObject<Com.Aware.XM.IXM> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			Com.Aware.XM.Templ p1 = global::Java.Lang.Object.GetObject<Com.Aware.XM.Templ> (native_p1, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.GetNumFingerViews (p0, p1);
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getNumFingerViews_arrayBLcom_aware_xm_Templ_;
		public unsafe int GetNumFingerViews (byte[] p0, global::Com.Aware.XM.Templ p1)
		{
			if (id_getNumFingerViews_arrayBLcom_aware_xm_Templ_ == IntPtr.Zero)
				id_getNumFingerViews_arrayBLcom_aware_xm_Templ_ = JNIEnv.GetMethodID (class_ref, "getNumFingerViews", "([BLcom/aware/xm/Templ;)I");
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1);
			int __ret = JNIEnv.CallIntMethod  (Handle, id_getNumFingerViews_arrayBLcom_aware_xm_Templ_, __args);
			if (p0 != null) {
				JNIEnv.CopyArray (native_p0, p0);
				JNIEnv.DeleteLocalRef (native_p0);
			}
			return __ret;
		}

		/// <summary>
		/// Callback cache for getTemplate, whose parameter is a Templ and whose result is a byte
		/// array.
		/// </summary>
		static Delegate cb_getTemplate_Lcom_aware_xm_Templ_;
#pragma warning disable 0169
		static Delegate GetGetTemplate_Lcom_aware_xm_Templ_Handler ()
		{
			if (cb_getTemplate_Lcom_aware_xm_Templ_ == null)
				cb_getTemplate_Lcom_aware_xm_Templ_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetTemplate_Lcom_aware_xm_Templ_);
			return cb_getTemplate_Lcom_aware_xm_Templ_;
		}

		static IntPtr n_GetTemplate_Lcom_aware_xm_Templ_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Com.Aware.XM.IXM __this = global::Java.Lang.Object.GetObject<Com.Aware.XM.IXM> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Com.Aware.XM.Templ p0 = global::Java.Lang.Object.GetObject<Com.Aware.XM.Templ> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewArray (__this.GetTemplate (p0));
		}
#pragma warning restore 0169

		IntPtr id_getTemplate_Lcom_aware_xm_Templ_;
		/// <summary>
		/// The descriptor (Lcom/aware/xm/Templ;)[B means one object in and byte[] out. The result
		/// is a managed copy, independent of the Java array once GetArray returns.
		/// </summary>
		public unsafe byte[] GetTemplate (global::Com.Aware.XM.Templ p0)
		{
			if (id_getTemplate_Lcom_aware_xm_Templ_ == IntPtr.Zero)
				id_getTemplate_Lcom_aware_xm_Templ_ = JNIEnv.GetMethodID (class_ref, "getTemplate", "(Lcom/aware/xm/Templ;)[B");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			byte[] __ret = (byte[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getTemplate_Lcom_aware_xm_Templ_, __args), JniHandleOwnership.TransferLocalRef, typeof (byte));
			return __ret;
		}

		/// <summary>
		/// Callback cache for match, whose only parameter is a byte array.
		/// </summary>
		static Delegate cb_match_arrayB;
#pragma warning disable 0169
		static Delegate GetMatch_arrayBHandler ()
		{
			if (cb_match_arrayB == null)
				cb_match_arrayB = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_Match_arrayB);
			return cb_match_arrayB;
		}

		/// <summary>
		/// The single array argument is copied in, passed to the managed method and written back
		/// before the int result returns.
		/// </summary>
		static int n_Match_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Com.Aware.XM.IXM __this = global::Java.Lang.Object.GetObject<Com.Aware.XM.IXM> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			int __ret = __this.Match (p0);
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_match_arrayB;
		public unsafe int Match (byte[] p0)
		{
			if (id_match_arrayB == IntPtr.Zero)
				id_match_arrayB = JNIEnv.GetMethodID (class_ref, "match", "([B)I");
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			int __ret = JNIEnv.CallIntMethod  (Handle, id_match_arrayB, __args);
			if (p0 != null) {
				JNIEnv.CopyArray (native_p0, p0);
				JNIEnv.DeleteLocalRef (native_p0);
			}
			return __ret;
		}

		/// <summary>
		/// Callback cache for matchFile, whose only parameter is a String.
		/// </summary>
		static Delegate cb_matchFile_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetMatchFile_Ljava_lang_String_Handler ()
		{
			if (cb_matchFile_Ljava_lang_String_ == null)
				cb_matchFile_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_MatchFile_Ljava_lang_String_);
			return cb_matchFile_Ljava_lang_String_;
		}

		static int n_MatchFile_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Com.Aware.XM.IXM __this = global::Java.Lang.Object.GetObject<Com.Aware.XM.IXM> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.MatchFile (p0);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_matchFile_Ljava_lang_String_;
		public unsafe int MatchFile (string p0)
		{
			if (id_matchFile_Ljava_lang_String_ == IntPtr.Zero)
				id_matchFile_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "matchFile", "(Ljava/lang/String;)I");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			int __ret = JNIEnv.CallIntMethod  (Handle, id_matchFile_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Callback cache for matchTemplateFiles, whose parameters are two Strings.
		/// </summary>
		static Delegate cb_matchTemplateFiles_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetMatchTemplateFiles_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_matchTemplateFiles_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_matchTemplateFiles_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, int>) n_MatchTemplateFiles_Ljava_lang_String_Ljava_lang_String_);
			return cb_matchTemplateFiles_Ljava_lang_String_Ljava_lang_String_;
		}

		static int n_MatchTemplateFiles_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			Com.Aware.XM.IXM __this = global::Java.Lang.Object.GetObject<Com.Aware.XM.IXM> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.MatchTemplateFiles (p0, p1);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_matchTemplateFiles_Ljava_lang_String_Ljava_lang_String_;
		/// <summary>
		/// Each string gets its own temporary Java reference, and both are released after the call
		/// in the order they were created.
		/// </summary>
		public unsafe int MatchTemplateFiles (string p0, string p1)
		{
			if (id_matchTemplateFiles_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_matchTemplateFiles_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "matchTemplateFiles", "(Ljava/lang/String;Ljava/lang/String;)I");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			int __ret = JNIEnv.CallIntMethod  (Handle, id_matchTemplateFiles_Ljava_lang_String_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		/// <summary>
		/// Callback cache for matchTemplates, whose parameters are two byte arrays.
		/// </summary>
		static Delegate cb_matchTemplates_arrayBarrayB;
#pragma warning disable 0169
		static Delegate GetMatchTemplates_arrayBarrayBHandler ()
		{
			if (cb_matchTemplates_arrayBarrayB == null)
				cb_matchTemplates_arrayBarrayB = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, int>) n_MatchTemplates_arrayBarrayB);
			return cb_matchTemplates_arrayBarrayB;
		}

		/// <summary>
		/// Both arrays are written back to Java after the managed call, each guarded by its own
		/// null check.
		/// </summary>
		static int n_MatchTemplates_arrayBarrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			Com.Aware.XM.IXM __this = global::Java.Lang.Object.GetObject<Com.Aware.XM.IXM> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			byte[] p1 = (byte[]) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (byte));
			int __ret = __this.MatchTemplates (p0, p1);
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			if (p1 != null)
				JNIEnv.CopyArray (p1, native_p1);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_matchTemplates_arrayBarrayB;
		public unsafe int MatchTemplates (byte[] p0, byte[] p1)
		{
			if (id_matchTemplates_arrayBarrayB == IntPtr.Zero)
				id_matchTemplates_arrayBarrayB = JNIEnv.GetMethodID (class_ref, "matchTemplates", "([B[B)I");
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			IntPtr native_p1 = JNIEnv.NewArray (p1);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			int __ret = JNIEnv.CallIntMethod  (Handle, id_matchTemplates_arrayBarrayB, __args);
			if (p0 != null) {
				JNIEnv.CopyArray (native_p0, p0);
				JNIEnv.DeleteLocalRef (native_p0);
			}
			if (p1 != null) {
				JNIEnv.CopyArray (native_p1, p1);
				JNIEnv.DeleteLocalRef (native_p1);
			}
			return __ret;
		}

		/// <summary>
		/// Callback cache for readImage, whose only parameter is a String.
		/// </summary>
		static Delegate cb_readImage_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetReadImage_Ljava_lang_String_Handler ()
		{
			if (cb_readImage_Ljava_lang_String_ == null)
				cb_readImage_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_ReadImage_Ljava_lang_String_);
			return cb_readImage_Ljava_lang_String_;
		}

		static int n_ReadImage_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Com.Aware.XM.IXM __this = global::Java.Lang.Object.GetObject<Com.Aware.XM.IXM> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.ReadImage (p0);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_readImage_Ljava_lang_String_;
		public unsafe int ReadImage (string p0)
		{
			if (id_readImage_Ljava_lang_String_ == IntPtr.Zero)
				id_readImage_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "readImage", "(Ljava/lang/String;)I");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			int __ret = JNIEnv.CallIntMethod  (Handle, id_readImage_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Callback cache for readImageRaw, whose parameters are three ints and then a String.
		/// </summary>
		static Delegate cb_readImageRaw_IIILjava_lang_String_;
#pragma warning disable 0169
		static Delegate GetReadImageRaw_IIILjava_lang_String_Handler ()
		{
			if (cb_readImageRaw_IIILjava_lang_String_ == null)
				cb_readImageRaw_IIILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, int, IntPtr, int>) n_ReadImageRaw_IIILjava_lang_String_);
			return cb_readImageRaw_IIILjava_lang_String_;
		}

		/// <summary>
		/// The three ints arrive as plain values; only the String in the fourth position needs
		/// conversion.
		/// </summary>
		static int n_ReadImageRaw_IIILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2, IntPtr native_p3)
		{
			Com.Aware.XM.IXM __this = global::Java.Lang.Object.GetObject<Com.Aware.XM.IXM> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p3 = JNIEnv.GetString (native_p3, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.ReadImageRaw (p0, p1, p2, p3);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_readImageRaw_IIILjava_lang_String_;
		public unsafe int ReadImageRaw (int p0, int p1, int p2, string p3)
		{
			if (id_readImageRaw_IIILjava_lang_String_ == IntPtr.Zero)
				id_readImageRaw_IIILjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "readImageRaw", "(IIILjava/lang/String;)I");
			IntPtr native_p3 = JNIEnv.NewString (p3);
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			__args [3] = new JValue (native_p3);
			int __ret = JNIEnv.CallIntMethod  (Handle, id_readImageRaw_IIILjava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p3);
			return __ret;
		}

		/// <summary>
		/// Callback cache for readInputTemplate, whose parameters are a String and a Templ.
		/// </summary>
		static Delegate cb_readInputTemplate_Ljava_lang_String_Lcom_aware_xm_Templ_;
#pragma warning disable 0169
		static Delegate GetReadInputTemplate_Ljava_lang_String_Lcom_aware_xm_Templ_Handler ()
		{
			if (cb_readInputTemplate_Ljava_lang_String_Lcom_aware_xm_Templ_ == null)
				cb_readInputTemplate_Ljava_lang_String_Lcom_aware_xm_Templ_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, int>) n_ReadInputTemplate_Ljava_lang_String_Lcom_aware_xm_Templ_);
			return cb_readInputTemplate_Ljava_lang_String_Lcom_aware_xm_Templ_;
		}

		static int n_ReadInputTemplate_Ljava_lang_String_Lcom_aware_xm_Templ_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			Com.Aware.XM.IXM __this = global::Java.Lang.Object.GetObject<Com.Aware.XM.IXM> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			Com.Aware.XM.Templ p1 = global::Java.Lang.Object.GetObject<Com.Aware.XM.Templ> (native_p1, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.ReadInputTemplate (p0, p1);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_readInputTemplate_Ljava_lang_String_Lcom_aware_xm_Templ_;
		public unsafe int ReadInputTemplate (string p0, global::Com.Aware.XM.Templ p1)
		{
			if (id_readInputTemplate_Ljava_lang_String_Lcom_aware_xm_Templ_ == IntPtr.Zero)
				id_readInputTemplate_Ljava_lang_String_Lcom_aware_xm_Templ_ = JNIEnv.GetMethodID (class_ref, "readInputTemplate", "(Ljava/lang/String;Lcom/aware/xm/Templ;)I");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1);
			int __ret = JNIEnv.CallIntMethod  (Handle, id_readInputTemplate_Ljava_lang_String_Lcom_aware_xm_Templ_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Callback cache for setExtractionMode, whose parameter is an ExtractionMode object.
		/// </summary>
		static Delegate cb_setExtractionMode_Lcom_aware_xm_ExtractionMode_;
#pragma warning disable 0169
		static Delegate GetSetExtractionMode_Lcom_aware_xm_ExtractionMode_Handler ()
		{
			if (cb_setExtractionMode_Lcom_aware_xm_ExtractionMode_ == null)
				cb_setExtractionMode_Lcom_aware_xm_ExtractionMode_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_SetExtractionMode_Lcom_aware_xm_ExtractionMode_);
			return cb_setExtractionMode_Lcom_aware_xm_ExtractionMode_;
		}

		static int n_SetExtractionMode_Lcom_aware_xm_ExtractionMode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Com.Aware.XM.IXM __this = global::Java.Lang.Object.GetObject<Com.Aware.XM.IXM> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Com.Aware.XM.ExtractionMode p0 = global::Java.Lang.Object.GetObject<Com.Aware.XM.ExtractionMode> (native_p0, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.SetExtractionMode (p0);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_setExtractionMode_Lcom_aware_xm_ExtractionMode_;
		/// <summary>
		/// The ExtractionMode argument is passed by its JNI handle through a one-slot buffer, and
		/// the Java int result is returned as is.
		/// </summary>
		public unsafe int SetExtractionMode (global::Com.Aware.XM.ExtractionMode p0)
		{
			if (id_setExtractionMode_Lcom_aware_xm_ExtractionMode_ == IntPtr.Zero)
				id_setExtractionMode_Lcom_aware_xm_ExtractionMode_ = JNIEnv.GetMethodID (class_ref, "setExtractionMode", "(Lcom/aware/xm/ExtractionMode;)I");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			int __ret = JNIEnv.CallIntMethod  (Handle, id_setExtractionMode_Lcom_aware_xm_ExtractionMode_, __args);
			return __ret;
		}

		/// <summary>
		/// Callback cache for setImage, whose only parameter is a byte array.
		/// </summary>
		static Delegate cb_setImage_arrayB;
#pragma warning disable 0169
		static Delegate GetSetImage_arrayBHandler ()
		{
			if (cb_setImage_arrayB == null)
				cb_setImage_arrayB = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_SetImage_arrayB);
			return cb_setImage_arrayB;
		}

		static int n_SetImage_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Com.Aware.XM.IXM __this = global::Java.Lang.Object.GetObject<Com.Aware.XM.IXM> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			int __ret = __this.SetImage (p0);
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_setImage_arrayB;
		public unsafe int SetImage (byte[] p0)
		{
			if (id_setImage_arrayB == IntPtr.Zero)
				id_setImage_arrayB = JNIEnv.GetMethodID (class_ref, "setImage", "([B)I");
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			int __ret = JNIEnv.CallIntMethod  (Handle, id_setImage_arrayB, __args);
			if (p0 != null) {
				JNIEnv.CopyArray (native_p0, p0);
				JNIEnv.DeleteLocalRef (native_p0);
			}
			return __ret;
		}

		/// <summary>
		/// Callback cache for setImageRaw, whose parameters are three ints and then a byte array.
		/// </summary>
		static Delegate cb_setImageRaw_IIIarrayB;
#pragma warning disable 0169
		static Delegate GetSetImageRaw_IIIarrayBHandler ()
		{
			if (cb_setImageRaw_IIIarrayB == null)
				cb_setImageRaw_IIIarrayB = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, int, IntPtr, int>) n_SetImageRaw_IIIarrayB);
			return cb_setImageRaw_IIIarrayB;
		}

		/// <summary>
		/// Only p3 needs the write-back to Java; the three leading ints are values.
		/// </summary>
		static int n_SetImageRaw_IIIarrayB (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2, IntPtr native_p3)
		{
			Com.Aware.XM.IXM __this = global::Java.Lang.Object.GetObject<Com.Aware.XM.IXM> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			byte[] p3 = (byte[]) JNIEnv.GetArray (native_p3, JniHandleOwnership.DoNotTransfer, typeof (byte));
			int __ret = __this.SetImageRaw (p0, p1, p2, p3);
			if (p3 != null)
				JNIEnv.CopyArray (p3, native_p3);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_setImageRaw_IIIarrayB;
		public unsafe int SetImageRaw (int p0, int p1, int p2, byte[] p3)
		{
			if (id_setImageRaw_IIIarrayB == IntPtr.Zero)
				id_setImageRaw_IIIarrayB = JNIEnv.GetMethodID (class_ref, "setImageRaw", "(III[B)I");
			IntPtr native_p3 = JNIEnv.NewArray (p3);
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			__args [3] = new JValue (native_p3);
			int __ret = JNIEnv.CallIntMethod  (Handle, id_setImageRaw_IIIarrayB, __args);
			if (p3 != null) {
				JNIEnv.CopyArray (native_p3, p3);
				JNIEnv.DeleteLocalRef (native_p3);
			}
			return __ret;
		}

		/// <summary>
		/// Callback cache for setImageValue, whose parameters are an Iprop object and an int.
		/// </summary>
		static Delegate cb_setImageValue_Lcom_aware_xm_Iprop_I;
#pragma warning disable 0169
		static Delegate GetSetImageValue_Lcom_aware_xm_Iprop_IHandler ()
		{
			if (cb_setImageValue_Lcom_aware_xm_Iprop_I == null)
				cb_setImageValue_Lcom_aware_xm_Iprop_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, int>) n_SetImageValue_Lcom_aware_xm_Iprop_I);
			return cb_setImageValue_Lcom_aware_xm_Iprop_I;
		}

		static int n_SetImageValue_Lcom_aware_xm_Iprop_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			Com.Aware.XM.IXM __this = global::Java.Lang.Object.GetObject<Com.Aware.XM.IXM> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Com.Aware.XM.Iprop p0 = global::Java.Lang.Object.GetObject<Com.Aware.XM.Iprop> (native_p0, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.SetImageValue (p0, p1);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_setImageValue_Lcom_aware_xm_Iprop_I;
		public unsafe int SetImageValue (global::Com.Aware.XM.Iprop p0, int p1)
		{
			if (id_setImageValue_Lcom_aware_xm_Iprop_I == IntPtr.Zero)
				id_setImageValue_Lcom_aware_xm_Iprop_I = JNIEnv.GetMethodID (class_ref, "setImageValue", "(Lcom/aware/xm/Iprop;I)I");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			int __ret = JNIEnv.CallIntMethod  (Handle, id_setImageValue_Lcom_aware_xm_Iprop_I, __args);
			return __ret;
		}

		/// <summary>
		/// Callback cache for setInputTemplate, whose parameters are a byte array and a Templ.
		/// </summary>
		static Delegate cb_setInputTemplate_arrayBLcom_aware_xm_Templ_;
#pragma warning disable 0169
		static Delegate GetSetInputTemplate_arrayBLcom_aware_xm_Templ_Handler ()
		{
			if (cb_setInputTemplate_arrayBLcom_aware_xm_Templ_ == null)
				cb_setInputTemplate_arrayBLcom_aware_xm_Templ_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, int>) n_SetInputTemplate_arrayBLcom_aware_xm_Templ_);
			return cb_setInputTemplate_arrayBLcom_aware_xm_Templ_;
		}

		static int n_SetInputTemplate_arrayBLcom_aware_xm_Templ_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			Com.Aware.XM.IXM __this = global::Java.Lang.Object.GetObject<Com.Aware.XM.IXM> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			Com.Aware.XM.Templ p1 = global::Java.Lang.Object.GetObject<Com.Aware.XM.Templ> (native_p1, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.SetInputTemplate (p0, p1);
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_setInputTemplate_arrayBLcom_aware_xm_Templ_;
		public unsafe int SetInputTemplate (byte[] p0, global::Com.Aware.XM.Templ p1)
		{
			if (id_setInputTemplate_arrayBLcom_aware_xm_Templ_ == IntPtr.Zero)
				id_setInputTemplate_arrayBLcom_aware_xm_Templ_ = JNIEnv.GetMethodID (class_ref, "setInputTemplate", "([BLcom/aware/xm/Templ;)I");
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1);
			int __ret = JNIEnv.CallIntMethod  (Handle, id_setInputTemplate_arrayBLcom_aware_xm_Templ_, __args);
			if (p0 != null) {
				JNIEnv.CopyArray (native_p0, p0);
				JNIEnv.DeleteLocalRef (native_p0);
			}
			return __ret;
		}

		/// <summary>
		/// Callback cache for writeTemplate, whose parameters are a Templ and then a String, the
		/// reverse order of readInputTemplate.
		/// </summary>
		static Delegate cb_writeTemplate_Lcom_aware_xm_Templ_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetWriteTemplate_Lcom_aware_xm_Templ_Ljava_lang_String_Handler ()
		{
			if (cb_writeTemplate_Lcom_aware_xm_Templ_Ljava_lang_String_ == null)
				cb_writeTemplate_Lcom_aware_xm_Templ_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, int>) n_WriteTemplate_Lcom_aware_xm_Templ_Ljava_lang_String_);
			return cb_writeTemplate_Lcom_aware_xm_Templ_Ljava_lang_String_;
		}

		/// <summary>
		/// The Templ is wrapped and the String copied to managed form; neither is written back to
		/// Java.
		/// </summary>
		static int n_WriteTemplate_Lcom_aware_xm_Templ_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			Com.Aware.XM.IXM __this = global::Java.Lang.Object.GetObject<Com.Aware.XM.IXM> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Com.Aware.XM.Templ p0 = global::Java.Lang.Object.GetObject<Com.Aware.XM.Templ> (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.WriteTemplate (p0, p1);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_writeTemplate_Lcom_aware_xm_Templ_Ljava_lang_String_;
		/// <summary>
		/// Here the String is the second argument, so its temporary reference sits in slot 1 and is
		/// the only one freed after the call.
		/// </summary>
		public unsafe int WriteTemplate (global::Com.Aware.XM.Templ p0, string p1)
		{
			if (id_writeTemplate_Lcom_aware_xm_Templ_Ljava_lang_String_ == IntPtr.Zero)
				id_writeTemplate_Lcom_aware_xm_Templ_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "writeTemplate", "(Lcom/aware/xm/Templ;Ljava/lang/String;)I");
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (native_p1);
			int __ret = JNIEnv.CallIntMethod  (Handle, id_writeTemplate_Lcom_aware_xm_Templ_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		/// <summary>
		/// Class reference for the Java interface itself, found by its JNI name. Only Validate
		/// reads it, to check incoming handles; method lookups use the per-instance class_ref.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/aware/xm/IXM");
	}
}
