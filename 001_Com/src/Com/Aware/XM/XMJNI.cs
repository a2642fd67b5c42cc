/*
 * Wraps the Java class com/aware/xm/XMJNI as a C# peer object. Each method and property resolves
 * its Java method id once, packs its arguments into JNI values, calls the method on the wrapped
 * Java instance and converts the int, string or byte array result back to .NET. Outgoing calls go
 * through the shared class reference class_ref and one static method id per member, and each
 * member chooses virtual or nonvirtual dispatch by comparing GetType() with ThresholdType.
 * Incoming calls from Java enter through the static n_ methods, which the runtime registers
 * through the Get…Handler named in each Register attribute, and forward to the virtual C# member
 * so managed overrides run. Byte arrays are copied across in both directions around a call, and
 * Java strings and arrays made for a call are deleted as local references afterwards; every member
 * needs Handle to be set by one of the two constructors first.
 */
using System;
using Android.Runtime;

namespace Com.Aware.XM {

	/// <java-name>
	/// com/aware/xm/XMJNI
	/// </java-name>
	[global::Android.Runtime.Register ("com/aware/xm/XMJNI", DoNotGenerateAcw=true)]
	public partial class XMJNI : global::Java.Lang.Object, global::Com.Aware.XM.IXM {
		/// <summary>
		/// Class reference shared by all instances and all members. It stays IntPtr.Zero until
		/// class_ref is first read, and FindClass then fills it so later reads reuse it.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Hides the base member of the same name. Passing java_class_handle by ref lets FindClass
		/// do the class lookup only on the first read and return the cached reference after that.
		/// Every method id in this class is resolved against this reference.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/aware/xm/XMJNI", ref java_class_handle);
			}
		}

		/// <summary>
		/// The Java class that nonvirtual calls target when the runtime type is a managed subclass.
		/// Returning class_ref ties those calls to the XMJNI implementation on the Java side.
		/// </summary>
		protected override global::System.IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in every member. They are equal only when the object is exactly
		/// XMJNI, and that equality selects the plain virtual JNI call.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (XMJNI); }
		}

		/// <summary>
		/// The runtime uses this constructor when it wraps a Java object that already exists.
		/// transfer states whether the wrapper takes over javaReference as a local or global
		/// reference or only borrows it.
		/// </summary>
		protected XMJNI (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Method id of the Java no-argument constructor. It is resolved on the first construction
		/// of an exact XMJNI and reused after that; subclasses never read it.
		/// </summary>
		static IntPtr id_ctor;
		/// <summary>
		/// Public constructor that creates a new Java instance. The base call starts with no
		/// handle, and the body then creates the Java object and attaches it.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public XMJNI ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle at this point means the runtime has already bound this peer to a
			// Java object, for example when Java constructed it and activated the managed side.
			// Returning here keeps a second Java instance from being created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass needs a Java object of its own Java type so that overridden
				// methods call back into C#. The type-based StartCreateInstance picks that type
				// and its "()V" constructor, not XMJNI's.
				if (GetType () != typeof (XMJNI)) {
					SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
					// FinishCreateInstance runs the Java constructor on the allocated object. The
					// return skips the XMJNI-only path below, which would otherwise create a
					// second object.
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// Exact-type path. The <init> id is looked up once and then reused by every later
				// construction.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// TransferLocalRef hands the local reference from StartCreateInstance to
				// SetHandle, which owns it from here on, so the code never deletes it itself.
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				// The constructor runs only after the handle is stored, so Handle already refers
				// to the new object if the constructor calls back into managed code.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the Java getAcknowledgments callback. It is null until the runtime first
		/// asks for the handler and is then kept in this field for reuse.
		/// </summary>
		static Delegate? cb_getAcknowledgments;
		/// <summary>
		/// Named as the third argument of the Register attribute on Acknowledgments. The runtime
		/// calls it when it registers native methods for a Java type built from a managed subclass.
		/// </summary>
		static Delegate GetGetAcknowledgmentsHandler ()
		{
			// The first call builds the delegate around n_GetAcknowledgments with the signature
			// (env, this) -> jstring. Later calls return the same instance.
			if (cb_getAcknowledgments == null)
				cb_getAcknowledgments = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAcknowledgments);
			return cb_getAcknowledgments;
		}

		/// <summary>
		/// Java enters here when it calls getAcknowledgments on the Java side of a managed peer.
		/// DoNotTransfer leaves native__this owned by the caller. The virtual Acknowledgments
		/// property then runs, so a managed override supplies the value, and NewString turns the
		/// result into a Java string reference returned to Java.
		/// </summary>
		static IntPtr n_GetAcknowledgments (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Aware.XM.XMJNI __this = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.XMJNI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.Acknowledgments);
		}

		/// <summary>
		/// Java method id for getAcknowledgments, resolved on first use against class_ref and
		/// shared by all instances.
		/// </summary>
		static IntPtr id_getAcknowledgments;
		/// <summary>
		/// Returns the string from the Java getAcknowledgments method. It can be null because the
		/// conversion can yield null.
		/// </summary>
		public virtual unsafe string? Acknowledgments {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='XMJNI']/method[@name='getAcknowledgments' and count(parameter)=0]"
			[Register ("getAcknowledgments", "()Ljava/lang/String;", "GetGetAcknowledgmentsHandler")]
			get {
				// Resolved only once. The method id stays valid for later calls because class_ref
				// keeps the class loaded.
				if (id_getAcknowledgments == IntPtr.Zero)
					id_getAcknowledgments = JNIEnv.GetMethodID (class_ref, "getAcknowledgments", "()Ljava/lang/String;");
				try {

					// For an exact XMJNI, a virtual call lets Java pick the implementation. For a
					// managed subclass, a virtual call could reach the subclass's Java override,
					// which calls back into the C# override, which may call base and loop. A
					// nonvirtual call through ThresholdClass runs the XMJNI body instead, and its
					// method id is looked up on each such call rather than cached.
					// TransferLocalRef makes GetString release the returned local reference after
					// it copies the text.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getAcknowledgments), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAcknowledgments", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate for the getErrorCount callback, created lazily by GetGetErrorCountHandler.
		/// </summary>
		static Delegate? cb_getErrorCount;
		/// <summary>
		/// Handler named in the Register attribute on ErrorCount, with the signature (env, this)
		/// -&gt; jint.
		/// </summary>
		static Delegate GetGetErrorCountHandler ()
		{
			// The delegate is built only once, so the runtime always gets back the same instance.
			if (cb_getErrorCount == null)
				cb_getErrorCount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetErrorCount);
			return cb_getErrorCount;
		}

		/// <summary>
		/// Java-to-managed entry for getErrorCount. It finds the C# peer and returns the virtual
		/// ErrorCount unchanged, because a jint needs no conversion.
		/// </summary>
		static int n_GetErrorCount (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Aware.XM.XMJNI __this = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.XMJNI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.ErrorCount;
		}

		/// <summary>
		/// Cached id of the Java getErrorCount method with signature "()I".
		/// </summary>
		static IntPtr id_getErrorCount;
		/// <summary>
		/// Reads the int from the Java getErrorCount method. No arguments are marshaled, so there
		/// is no JValue buffer.
		/// </summary>
		public virtual unsafe int ErrorCount {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='XMJNI']/method[@name='getErrorCount' and count(parameter)=0]"
			[Register ("getErrorCount", "()I", "GetGetErrorCountHandler")]
			get {
				// The first read resolves the id; later reads skip the lookup.
				if (id_getErrorCount == IntPtr.Zero)
					id_getErrorCount = JNIEnv.GetMethodID (class_ref, "getErrorCount", "()I");
				try {

					// CallIntMethod returns the Java int as is. The subclass path pins the call to
					// XMJNI's Java body so it does not re-enter a managed override.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (Handle, id_getErrorCount);
					else
						return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getErrorCount", "()I"));
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate for the getVersion callback, null until first requested.
		/// </summary>
		static Delegate? cb_getVersion;
		/// <summary>
		/// Handler named in the Register attribute on Version.
		/// </summary>
		static Delegate GetGetVersionHandler ()
		{
			// The delegate signature (env, this) -> int matches the "()I" JNI signature.
			if (cb_getVersion == null)
				cb_getVersion = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetVersion);
			return cb_getVersion;
		}

		/// <summary>
		/// Forwards a Java call of getVersion to the virtual Version property of the C# peer.
		/// </summary>
		static int n_GetVersion (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Aware.XM.XMJNI __this = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.XMJNI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Version;
		}

		/// <summary>
		/// Cached id for the Java getVersion method.
		/// </summary>
		static IntPtr id_getVersion;
		/// <summary>
		/// The int returned by the Java getVersion method, passed through without conversion.
		/// </summary>
		public virtual unsafe int Version {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='XMJNI']/method[@name='getVersion' and count(parameter)=0]"
			[Register ("getVersion", "()I", "GetGetVersionHandler")]
			get {
				// Resolved lazily against class_ref on first access.
				if (id_getVersion == IntPtr.Zero)
					id_getVersion = JNIEnv.GetMethodID (class_ref, "getVersion", "()I");
				try {

					// Same dispatch choice as the other members: a virtual call for exact XMJNI
					// and a nonvirtual call for subclasses.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (Handle, id_getVersion);
					else
						return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getVersion", "()I"));
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate for the getVersionString callback.
		/// </summary>
		static Delegate? cb_getVersionString;
		/// <summary>
		/// Handler named in the Register attribute on VersionString; the runtime calls it while
		/// registering a subclass's native methods.
		/// </summary>
		static Delegate GetGetVersionStringHandler ()
		{
			// The delegate returns an IntPtr because the Java side expects a jstring reference,
			// not a .NET string.
			if (cb_getVersionString == null)
				cb_getVersionString = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetVersionString);
			return cb_getVersionString;
		}

		/// <summary>
		/// Java-to-managed entry for getVersionString. The managed string from the virtual property
		/// goes through NewString, and the resulting reference is what the Java caller receives.
		/// </summary>
		static IntPtr n_GetVersionString (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Aware.XM.XMJNI __this = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.XMJNI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.VersionString);
		}

		/// <summary>
		/// Cached method id for getVersionString with signature "()Ljava/lang/String;".
		/// </summary>
		static IntPtr id_getVersionString;
		/// <summary>
		/// The string from the Java getVersionString method, or null if the conversion yields null.
		/// </summary>
		public virtual unsafe string? VersionString {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='XMJNI']/method[@name='getVersionString' and count(parameter)=0]"
			[Register ("getVersionString", "()Ljava/lang/String;", "GetGetVersionStringHandler")]
			get {
				// Resolved once, then reused.
				if (id_getVersionString == IntPtr.Zero)
					id_getVersionString = JNIEnv.GetMethodID (class_ref, "getVersionString", "()Ljava/lang/String;");
				try {

					// The returned local reference is given to GetString with TransferLocalRef, so
					// it is released after the text is copied into a .NET string.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getVersionString), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getVersionString", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate for the addFingerViews callback, which takes three reference arguments and
		/// returns an array reference.
		/// </summary>
		static Delegate? cb_addFingerViews_arrayBarrayBLcom_aware_xm_Templ_;
		/// <summary>
		/// Handler named in the Register attribute on AddFingerViews. Its long name comes from the
		/// JNI parameter types ([B, [B, Lcom/aware/xm/Templ;) so that overloads stay apart.
		/// </summary>
		static Delegate GetAddFingerViews_arrayBarrayBLcom_aware_xm_Templ_Handler ()
		{
			// The Func has five IntPtr inputs (env, this and the three arguments) and an IntPtr
			// result, matching "([B[BLcom/aware/xm/Templ;)[B".
			if (cb_addFingerViews_arrayBarrayBLcom_aware_xm_Templ_ == null)
				cb_addFingerViews_arrayBarrayBLcom_aware_xm_Templ_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_AddFingerViews_arrayBarrayBLcom_aware_xm_Templ_);
			return cb_addFingerViews_arrayBarrayBLcom_aware_xm_Templ_;
		}

		/// <summary>
		/// Java-to-managed entry for addFingerViews. Both Java byte arrays are copied into new
		/// managed arrays, the Templ reference is wrapped without taking ownership, and the virtual
		/// AddFingerViews runs.
		/// </summary>
		static IntPtr n_AddFingerViews_arrayBarrayBLcom_aware_xm_Templ_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Aware.XM.XMJNI __this = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.XMJNI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// GetArray copies the Java array contents into a new byte[], so the managed override
			// works on a copy and not on Java memory.
			byte[]? p0 = (byte[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			byte[]? p1 = (byte[]?) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// DoNotTransfer because the Templ reference belongs to the Java caller's frame.
			global::Com.Aware.XM.Templ? p2 = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Templ> (native_p2, JniHandleOwnership.DoNotTransfer)!;
			// The result array is converted into a new Java array before the argument copy-back,
			// and that reference is what Java receives.
			IntPtr __ret = JNIEnv.NewArray (__this.AddFingerViews (p0, p1, p2));
			// Writes any changes the override made to p0 back into the caller's Java array, so
			// in-place edits reach Java. Skipped when the managed copy is null.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			// Same copy-back for the second array argument.
			if (p1 != null)
				JNIEnv.CopyArray (p1, native_p1);
			return __ret;
		}

		/// <summary>
		/// Cached Java method id for addFingerViews.
		/// </summary>
		static IntPtr id_addFingerViews_arrayBarrayBLcom_aware_xm_Templ_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='XMJNI']/method[@name='addFingerViews' and count(parameter)=3 and parameter[1][@type='byte[]'] and parameter[2][@type='byte[]'] and parameter[3][@type='com.aware.xm.Templ']]"
		[Register ("addFingerViews", "([B[BLcom/aware/xm/Templ;)[B", "GetAddFingerViews_arrayBarrayBLcom_aware_xm_Templ_Handler")]
		public virtual unsafe byte[]? AddFingerViews (byte[]? p0, byte[]? p1, global::Com.Aware.XM.Templ? p2)
		{
			if (id_addFingerViews_arrayBarrayBLcom_aware_xm_Templ_ == IntPtr.Zero)
				id_addFingerViews_arrayBarrayBLcom_aware_xm_Templ_ = JNIEnv.GetMethodID (class_ref, "addFingerViews", "([B[BLcom/aware/xm/Templ;)[B");
			// NewArray copies the managed bytes into a new Java byte array. A caller's array of 10
			// bytes becomes a 10-element Java array that the Java method can read or change.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			// A second Java array is made for p1 in the same way; both must exist before the
			// argument buffer is filled.
			IntPtr native_p1 = JNIEnv.NewArray (p1);
			try {
				// Three slots in signature order: slot 0 holds p0's Java array, slot 1 p1's Java
				// array and slot 2 the Templ object's reference.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (p2);
				// The returned Java array is copied into a new byte[] by GetArray, and
				// TransferLocalRef releases the returned reference. The subclass path runs XMJNI's
				// Java body nonvirtually.
				if (GetType () == ThresholdType)
					return (byte[]?) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_addFingerViews_arrayBarrayBLcom_aware_xm_Templ_, __args), JniHandleOwnership.TransferLocalRef, typeof (byte));
				else
					return (byte[]?) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addFingerViews", "([B[BLcom/aware/xm/Templ;)[B"), __args), JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				// Runs even if the call throws. It copies whatever the Java method wrote into
				// native_p0 back into the caller's byte[] and then deletes the local reference.
				// Skipped when the caller passed null.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
				// Same copy-back and cleanup for p1. The two arrays are handled separately, so a
				// null p0 does not affect p1.
				if (p1 != null) {
					JNIEnv.CopyArray (native_p1, p1);
					JNIEnv.DeleteLocalRef (native_p1);
				}
			}
		}

		/// <summary>
		/// Delegate for the analyze callback.
		/// </summary>
		static Delegate? cb_analyze;
		/// <summary>
		/// Handler named in the Register attribute on Analyze.
		/// </summary>
		static Delegate GetAnalyzeHandler ()
		{
			// The delegate signature (env, this) -> int matches "()I".
			if (cb_analyze == null)
				cb_analyze = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_Analyze);
			return cb_analyze;
		}

		/// <summary>
		/// Java-to-managed entry that forwards a Java call of analyze to the virtual Analyze of the
		/// C# peer.
		/// </summary>
		static int n_Analyze (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Aware.XM.XMJNI __this = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.XMJNI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Analyze ();
		}

		/// <summary>
		/// Cached method id for analyze.
		/// </summary>
		static IntPtr id_analyze;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='XMJNI']/method[@name='analyze' and count(parameter)=0]"
		[Register ("analyze", "()I", "GetAnalyzeHandler")]
		public virtual unsafe int Analyze ()
		{
			// Resolved on the first call only.
			if (id_analyze == IntPtr.Zero)
				id_analyze = JNIEnv.GetMethodID (class_ref, "analyze", "()I");
			try {

				// The int result comes straight from the Java call with no conversion.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod (Handle, id_analyze);
				else
					return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "analyze", "()I"));
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the createSingleViewTemplate callback.
		/// </summary>
		static Delegate? cb_createSingleViewTemplate_arrayBLcom_aware_xm_Templ_I;
		/// <summary>
		/// Handler named in the Register attribute on CreateSingleViewTemplate. The name encodes
		/// the parameter types byte[], Templ and int.
		/// </summary>
		static Delegate GetCreateSingleViewTemplate_arrayBLcom_aware_xm_Templ_IHandler ()
		{
			// The Func takes env, this, two references and a raw int, and returns an array
			// reference.
			if (cb_createSingleViewTemplate_arrayBLcom_aware_xm_Templ_I == null)
				cb_createSingleViewTemplate_arrayBLcom_aware_xm_Templ_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, int, IntPtr>) n_CreateSingleViewTemplate_arrayBLcom_aware_xm_Templ_I);
			return cb_createSingleViewTemplate_arrayBLcom_aware_xm_Templ_I;
		}

		/// <summary>
		/// Java-to-managed entry. The byte array is copied into managed memory, the Templ reference
		/// is wrapped, and the int p2 arrives as a plain int with nothing to convert.
		/// </summary>
		static IntPtr n_CreateSingleViewTemplate_arrayBLcom_aware_xm_Templ_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2)
		{
			global::Com.Aware.XM.XMJNI __this = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.XMJNI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The managed copy lets the override change the bytes; the changes are written back
			// after the call.
			byte[]? p0 = (byte[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			global::Com.Aware.XM.Templ? p1 = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Templ> (native_p1, JniHandleOwnership.DoNotTransfer)!;
			// The returned byte[] becomes a new Java array before p0 is written back.
			IntPtr __ret = JNIEnv.NewArray (__this.CreateSingleViewTemplate (p0, p1, p2));
			// Makes managed edits to p0 visible in the Java caller's array. Skipped if p0 is null.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}

		/// <summary>
		/// Cached method id for createSingleViewTemplate.
		/// </summary>
		static IntPtr id_createSingleViewTemplate_arrayBLcom_aware_xm_Templ_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='XMJNI']/method[@name='createSingleViewTemplate' and count(parameter)=3 and parameter[1][@type='byte[]'] and parameter[2][@type='com.aware.xm.Templ'] and parameter[3][@type='int']]"
		[Register ("createSingleViewTemplate", "([BLcom/aware/xm/Templ;I)[B", "GetCreateSingleViewTemplate_arrayBLcom_aware_xm_Templ_IHandler")]
		public virtual unsafe byte[]? CreateSingleViewTemplate (byte[]? p0, global::Com.Aware.XM.Templ? p1, int p2)
		{
			// Resolved once against class_ref.
			if (id_createSingleViewTemplate_arrayBLcom_aware_xm_Templ_I == IntPtr.Zero)
				id_createSingleViewTemplate_arrayBLcom_aware_xm_Templ_I = JNIEnv.GetMethodID (class_ref, "createSingleViewTemplate", "([BLcom/aware/xm/Templ;I)[B");
			// Java copy of p0. Only this argument needs a new Java object; p1 is already a Java
			// peer and p2 is an int.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				// Slot order follows "([BLcom/aware/xm/Templ;I)[B": slot 0 the array, slot 1 the
				// Templ reference, slot 2 the int.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				// The array result is copied into a new byte[], and its local reference is
				// released by TransferLocalRef.
				if (GetType () == ThresholdType)
					return (byte[]?) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_createSingleViewTemplate_arrayBLcom_aware_xm_Templ_I, __args), JniHandleOwnership.TransferLocalRef, typeof (byte));
				else
					return (byte[]?) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createSingleViewTemplate", "([BLcom/aware/xm/Templ;I)[B"), __args), JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				// Copies the Java method's changes to native_p0 back into p0 and deletes the
				// temporary array. Nothing is done when p0 was null.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		/// <summary>
		/// Delegate for the destroy callback, which returns nothing.
		/// </summary>
		static Delegate? cb_destroy;
		/// <summary>
		/// Handler named in the Register attribute on Destroy.
		/// </summary>
		static Delegate GetDestroyHandler ()
		{
			// An Action rather than a Func, because "()V" returns void.
			if (cb_destroy == null)
				cb_destroy = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Destroy);
			return cb_destroy;
		}

		/// <summary>
		/// Java-to-managed entry that calls the virtual Destroy on the C# peer.
		/// </summary>
		static void n_Destroy (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Aware.XM.XMJNI __this = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.XMJNI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Destroy ();
		}

		/// <summary>
		/// Cached method id for destroy.
		/// </summary>
		static IntPtr id_destroy;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='XMJNI']/method[@name='destroy' and count(parameter)=0]"
		[Register ("destroy", "()V", "GetDestroyHandler")]
		public virtual unsafe void Destroy ()
		{
			// Resolved on the first call.
			if (id_destroy == IntPtr.Zero)
				id_destroy = JNIEnv.GetMethodID (class_ref, "destroy", "()V");
			try {

				// CallVoidMethod only invokes the Java method. This peer's Handle is neither
				// cleared nor disposed here.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_destroy);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "destroy", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the formatMatch callback.
		/// </summary>
		static Delegate? cb_formatMatch_arrayBLcom_aware_xm_Templ_;
		/// <summary>
		/// Handler named in the Register attribute on FormatMatch.
		/// </summary>
		static Delegate GetFormatMatch_arrayBLcom_aware_xm_Templ_Handler ()
		{
			// The Func takes env, this, an array reference and a Templ reference, and returns an
			// int.
			if (cb_formatMatch_arrayBLcom_aware_xm_Templ_ == null)
				cb_formatMatch_arrayBLcom_aware_xm_Templ_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, int>) n_FormatMatch_arrayBLcom_aware_xm_Templ_);
			return cb_formatMatch_arrayBLcom_aware_xm_Templ_;
		}

		/// <summary>
		/// Java-to-managed entry. The array is copied in, the Templ is wrapped without ownership,
		/// the virtual FormatMatch runs, and the array is copied back before the int is returned.
		/// </summary>
		static int n_FormatMatch_arrayBLcom_aware_xm_Templ_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Aware.XM.XMJNI __this = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.XMJNI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// GetArray gives the override a managed copy of the Java bytes.
			byte[]? p0 = (byte[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			global::Com.Aware.XM.Templ? p1 = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Templ> (native_p1, JniHandleOwnership.DoNotTransfer)!;
			// The result is stored first so the copy-back below can run before returning.
			int __ret = __this.FormatMatch (p0, p1);
			// Managed edits to p0 reach the Java caller's array. Skipped if p0 is null.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}

		/// <summary>
		/// Cached method id for formatMatch.
		/// </summary>
		static IntPtr id_formatMatch_arrayBLcom_aware_xm_Templ_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='XMJNI']/method[@name='formatMatch' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='com.aware.xm.Templ']]"
		[Register ("formatMatch", "([BLcom/aware/xm/Templ;)I", "GetFormatMatch_arrayBLcom_aware_xm_Templ_Handler")]
		public virtual unsafe int FormatMatch (byte[]? p0, global::Com.Aware.XM.Templ? p1)
		{
			// Looked up once and reused by all instances.
			if (id_formatMatch_arrayBLcom_aware_xm_Templ_ == IntPtr.Zero)
				id_formatMatch_arrayBLcom_aware_xm_Templ_ = JNIEnv.GetMethodID (class_ref, "formatMatch", "([BLcom/aware/xm/Templ;)I");
			// Java copy of the managed bytes that the Java method receives.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				// Two slots in the order of "([BLcom/aware/xm/Templ;)I": slot 0 the array, slot 1
				// the Templ reference.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				// The int comes back directly; the subclass path runs the XMJNI Java body
				// nonvirtually.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_formatMatch_arrayBLcom_aware_xm_Templ_, __args);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "formatMatch", "([BLcom/aware/xm/Templ;)I"), __args);
			} finally {
				// Writes Java-side changes back into p0 and frees the temporary Java array, even
				// when the call throws. Skipped when p0 is null.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		/// <summary>
		/// Delegate for the formatMatchFile callback.
		/// </summary>
		static Delegate? cb_formatMatchFile_Ljava_lang_String_Lcom_aware_xm_Templ_;
		/// <summary>
		/// Handler named in the Register attribute on FormatMatchFile.
		/// </summary>
		static Delegate GetFormatMatchFile_Ljava_lang_String_Lcom_aware_xm_Templ_Handler ()
		{
			// The Func takes env, this, a string reference and a Templ reference, and returns an
			// int.
			if (cb_formatMatchFile_Ljava_lang_String_Lcom_aware_xm_Templ_ == null)
				cb_formatMatchFile_Ljava_lang_String_Lcom_aware_xm_Templ_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, int>) n_FormatMatchFile_Ljava_lang_String_Lcom_aware_xm_Templ_);
			return cb_formatMatchFile_Ljava_lang_String_Lcom_aware_xm_Templ_;
		}

		/// <summary>
		/// Java-to-managed entry. Strings cannot be changed in place, so unlike the array members
		/// nothing is copied back after the call.
		/// </summary>
		static int n_FormatMatchFile_Ljava_lang_String_Lcom_aware_xm_Templ_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Aware.XM.XMJNI __this = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.XMJNI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// GetString with DoNotTransfer reads the Java string without releasing the caller's
			// reference.
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Wraps the caller's Templ reference without taking ownership of it.
			global::Com.Aware.XM.Templ? p1 = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Templ> (native_p1, JniHandleOwnership.DoNotTransfer)!;
			int __ret = __this.FormatMatchFile (p0, p1);
			return __ret;
		}

		/// <summary>
		/// Cached method id for formatMatchFile.
		/// </summary>
		static IntPtr id_formatMatchFile_Ljava_lang_String_Lcom_aware_xm_Templ_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='XMJNI']/method[@name='formatMatchFile' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.aware.xm.Templ']]"
		[Register ("formatMatchFile", "(Ljava/lang/String;Lcom/aware/xm/Templ;)I", "GetFormatMatchFile_Ljava_lang_String_Lcom_aware_xm_Templ_Handler")]
		public virtual unsafe int FormatMatchFile (string? p0, global::Com.Aware.XM.Templ? p1)
		{
			// Resolved on first use.
			if (id_formatMatchFile_Ljava_lang_String_Lcom_aware_xm_Templ_ == IntPtr.Zero)
				id_formatMatchFile_Ljava_lang_String_Lcom_aware_xm_Templ_ = JNIEnv.GetMethodID (class_ref, "formatMatchFile", "(Ljava/lang/String;Lcom/aware/xm/Templ;)I");
			// Creates a Java string from p0 for the call. It is deleted in the finally block
			// whatever the call does.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// Slot 0 holds the string reference and slot 1 the Templ reference, matching
				// "(Ljava/lang/String;Lcom/aware/xm/Templ;)I".
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				// The int result is returned as is; the subclass path avoids re-entering a managed
				// override.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_formatMatchFile_Ljava_lang_String_Lcom_aware_xm_Templ_, __args);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "formatMatchFile", "(Ljava/lang/String;Lcom/aware/xm/Templ;)I"), __args);
			} finally {
				// Deleted without a null check, unlike the array members, because nothing has to
				// be copied back from a string.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Delegate for the formatMatchTemplateFiles callback, which takes four reference
		/// arguments.
		/// </summary>
		static Delegate? cb_formatMatchTemplateFiles_Ljava_lang_String_Lcom_aware_xm_Templ_Ljava_lang_String_Lcom_aware_xm_Templ_;
		/// <summary>
		/// Handler named in the Register attribute on FormatMatchTemplateFiles. The name lists the
		/// pairs String, Templ, String, Templ.
		/// </summary>
		static Delegate GetFormatMatchTemplateFiles_Ljava_lang_String_Lcom_aware_xm_Templ_Ljava_lang_String_Lcom_aware_xm_Templ_Handler ()
		{
			// The Func takes env, this and four references, and returns an int.
			if (cb_formatMatchTemplateFiles_Ljava_lang_String_Lcom_aware_xm_Templ_Ljava_lang_String_Lcom_aware_xm_Templ_ == null)
				cb_formatMatchTemplateFiles_Ljava_lang_String_Lcom_aware_xm_Templ_Ljava_lang_String_Lcom_aware_xm_Templ_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, int>) n_FormatMatchTemplateFiles_Ljava_lang_String_Lcom_aware_xm_Templ_Ljava_lang_String_Lcom_aware_xm_Templ_);
			return cb_formatMatchTemplateFiles_Ljava_lang_String_Lcom_aware_xm_Templ_Ljava_lang_String_Lcom_aware_xm_Templ_;
		}

		/// <summary>
		/// Java-to-managed entry. The two strings are read and the two Templ references are
		/// wrapped, all without taking ownership, and the virtual FormatMatchTemplateFiles result
		/// is passed back.
		/// </summary>
		static int n_FormatMatchTemplateFiles_Ljava_lang_String_Lcom_aware_xm_Templ_Ljava_lang_String_Lcom_aware_xm_Templ_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3)
		{
			global::Com.Aware.XM.XMJNI __this = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.XMJNI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// First string argument, read as a copy.
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// First Templ, paired with p0.
			global::Com.Aware.XM.Templ? p1 = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Templ> (native_p1, JniHandleOwnership.DoNotTransfer)!;
			// Second string argument.
			string? p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			// Second Templ, paired with p2.
			global::Com.Aware.XM.Templ? p3 = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Templ> (native_p3, JniHandleOwnership.DoNotTransfer)!;
			int __ret = __this.FormatMatchTemplateFiles (p0, p1, p2, p3);
			return __ret;
		}

		/// <summary>
		/// Cached method id for formatMatchTemplateFiles.
		/// </summary>
		static IntPtr id_formatMatchTemplateFiles_Ljava_lang_String_Lcom_aware_xm_Templ_Ljava_lang_String_Lcom_aware_xm_Templ_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='XMJNI']/method[@name='formatMatchTemplateFiles' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.aware.xm.Templ'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='com.aware.xm.Templ']]"
		[Register ("formatMatchTemplateFiles", "(Ljava/lang/String;Lcom/aware/xm/Templ;Ljava/lang/String;Lcom/aware/xm/Templ;)I", "GetFormatMatchTemplateFiles_Ljava_lang_String_Lcom_aware_xm_Templ_Ljava_lang_String_Lcom_aware_xm_Templ_Handler")]
		public virtual unsafe int FormatMatchTemplateFiles (string? p0, global::Com.Aware.XM.Templ? p1, string? p2, global::Com.Aware.XM.Templ? p3)
		{
			// Resolved once; the signature string must match the Java method exactly, or the
			// lookup fails.
			if (id_formatMatchTemplateFiles_Ljava_lang_String_Lcom_aware_xm_Templ_Ljava_lang_String_Lcom_aware_xm_Templ_ == IntPtr.Zero)
				id_formatMatchTemplateFiles_Ljava_lang_String_Lcom_aware_xm_Templ_Ljava_lang_String_Lcom_aware_xm_Templ_ = JNIEnv.GetMethodID (class_ref, "formatMatchTemplateFiles", "(Ljava/lang/String;Lcom/aware/xm/Templ;Ljava/lang/String;Lcom/aware/xm/Templ;)I");
			// Java string for the first string argument.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Java string for the second. Both exist before the call, and both are deleted
			// afterwards.
			IntPtr native_p2 = JNIEnv.NewString (p2);
			try {
				// Four slots in signature order: slot 0 string p0, slot 1 Templ p1, slot 2 string
				// p2, slot 3 Templ p3.
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (native_p2);
				__args [3] = new JValue (p3);
				// The int result passes through without conversion.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_formatMatchTemplateFiles_Ljava_lang_String_Lcom_aware_xm_Templ_Ljava_lang_String_Lcom_aware_xm_Templ_, __args);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "formatMatchTemplateFiles", "(Ljava/lang/String;Lcom/aware/xm/Templ;Ljava/lang/String;Lcom/aware/xm/Templ;)I"), __args);
			} finally {
				// Frees the first temporary string.
				JNIEnv.DeleteLocalRef (native_p0);
				// Frees the second. Both deletions run even when the call throws.
				JNIEnv.DeleteLocalRef (native_p2);
			}
		}

		/// <summary>
		/// Delegate for the formatMatchTemplates callback, which takes two arrays, each paired with
		/// a Templ.
		/// </summary>
		static Delegate? cb_formatMatchTemplates_arrayBLcom_aware_xm_Templ_arrayBLcom_aware_xm_Templ_;
		/// <summary>
		/// Handler named in the Register attribute on FormatMatchTemplates.
		/// </summary>
		static Delegate GetFormatMatchTemplates_arrayBLcom_aware_xm_Templ_arrayBLcom_aware_xm_Templ_Handler ()
		{
			// The Func takes env, this and four references, and returns an int.
			if (cb_formatMatchTemplates_arrayBLcom_aware_xm_Templ_arrayBLcom_aware_xm_Templ_ == null)
				cb_formatMatchTemplates_arrayBLcom_aware_xm_Templ_arrayBLcom_aware_xm_Templ_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, int>) n_FormatMatchTemplates_arrayBLcom_aware_xm_Templ_arrayBLcom_aware_xm_Templ_);
			return cb_formatMatchTemplates_arrayBLcom_aware_xm_Templ_arrayBLcom_aware_xm_Templ_;
		}

		/// <summary>
		/// Java-to-managed entry. Both arrays are copied into managed memory, both Templ references
		/// are wrapped, and both arrays are written back after the virtual call.
		/// </summary>
		static int n_FormatMatchTemplates_arrayBLcom_aware_xm_Templ_arrayBLcom_aware_xm_Templ_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3)
		{
			global::Com.Aware.XM.XMJNI __this = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.XMJNI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Managed copy of the first array.
			byte[]? p0 = (byte[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			global::Com.Aware.XM.Templ? p1 = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Templ> (native_p1, JniHandleOwnership.DoNotTransfer)!;
			// Managed copy of the second array.
			byte[]? p2 = (byte[]?) JNIEnv.GetArray (native_p2, JniHandleOwnership.DoNotTransfer, typeof (byte));
			global::Com.Aware.XM.Templ? p3 = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Templ> (native_p3, JniHandleOwnership.DoNotTransfer)!;
			// The result is held while the copy-back runs.
			int __ret = __this.FormatMatchTemplates (p0, p1, p2, p3);
			// Returns the override's changes to p0 to the Java caller.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			// Returns the override's changes to p2 to the Java caller.
			if (p2 != null)
				JNIEnv.CopyArray (p2, native_p2);
			return __ret;
		}

		/// <summary>
		/// Cached method id for formatMatchTemplates.
		/// </summary>
		static IntPtr id_formatMatchTemplates_arrayBLcom_aware_xm_Templ_arrayBLcom_aware_xm_Templ_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='XMJNI']/method[@name='formatMatchTemplates' and count(parameter)=4 and parameter[1][@type='byte[]'] and parameter[2][@type='com.aware.xm.Templ'] and parameter[3][@type='byte[]'] and parameter[4][@type='com.aware.xm.Templ']]"
		[Register ("formatMatchTemplates", "([BLcom/aware/xm/Templ;[BLcom/aware/xm/Templ;)I", "GetFormatMatchTemplates_arrayBLcom_aware_xm_Templ_arrayBLcom_aware_xm_Templ_Handler")]
		public virtual unsafe int FormatMatchTemplates (byte[]? p0, global::Com.Aware.XM.Templ? p1, byte[]? p2, global::Com.Aware.XM.Templ? p3)
		{
			// Resolved once per process.
			if (id_formatMatchTemplates_arrayBLcom_aware_xm_Templ_arrayBLcom_aware_xm_Templ_ == IntPtr.Zero)
				id_formatMatchTemplates_arrayBLcom_aware_xm_Templ_arrayBLcom_aware_xm_Templ_ = JNIEnv.GetMethodID (class_ref, "formatMatchTemplates", "([BLcom/aware/xm/Templ;[BLcom/aware/xm/Templ;)I");
			// Java copy of p0.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			// Java copy of p2. Only the array arguments need new Java objects; the Templ arguments
			// are already Java peers.
			IntPtr native_p2 = JNIEnv.NewArray (p2);
			try {
				// Slot order follows "([BLcom/aware/xm/Templ;[BLcom/aware/xm/Templ;)I": array,
				// Templ, array, Templ.
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (native_p2);
				__args [3] = new JValue (p3);
				// Returns the Java int directly and pins the subclass path to the XMJNI Java body.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_formatMatchTemplates_arrayBLcom_aware_xm_Templ_arrayBLcom_aware_xm_Templ_, __args);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "formatMatchTemplates", "([BLcom/aware/xm/Templ;[BLcom/aware/xm/Templ;)I"), __args);
			} finally {
				// Copies Java-side changes back into p0 and frees its temporary array. Skipped for
				// a null p0.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
				// Does the same for p2, independently of p0.
				if (p2 != null) {
					JNIEnv.CopyArray (native_p2, p2);
					JNIEnv.DeleteLocalRef (native_p2);
				}
			}
		}

		/// <summary>
		/// Delegate for the getCoreDeltaValue callback.
		/// </summary>
		static Delegate? cb_getCoreDeltaValue_Lcom_aware_xm_Cdprop_I;
		/// <summary>
		/// Handler named in the Register attribute on GetCoreDeltaValue.
		/// </summary>
		static Delegate GetGetCoreDeltaValue_Lcom_aware_xm_Cdprop_IHandler ()
		{
			// The Func takes env, this, a Cdprop reference and an int, and returns an int.
			if (cb_getCoreDeltaValue_Lcom_aware_xm_Cdprop_I == null)
				cb_getCoreDeltaValue_Lcom_aware_xm_Cdprop_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, int>) n_GetCoreDeltaValue_Lcom_aware_xm_Cdprop_I);
			return cb_getCoreDeltaValue_Lcom_aware_xm_Cdprop_I;
		}

		/// <summary>
		/// Java-to-managed entry. It wraps the Cdprop reference, passes the int through, and
		/// returns the virtual GetCoreDeltaValue result.
		/// </summary>
		static int n_GetCoreDeltaValue_Lcom_aware_xm_Cdprop_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::Com.Aware.XM.XMJNI __this = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.XMJNI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// DoNotTransfer leaves the Cdprop reference owned by the Java caller.
			global::Com.Aware.XM.Cdprop? p0 = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Cdprop> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			int __ret = __this.GetCoreDeltaValue (p0, p1);
			return __ret;
		}

		/// <summary>
		/// Cached method id for getCoreDeltaValue.
		/// </summary>
		static IntPtr id_getCoreDeltaValue_Lcom_aware_xm_Cdprop_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='XMJNI']/method[@name='getCoreDeltaValue' and count(parameter)=2 and parameter[1][@type='com.aware.xm.Cdprop'] and parameter[2][@type='int']]"
		[Register ("getCoreDeltaValue", "(Lcom/aware/xm/Cdprop;I)I", "GetGetCoreDeltaValue_Lcom_aware_xm_Cdprop_IHandler")]
		public virtual unsafe int GetCoreDeltaValue (global::Com.Aware.XM.Cdprop? p0, int p1)
		{
			// Resolved on first use.
			if (id_getCoreDeltaValue_Lcom_aware_xm_Cdprop_I == IntPtr.Zero)
				id_getCoreDeltaValue_Lcom_aware_xm_Cdprop_I = JNIEnv.GetMethodID (class_ref, "getCoreDeltaValue", "(Lcom/aware/xm/Cdprop;I)I");
			// No temporary Java objects are made here, because the Cdprop is already a Java peer
			// and the int is a primitive.
			try {
				// Slot 0 is the Cdprop reference and slot 1 the int, as in
				// "(Lcom/aware/xm/Cdprop;I)I".
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// The int result is returned as is.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_getCoreDeltaValue_Lcom_aware_xm_Cdprop_I, __args);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCoreDeltaValue", "(Lcom/aware/xm/Cdprop;I)I"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the getErrorCode callback.
		/// </summary>
		static Delegate? cb_getErrorCode_I;
		/// <summary>
		/// Handler named in the Register attribute on GetErrorCode.
		/// </summary>
		static Delegate GetGetErrorCode_IHandler ()
		{
			// The Func maps an int argument to an int result.
			if (cb_getErrorCode_I == null)
				cb_getErrorCode_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int>) n_GetErrorCode_I);
			return cb_getErrorCode_I;
		}

		/// <summary>
		/// Forwards the int argument straight to the virtual GetErrorCode; neither side needs
		/// conversion.
		/// </summary>
		static int n_GetErrorCode_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Aware.XM.XMJNI __this = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.XMJNI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.GetErrorCode (p0);
		}

		/// <summary>
		/// Cached method id for getErrorCode with signature "(I)I".
		/// </summary>
		static IntPtr id_getErrorCode_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='XMJNI']/method[@name='getErrorCode' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getErrorCode", "(I)I", "GetGetErrorCode_IHandler")]
		public virtual unsafe int GetErrorCode (int p0)
		{
			// Resolved once.
			if (id_getErrorCode_I == IntPtr.Zero)
				id_getErrorCode_I = JNIEnv.GetMethodID (class_ref, "getErrorCode", "(I)I");
			try {
				// One slot holding p0 as a JNI int.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// The Java int comes back unchanged.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_getErrorCode_I, __args);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getErrorCode", "(I)I"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the getErrorDescription callback.
		/// </summary>
		static Delegate? cb_getErrorDescription_I;
		/// <summary>
		/// Handler named in the Register attribute on GetErrorDescription.
		/// </summary>
		static Delegate GetGetErrorDescription_IHandler ()
		{
			// The Func takes an int and returns a jstring reference.
			if (cb_getErrorDescription_I == null)
				cb_getErrorDescription_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetErrorDescription_I);
			return cb_getErrorDescription_I;
		}

		/// <summary>
		/// Java-to-managed entry. The virtual GetErrorDescription result becomes a Java string
		/// through NewString.
		/// </summary>
		static IntPtr n_GetErrorDescription_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Aware.XM.XMJNI __this = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.XMJNI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.GetErrorDescription (p0));
		}

		/// <summary>
		/// Cached method id for getErrorDescription.
		/// </summary>
		static IntPtr id_getErrorDescription_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='XMJNI']/method[@name='getErrorDescription' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getErrorDescription", "(I)Ljava/lang/String;", "GetGetErrorDescription_IHandler")]
		public virtual unsafe string? GetErrorDescription (int p0)
		{
			// Looked up the first time only.
			if (id_getErrorDescription_I == IntPtr.Zero)
				id_getErrorDescription_I = JNIEnv.GetMethodID (class_ref, "getErrorDescription", "(I)Ljava/lang/String;");
			try {
				// One slot with the int argument.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// GetString copies the returned Java string and releases its local reference
				// through TransferLocalRef.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getErrorDescription_I, __args), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getErrorDescription", "(I)Ljava/lang/String;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the getErrorDetails callback.
		/// </summary>
		static Delegate? cb_getErrorDetails_I;
		/// <summary>
		/// Handler named in the Register attribute on GetErrorDetails.
		/// </summary>
		static Delegate GetGetErrorDetails_IHandler ()
		{
			// Same shape as the description callback: an int in and a jstring out.
			if (cb_getErrorDetails_I == null)
				cb_getErrorDetails_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetErrorDetails_I);
			return cb_getErrorDetails_I;
		}

		/// <summary>
		/// Converts the managed string from the virtual GetErrorDetails into a Java string for the
		/// caller.
		/// </summary>
		static IntPtr n_GetErrorDetails_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Aware.XM.XMJNI __this = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.XMJNI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.GetErrorDetails (p0));
		}

		/// <summary>
		/// Cached method id for getErrorDetails.
		/// </summary>
		static IntPtr id_getErrorDetails_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='XMJNI']/method[@name='getErrorDetails' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getErrorDetails", "(I)Ljava/lang/String;", "GetGetErrorDetails_IHandler")]
		public virtual unsafe string? GetErrorDetails (int p0)
		{
			// Resolved on the first call.
			if (id_getErrorDetails_I == IntPtr.Zero)
				id_getErrorDetails_I = JNIEnv.GetMethodID (class_ref, "getErrorDetails", "(I)Ljava/lang/String;");
			try {
				// Single int slot.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// The Java string result is copied to .NET and its reference released.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getErrorDetails_I, __args), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getErrorDetails", "(I)Ljava/lang/String;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the getErrorName callback.
		/// </summary>
		static Delegate? cb_getErrorName_I;
		/// <summary>
		/// Handler named in the Register attribute on GetErrorName.
		/// </summary>
		static Delegate GetGetErrorName_IHandler ()
		{
			// The Func maps an int to a jstring reference.
			if (cb_getErrorName_I == null)
				cb_getErrorName_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetErrorName_I);
			return cb_getErrorName_I;
		}

		/// <summary>
		/// Forwards to the virtual GetErrorName and wraps its string for Java.
		/// </summary>
		static IntPtr n_GetErrorName_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Aware.XM.XMJNI __this = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.XMJNI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.GetErrorName (p0));
		}

		/// <summary>
		/// Cached method id for getErrorName.
		/// </summary>
		static IntPtr id_getErrorName_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='XMJNI']/method[@name='getErrorName' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getErrorName", "(I)Ljava/lang/String;", "GetGetErrorName_IHandler")]
		public virtual unsafe string? GetErrorName (int p0)
		{
			// Resolved once.
			if (id_getErrorName_I == IntPtr.Zero)
				id_getErrorName_I = JNIEnv.GetMethodID (class_ref, "getErrorName", "(I)Ljava/lang/String;");
			try {
				// One slot holding the int argument.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Returns a .NET copy of the Java string, or null; the local reference is released
				// in the conversion.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getErrorName_I, __args), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getErrorName", "(I)Ljava/lang/String;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the getFormattedImage callback.
		/// </summary>
		static Delegate? cb_getFormattedImage_Lcom_aware_xm_Ifmt_;
		/// <summary>
		/// Handler named in the Register attribute on GetFormattedImage.
		/// </summary>
		static Delegate GetGetFormattedImage_Lcom_aware_xm_Ifmt_Handler ()
		{
			// The Func takes an Ifmt reference and returns an array reference.
			if (cb_getFormattedImage_Lcom_aware_xm_Ifmt_ == null)
				cb_getFormattedImage_Lcom_aware_xm_Ifmt_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetFormattedImage_Lcom_aware_xm_Ifmt_);
			return cb_getFormattedImage_Lcom_aware_xm_Ifmt_;
		}

		/// <summary>
		/// Java-to-managed entry. It wraps the Ifmt argument and turns the byte[] from the virtual
		/// GetFormattedImage into a new Java array.
		/// </summary>
		static IntPtr n_GetFormattedImage_Lcom_aware_xm_Ifmt_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Aware.XM.XMJNI __this = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.XMJNI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wrapped without taking ownership of the caller's reference.
			global::Com.Aware.XM.Ifmt? p0 = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Ifmt> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewArray (__this.GetFormattedImage (p0));
		}

		/// <summary>
		/// Cached method id for getFormattedImage.
		/// </summary>
		static IntPtr id_getFormattedImage_Lcom_aware_xm_Ifmt_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='XMJNI']/method[@name='getFormattedImage' and count(parameter)=1 and parameter[1][@type='com.aware.xm.Ifmt']]"
		[Register ("getFormattedImage", "(Lcom/aware/xm/Ifmt;)[B", "GetGetFormattedImage_Lcom_aware_xm_Ifmt_Handler")]
		public virtual unsafe byte[]? GetFormattedImage (global::Com.Aware.XM.Ifmt? p0)
		{
			// Resolved on first use.
			if (id_getFormattedImage_Lcom_aware_xm_Ifmt_ == IntPtr.Zero)
				id_getFormattedImage_Lcom_aware_xm_Ifmt_ = JNIEnv.GetMethodID (class_ref, "getFormattedImage", "(Lcom/aware/xm/Ifmt;)[B");
			// No temporary objects, because the only argument is an existing Java peer.
			try {
				// One slot holding the Ifmt reference.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// The returned Java array is copied into a new byte[]; a 4-byte Java result
				// becomes a separate 4-byte managed array.
				if (GetType () == ThresholdType)
					return (byte[]?) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getFormattedImage_Lcom_aware_xm_Ifmt_, __args), JniHandleOwnership.TransferLocalRef, typeof (byte));
				else
					return (byte[]?) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFormattedImage", "(Lcom/aware/xm/Ifmt;)[B"), __args), JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the getImageValue callback.
		/// </summary>
		static Delegate? cb_getImageValue_Lcom_aware_xm_Iprop_;
		/// <summary>
		/// Handler named in the Register attribute on GetImageValue.
		/// </summary>
		static Delegate GetGetImageValue_Lcom_aware_xm_Iprop_Handler ()
		{
			// The Func takes an Iprop reference and returns an int.
			if (cb_getImageValue_Lcom_aware_xm_Iprop_ == null)
				cb_getImageValue_Lcom_aware_xm_Iprop_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_GetImageValue_Lcom_aware_xm_Iprop_);
			return cb_getImageValue_Lcom_aware_xm_Iprop_;
		}

		/// <summary>
		/// Wraps the Iprop argument and returns the virtual GetImageValue result.
		/// </summary>
		static int n_GetImageValue_Lcom_aware_xm_Iprop_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Aware.XM.XMJNI __this = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.XMJNI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Aware.XM.Iprop? p0 = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Iprop> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			int __ret = __this.GetImageValue (p0);
			return __ret;
		}

		/// <summary>
		/// Cached method id for getImageValue.
		/// </summary>
		static IntPtr id_getImageValue_Lcom_aware_xm_Iprop_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='XMJNI']/method[@name='getImageValue' and count(parameter)=1 and parameter[1][@type='com.aware.xm.Iprop']]"
		[Register ("getImageValue", "(Lcom/aware/xm/Iprop;)I", "GetGetImageValue_Lcom_aware_xm_Iprop_Handler")]
		public virtual unsafe int GetImageValue (global::Com.Aware.XM.Iprop? p0)
		{
			// Resolved once.
			if (id_getImageValue_Lcom_aware_xm_Iprop_ == IntPtr.Zero)
				id_getImageValue_Lcom_aware_xm_Iprop_ = JNIEnv.GetMethodID (class_ref, "getImageValue", "(Lcom/aware/xm/Iprop;)I");
			try {
				// One slot holding the Iprop reference.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// The int comes straight back from Java.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_getImageValue_Lcom_aware_xm_Iprop_, __args);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getImageValue", "(Lcom/aware/xm/Iprop;)I"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the getMinutiaValue callback.
		/// </summary>
		static Delegate? cb_getMinutiaValue_Lcom_aware_xm_Mprop_I;
		/// <summary>
		/// Handler named in the Register attribute on GetMinutiaValue.
		/// </summary>
		static Delegate GetGetMinutiaValue_Lcom_aware_xm_Mprop_IHandler ()
		{
			// The Func takes an Mprop reference and an int, and returns an int.
			if (cb_getMinutiaValue_Lcom_aware_xm_Mprop_I == null)
				cb_getMinutiaValue_Lcom_aware_xm_Mprop_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, int>) n_GetMinutiaValue_Lcom_aware_xm_Mprop_I);
			return cb_getMinutiaValue_Lcom_aware_xm_Mprop_I;
		}

		/// <summary>
		/// Java-to-managed entry. It wraps the Mprop reference, passes the int unchanged and
		/// returns the override's int.
		/// </summary>
		static int n_GetMinutiaValue_Lcom_aware_xm_Mprop_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::Com.Aware.XM.XMJNI __this = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.XMJNI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Aware.XM.Mprop? p0 = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Mprop> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			int __ret = __this.GetMinutiaValue (p0, p1);
			return __ret;
		}

		/// <summary>
		/// Cached method id for getMinutiaValue.
		/// </summary>
		static IntPtr id_getMinutiaValue_Lcom_aware_xm_Mprop_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='XMJNI']/method[@name='getMinutiaValue' and count(parameter)=2 and parameter[1][@type='com.aware.xm.Mprop'] and parameter[2][@type='int']]"
		[Register ("getMinutiaValue", "(Lcom/aware/xm/Mprop;I)I", "GetGetMinutiaValue_Lcom_aware_xm_Mprop_IHandler")]
		public virtual unsafe int GetMinutiaValue (global::Com.Aware.XM.Mprop? p0, int p1)
		{
			// Resolved on first use.
			if (id_getMinutiaValue_Lcom_aware_xm_Mprop_I == IntPtr.Zero)
				id_getMinutiaValue_Lcom_aware_xm_Mprop_I = JNIEnv.GetMethodID (class_ref, "getMinutiaValue", "(Lcom/aware/xm/Mprop;I)I");
			try {
				// Slot 0 holds the Mprop reference and slot 1 the int, in signature order.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// The int result is returned unchanged.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_getMinutiaValue_Lcom_aware_xm_Mprop_I, __args);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMinutiaValue", "(Lcom/aware/xm/Mprop;I)I"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the getNumFingerViews callback.
		/// </summary>
		static Delegate? cb_getNumFingerViews_arrayBLcom_aware_xm_Templ_;
		/// <summary>
		/// Handler named in the Register attribute on GetNumFingerViews.
		/// </summary>
		static Delegate GetGetNumFingerViews_arrayBLcom_aware_xm_Templ_Handler ()
		{
			// The Func takes an array reference and a Templ reference, and returns an int.
			if (cb_getNumFingerViews_arrayBLcom_aware_xm_Templ_ == null)
				cb_getNumFingerViews_arrayBLcom_aware_xm_Templ_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, int>) n_GetNumFingerViews_arrayBLcom_aware_xm_Templ_);
			return cb_getNumFingerViews_arrayBLcom_aware_xm_Templ_;
		}

		/// <summary>
		/// Java-to-managed entry. The array is copied in and written back after the virtual call,
		/// and the Templ is only wrapped.
		/// </summary>
		static int n_GetNumFingerViews_arrayBLcom_aware_xm_Templ_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Aware.XM.XMJNI __this = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.XMJNI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Managed copy of the Java bytes.
			byte[]? p0 = (byte[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			global::Com.Aware.XM.Templ? p1 = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Templ> (native_p1, JniHandleOwnership.DoNotTransfer)!;
			int __ret = __this.GetNumFingerViews (p0, p1);
			// Copies the override's changes back to the Java array, unless p0 is null.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}

		/// <summary>
		/// Cached method id for getNumFingerViews.
		/// </summary>
		static IntPtr id_getNumFingerViews_arrayBLcom_aware_xm_Templ_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='XMJNI']/method[@name='getNumFingerViews' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='com.aware.xm.Templ']]"
		[Register ("getNumFingerViews", "([BLcom/aware/xm/Templ;)I", "GetGetNumFingerViews_arrayBLcom_aware_xm_Templ_Handler")]
		public virtual unsafe int GetNumFingerViews (byte[]? p0, global::Com.Aware.XM.Templ? p1)
		{
			// Resolved once.
			if (id_getNumFingerViews_arrayBLcom_aware_xm_Templ_ == IntPtr.Zero)
				id_getNumFingerViews_arrayBLcom_aware_xm_Templ_ = JNIEnv.GetMethodID (class_ref, "getNumFingerViews", "([BLcom/aware/xm/Templ;)I");
			// Java copy of p0 for the call.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				// Slot 0 holds the array reference and slot 1 the Templ reference.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				// Returns the Java int; the subclass path stays on the XMJNI Java body.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_getNumFingerViews_arrayBLcom_aware_xm_Templ_, __args);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getNumFingerViews", "([BLcom/aware/xm/Templ;)I"), __args);
			} finally {
				// Copies back and frees the temporary array, even on failure, when p0 was
				// supplied.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		/// <summary>
		/// Delegate for the getTemplate callback.
		/// </summary>
		static Delegate? cb_getTemplate_Lcom_aware_xm_Templ_;
		/// <summary>
		/// Handler named in the Register attribute on GetTemplate.
		/// </summary>
		static Delegate GetGetTemplate_Lcom_aware_xm_Templ_Handler ()
		{
			// The Func takes a Templ reference and returns an array reference.
			if (cb_getTemplate_Lcom_aware_xm_Templ_ == null)
				cb_getTemplate_Lcom_aware_xm_Templ_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetTemplate_Lcom_aware_xm_Templ_);
			return cb_getTemplate_Lcom_aware_xm_Templ_;
		}

		/// <summary>
		/// Java-to-managed entry. It wraps the Templ and converts the managed result into a new
		/// Java array.
		/// </summary>
		static IntPtr n_GetTemplate_Lcom_aware_xm_Templ_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Aware.XM.XMJNI __this = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.XMJNI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Aware.XM.Templ? p0 = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Templ> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewArray (__this.GetTemplate (p0));
		}

		/// <summary>
		/// Cached method id for getTemplate.
		/// </summary>
		static IntPtr id_getTemplate_Lcom_aware_xm_Templ_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='XMJNI']/method[@name='getTemplate' and count(parameter)=1 and parameter[1][@type='com.aware.xm.Templ']]"
		[Register ("getTemplate", "(Lcom/aware/xm/Templ;)[B", "GetGetTemplate_Lcom_aware_xm_Templ_Handler")]
		public virtual unsafe byte[]? GetTemplate (global::Com.Aware.XM.Templ? p0)
		{
			// Resolved the first time only.
			if (id_getTemplate_Lcom_aware_xm_Templ_ == IntPtr.Zero)
				id_getTemplate_Lcom_aware_xm_Templ_ = JNIEnv.GetMethodID (class_ref, "getTemplate", "(Lcom/aware/xm/Templ;)[B");
			try {
				// Single slot with the Templ reference.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Copies the returned Java array into a new byte[] and releases the Java
				// reference.
				if (GetType () == ThresholdType)
					return (byte[]?) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getTemplate_Lcom_aware_xm_Templ_, __args), JniHandleOwnership.TransferLocalRef, typeof (byte));
				else
					return (byte[]?) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTemplate", "(Lcom/aware/xm/Templ;)[B"), __args), JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the match callback.
		/// </summary>
		static Delegate? cb_match_arrayB;
		/// <summary>
		/// Handler named in the Register attribute on Match.
		/// </summary>
		static Delegate GetMatch_arrayBHandler ()
		{
			// The Func takes one array reference and returns an int.
			if (cb_match_arrayB == null)
				cb_match_arrayB = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_Match_arrayB);
			return cb_match_arrayB;
		}

		/// <summary>
		/// Java-to-managed entry. It copies the Java array in, runs the virtual Match, and copies
		/// the array back before returning the int.
		/// </summary>
		static int n_Match_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Aware.XM.XMJNI __this = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.XMJNI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The override receives a managed copy of the bytes.
			byte[]? p0 = (byte[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			int __ret = __this.Match (p0);
			// Changes the override made reach the Java caller's array.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}

		/// <summary>
		/// Cached method id for match with signature "([B)I".
		/// </summary>
		static IntPtr id_match_arrayB;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='XMJNI']/method[@name='match' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("match", "([B)I", "GetMatch_arrayBHandler")]
		public virtual unsafe int Match (byte[]? p0)
		{
			// Resolved once.
			if (id_match_arrayB == IntPtr.Zero)
				id_match_arrayB = JNIEnv.GetMethodID (class_ref, "match", "([B)I");
			// Java copy of p0; a 3-byte caller array becomes a 3-element Java array.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				// One slot holding the array reference.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// The int result is returned directly.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_match_arrayB, __args);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "match", "([B)I"), __args);
			} finally {
				// Writes the Java method's changes back into p0 and deletes the temporary array;
				// nothing happens for a null p0.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		/// <summary>
		/// Delegate for the matchFile callback.
		/// </summary>
		static Delegate? cb_matchFile_Ljava_lang_String_;
		/// <summary>
		/// Handler named in the Register attribute on MatchFile.
		/// </summary>
		static Delegate GetMatchFile_Ljava_lang_String_Handler ()
		{
			// The Func takes a string reference and returns an int.
			if (cb_matchFile_Ljava_lang_String_ == null)
				cb_matchFile_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_MatchFile_Ljava_lang_String_);
			return cb_matchFile_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed entry. It reads the string and returns the virtual MatchFile result,
		/// with no copy-back because strings cannot change.
		/// </summary>
		static int n_MatchFile_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Aware.XM.XMJNI __this = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.XMJNI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.MatchFile (p0);
			return __ret;
		}

		/// <summary>
		/// Cached method id for matchFile.
		/// </summary>
		static IntPtr id_matchFile_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='XMJNI']/method[@name='matchFile' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("matchFile", "(Ljava/lang/String;)I", "GetMatchFile_Ljava_lang_String_Handler")]
		public virtual unsafe int MatchFile (string? p0)
		{
			// Resolved on first use.
			if (id_matchFile_Ljava_lang_String_ == IntPtr.Zero)
				id_matchFile_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "matchFile", "(Ljava/lang/String;)I");
			// Temporary Java string for p0.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// One slot holding the string reference.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// The int comes back unconverted.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_matchFile_Ljava_lang_String_, __args);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "matchFile", "(Ljava/lang/String;)I"), __args);
			} finally {
				// Releases the temporary string whether the call succeeded or threw.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Delegate for the matchTemplateFiles callback.
		/// </summary>
		static Delegate? cb_matchTemplateFiles_Ljava_lang_String_Ljava_lang_String_;
		/// <summary>
		/// Handler named in the Register attribute on MatchTemplateFiles.
		/// </summary>
		static Delegate GetMatchTemplateFiles_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			// The Func takes two string references and returns an int.
			if (cb_matchTemplateFiles_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_matchTemplateFiles_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, int>) n_MatchTemplateFiles_Ljava_lang_String_Ljava_lang_String_);
			return cb_matchTemplateFiles_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Reads both Java strings as .NET copies and forwards them to the virtual
		/// MatchTemplateFiles.
		/// </summary>
		static int n_MatchTemplateFiles_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Aware.XM.XMJNI __this = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.XMJNI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.MatchTemplateFiles (p0, p1);
			return __ret;
		}

		/// <summary>
		/// Cached method id for matchTemplateFiles.
		/// </summary>
		static IntPtr id_matchTemplateFiles_Ljava_lang_String_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='XMJNI']/method[@name='matchTemplateFiles' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("matchTemplateFiles", "(Ljava/lang/String;Ljava/lang/String;)I", "GetMatchTemplateFiles_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe int MatchTemplateFiles (string? p0, string? p1)
		{
			// Resolved once.
			if (id_matchTemplateFiles_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_matchTemplateFiles_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "matchTemplateFiles", "(Ljava/lang/String;Ljava/lang/String;)I");
			// Java string for the first argument.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Java string for the second argument.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// Slot 0 holds p0's string reference and slot 1 p1's.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				// The int result is returned directly.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_matchTemplateFiles_Ljava_lang_String_Ljava_lang_String_, __args);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "matchTemplateFiles", "(Ljava/lang/String;Ljava/lang/String;)I"), __args);
			} finally {
				// Frees the first temporary string.
				JNIEnv.DeleteLocalRef (native_p0);
				// Frees the second; both deletions run in the finally block.
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Delegate for the matchTemplates callback.
		/// </summary>
		static Delegate? cb_matchTemplates_arrayBarrayB;
		/// <summary>
		/// Handler named in the Register attribute on MatchTemplates.
		/// </summary>
		static Delegate GetMatchTemplates_arrayBarrayBHandler ()
		{
			// The Func takes two array references and returns an int.
			if (cb_matchTemplates_arrayBarrayB == null)
				cb_matchTemplates_arrayBarrayB = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, int>) n_MatchTemplates_arrayBarrayB);
			return cb_matchTemplates_arrayBarrayB;
		}

		/// <summary>
		/// Java-to-managed entry. Both arrays are copied in, the virtual MatchTemplates runs, and
		/// each non-null array is copied back.
		/// </summary>
		static int n_MatchTemplates_arrayBarrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Aware.XM.XMJNI __this = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.XMJNI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Managed copy of the first Java array.
			byte[]? p0 = (byte[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// Managed copy of the second Java array.
			byte[]? p1 = (byte[]?) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (byte));
			int __ret = __this.MatchTemplates (p0, p1);
			// Writes changes to p0 back to Java.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			// Writes changes to p1 back to Java.
			if (p1 != null)
				JNIEnv.CopyArray (p1, native_p1);
			return __ret;
		}

		/// <summary>
		/// Cached method id for matchTemplates.
		/// </summary>
		static IntPtr id_matchTemplates_arrayBarrayB;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='XMJNI']/method[@name='matchTemplates' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='byte[]']]"
		[Register ("matchTemplates", "([B[B)I", "GetMatchTemplates_arrayBarrayBHandler")]
		public virtual unsafe int MatchTemplates (byte[]? p0, byte[]? p1)
		{
			// Resolved on first use.
			if (id_matchTemplates_arrayBarrayB == IntPtr.Zero)
				id_matchTemplates_arrayBarrayB = JNIEnv.GetMethodID (class_ref, "matchTemplates", "([B[B)I");
			// Java copy of p0.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			// Java copy of p1; both are filled in before the call.
			IntPtr native_p1 = JNIEnv.NewArray (p1);
			try {
				// Two slots, both array references, in argument order.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				// The int result passes through unchanged.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_matchTemplates_arrayBarrayB, __args);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "matchTemplates", "([B[B)I"), __args);
			} finally {
				// Copies Java-side changes into p0 and frees its array when p0 is not null.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
				// Does the same for p1, checked independently of p0.
				if (p1 != null) {
					JNIEnv.CopyArray (native_p1, p1);
					JNIEnv.DeleteLocalRef (native_p1);
				}
			}
		}

		/// <summary>
		/// Delegate for the readImage callback.
		/// </summary>
		static Delegate? cb_readImage_Ljava_lang_String_;
		/// <summary>
		/// Handler named in the Register attribute on ReadImage.
		/// </summary>
		static Delegate GetReadImage_Ljava_lang_String_Handler ()
		{
			// The Func takes a string reference and returns an int.
			if (cb_readImage_Ljava_lang_String_ == null)
				cb_readImage_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_ReadImage_Ljava_lang_String_);
			return cb_readImage_Ljava_lang_String_;
		}

		/// <summary>
		/// Forwards a Java call of readImage with its string argument to the virtual ReadImage.
		/// </summary>
		static int n_ReadImage_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Aware.XM.XMJNI __this = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.XMJNI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.ReadImage (p0);
			return __ret;
		}

		/// <summary>
		/// Cached method id for readImage.
		/// </summary>
		static IntPtr id_readImage_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='XMJNI']/method[@name='readImage' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("readImage", "(Ljava/lang/String;)I", "GetReadImage_Ljava_lang_String_Handler")]
		public virtual unsafe int ReadImage (string? p0)
		{
			// Resolved once.
			if (id_readImage_Ljava_lang_String_ == IntPtr.Zero)
				id_readImage_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "readImage", "(Ljava/lang/String;)I");
			// Temporary Java string for the path argument.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// One slot holding the string reference.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// The int result is returned unchanged.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_readImage_Ljava_lang_String_, __args);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "readImage", "(Ljava/lang/String;)I"), __args);
			} finally {
				// Deletes the temporary string in every case.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Delegate for the readImageRaw callback.
		/// </summary>
		static Delegate? cb_readImageRaw_IIILjava_lang_String_;
		/// <summary>
		/// Handler named in the Register attribute on ReadImageRaw.
		/// </summary>
		static Delegate GetReadImageRaw_IIILjava_lang_String_Handler ()
		{
			// The Func takes three ints and a string reference, and returns an int, matching
			// "(IIILjava/lang/String;)I".
			if (cb_readImageRaw_IIILjava_lang_String_ == null)
				cb_readImageRaw_IIILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, int, IntPtr, int>) n_ReadImageRaw_IIILjava_lang_String_);
			return cb_readImageRaw_IIILjava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed entry. The three ints arrive as they are, and only the string needs
		/// conversion.
		/// </summary>
		static int n_ReadImageRaw_IIILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2, IntPtr native_p3)
		{
			global::Com.Aware.XM.XMJNI __this = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.XMJNI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p3 = JNIEnv.GetString (native_p3, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.ReadImageRaw (p0, p1, p2, p3);
			return __ret;
		}

		/// <summary>
		/// Cached method id for readImageRaw.
		/// </summary>
		static IntPtr id_readImageRaw_IIILjava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='XMJNI']/method[@name='readImageRaw' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='java.lang.String']]"
		[Register ("readImageRaw", "(IIILjava/lang/String;)I", "GetReadImageRaw_IIILjava_lang_String_Handler")]
		public virtual unsafe int ReadImageRaw (int p0, int p1, int p2, string? p3)
		{
			// Resolved on first use.
			if (id_readImageRaw_IIILjava_lang_String_ == IntPtr.Zero)
				id_readImageRaw_IIILjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "readImageRaw", "(IIILjava/lang/String;)I");
			// Only the string argument needs a temporary Java object.
			IntPtr native_p3 = JNIEnv.NewString (p3);
			try {
				// For a call ReadImageRaw(1, 2, 3, s), slots 0 to 2 hold 1, 2 and 3 as JNI ints
				// and slot 3 holds the Java string made from s.
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (native_p3);
				// The int result is returned as is.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_readImageRaw_IIILjava_lang_String_, __args);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "readImageRaw", "(IIILjava/lang/String;)I"), __args);
			} finally {
				// Frees the temporary string even when the call throws.
				JNIEnv.DeleteLocalRef (native_p3);
			}
		}

		/// <summary>
		/// Delegate for the readInputTemplate callback.
		/// </summary>
		static Delegate? cb_readInputTemplate_Ljava_lang_String_Lcom_aware_xm_Templ_;
		/// <summary>
		/// Handler named in the Register attribute on ReadInputTemplate.
		/// </summary>
		static Delegate GetReadInputTemplate_Ljava_lang_String_Lcom_aware_xm_Templ_Handler ()
		{
			// The Func takes a string reference and a Templ reference, and returns an int.
			if (cb_readInputTemplate_Ljava_lang_String_Lcom_aware_xm_Templ_ == null)
				cb_readInputTemplate_Ljava_lang_String_Lcom_aware_xm_Templ_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, int>) n_ReadInputTemplate_Ljava_lang_String_Lcom_aware_xm_Templ_);
			return cb_readInputTemplate_Ljava_lang_String_Lcom_aware_xm_Templ_;
		}

		/// <summary>
		/// Java-to-managed entry. It reads the string, wraps the Templ, and returns the virtual
		/// ReadInputTemplate result.
		/// </summary>
		static int n_ReadInputTemplate_Ljava_lang_String_Lcom_aware_xm_Templ_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Aware.XM.XMJNI __this = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.XMJNI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Aware.XM.Templ? p1 = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Templ> (native_p1, JniHandleOwnership.DoNotTransfer)!;
			int __ret = __this.ReadInputTemplate (p0, p1);
			return __ret;
		}

		/// <summary>
		/// Cached method id for readInputTemplate.
		/// </summary>
		static IntPtr id_readInputTemplate_Ljava_lang_String_Lcom_aware_xm_Templ_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='XMJNI']/method[@name='readInputTemplate' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.aware.xm.Templ']]"
		[Register ("readInputTemplate", "(Ljava/lang/String;Lcom/aware/xm/Templ;)I", "GetReadInputTemplate_Ljava_lang_String_Lcom_aware_xm_Templ_Handler")]
		public virtual unsafe int ReadInputTemplate (string? p0, global::Com.Aware.XM.Templ? p1)
		{
			// Resolved once.
			if (id_readInputTemplate_Ljava_lang_String_Lcom_aware_xm_Templ_ == IntPtr.Zero)
				id_readInputTemplate_Ljava_lang_String_Lcom_aware_xm_Templ_ = JNIEnv.GetMethodID (class_ref, "readInputTemplate", "(Ljava/lang/String;Lcom/aware/xm/Templ;)I");
			// Temporary Java string for p0.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// Slot 0 holds the string and slot 1 the Templ, matching the signature order.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				// The int result passes through.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_readInputTemplate_Ljava_lang_String_Lcom_aware_xm_Templ_, __args);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "readInputTemplate", "(Ljava/lang/String;Lcom/aware/xm/Templ;)I"), __args);
			} finally {
				// Deletes the temporary string.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Delegate for the setExtractionMode callback.
		/// </summary>
		static Delegate? cb_setExtractionMode_Lcom_aware_xm_ExtractionMode_;
		/// <summary>
		/// Handler named in the Register attribute on SetExtractionMode.
		/// </summary>
		static Delegate GetSetExtractionMode_Lcom_aware_xm_ExtractionMode_Handler ()
		{
			// The Func takes an ExtractionMode reference and returns an int.
			if (cb_setExtractionMode_Lcom_aware_xm_ExtractionMode_ == null)
				cb_setExtractionMode_Lcom_aware_xm_ExtractionMode_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_SetExtractionMode_Lcom_aware_xm_ExtractionMode_);
			return cb_setExtractionMode_Lcom_aware_xm_ExtractionMode_;
		}

		/// <summary>
		/// Wraps the ExtractionMode reference and forwards it to the virtual SetExtractionMode.
		/// </summary>
		static int n_SetExtractionMode_Lcom_aware_xm_ExtractionMode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Aware.XM.XMJNI __this = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.XMJNI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Aware.XM.ExtractionMode? p0 = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.ExtractionMode> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			int __ret = __this.SetExtractionMode (p0);
			return __ret;
		}

		/// <summary>
		/// Cached method id for setExtractionMode.
		/// </summary>
		static IntPtr id_setExtractionMode_Lcom_aware_xm_ExtractionMode_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='XMJNI']/method[@name='setExtractionMode' and count(parameter)=1 and parameter[1][@type='com.aware.xm.ExtractionMode']]"
		[Register ("setExtractionMode", "(Lcom/aware/xm/ExtractionMode;)I", "GetSetExtractionMode_Lcom_aware_xm_ExtractionMode_Handler")]
		public virtual unsafe int SetExtractionMode (global::Com.Aware.XM.ExtractionMode? p0)
		{
			// Resolved on first use.
			if (id_setExtractionMode_Lcom_aware_xm_ExtractionMode_ == IntPtr.Zero)
				id_setExtractionMode_Lcom_aware_xm_ExtractionMode_ = JNIEnv.GetMethodID (class_ref, "setExtractionMode", "(Lcom/aware/xm/ExtractionMode;)I");
			// Nothing is created for the call, so there is no cleanup.
			try {
				// One slot holding the ExtractionMode reference.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// The int result is returned directly.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_setExtractionMode_Lcom_aware_xm_ExtractionMode_, __args);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setExtractionMode", "(Lcom/aware/xm/ExtractionMode;)I"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the setImage callback.
		/// </summary>
		static Delegate? cb_setImage_arrayB;
		/// <summary>
		/// Handler named in the Register attribute on SetImage.
		/// </summary>
		static Delegate GetSetImage_arrayBHandler ()
		{
			// The Func takes one array reference and returns an int.
			if (cb_setImage_arrayB == null)
				cb_setImage_arrayB = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_SetImage_arrayB);
			return cb_setImage_arrayB;
		}

		/// <summary>
		/// Java-to-managed entry. The array is copied in and written back around the virtual
		/// SetImage call.
		/// </summary>
		static int n_SetImage_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Aware.XM.XMJNI __this = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.XMJNI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Managed copy of the caller's Java bytes.
			byte[]? p0 = (byte[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			int __ret = __this.SetImage (p0);
			// The override's changes reach the Java array unless p0 is null.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}

		/// <summary>
		/// Cached method id for setImage.
		/// </summary>
		static IntPtr id_setImage_arrayB;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='XMJNI']/method[@name='setImage' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("setImage", "([B)I", "GetSetImage_arrayBHandler")]
		public virtual unsafe int SetImage (byte[]? p0)
		{
			// Resolved once.
			if (id_setImage_arrayB == IntPtr.Zero)
				id_setImage_arrayB = JNIEnv.GetMethodID (class_ref, "setImage", "([B)I");
			// Java copy of p0 that the Java method receives.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				// One slot holding the array reference.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// The int result is returned unchanged.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_setImage_arrayB, __args);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setImage", "([B)I"), __args);
			} finally {
				// Copies Java-side changes back into p0 and frees the temporary array, for a
				// non-null p0 only.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		/// <summary>
		/// Delegate for the setImageRaw callback.
		/// </summary>
		static Delegate? cb_setImageRaw_IIIarrayB;
		/// <summary>
		/// Handler named in the Register attribute on SetImageRaw.
		/// </summary>
		static Delegate GetSetImageRaw_IIIarrayBHandler ()
		{
			// The Func takes three ints and an array reference, and returns an int, matching
			// "(III[B)I".
			if (cb_setImageRaw_IIIarrayB == null)
				cb_setImageRaw_IIIarrayB = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, int, IntPtr, int>) n_SetImageRaw_IIIarrayB);
			return cb_setImageRaw_IIIarrayB;
		}

		/// <summary>
		/// Java-to-managed entry. The ints pass through, the array is copied in, and the array is
		/// written back after the virtual call.
		/// </summary>
		static int n_SetImageRaw_IIIarrayB (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2, IntPtr native_p3)
		{
			global::Com.Aware.XM.XMJNI __this = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.XMJNI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Managed copy of the byte argument.
			byte[]? p3 = (byte[]?) JNIEnv.GetArray (native_p3, JniHandleOwnership.DoNotTransfer, typeof (byte));
			int __ret = __this.SetImageRaw (p0, p1, p2, p3);
			// Writes changes to p3 back into the Java caller's array.
			if (p3 != null)
				JNIEnv.CopyArray (p3, native_p3);
			return __ret;
		}

		/// <summary>
		/// Cached method id for setImageRaw.
		/// </summary>
		static IntPtr id_setImageRaw_IIIarrayB;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='XMJNI']/method[@name='setImageRaw' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='byte[]']]"
		[Register ("setImageRaw", "(III[B)I", "GetSetImageRaw_IIIarrayBHandler")]
		public virtual unsafe int SetImageRaw (int p0, int p1, int p2, byte[]? p3)
		{
			// Resolved on first use.
			if (id_setImageRaw_IIIarrayB == IntPtr.Zero)
				id_setImageRaw_IIIarrayB = JNIEnv.GetMethodID (class_ref, "setImageRaw", "(III[B)I");
			// Java copy of p3; the three ints need no temporary objects.
			IntPtr native_p3 = JNIEnv.NewArray (p3);
			try {
				// Slots 0 to 2 hold the ints in order, and slot 3 holds the array reference.
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (native_p3);
				// The int result is returned directly.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_setImageRaw_IIIarrayB, __args);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setImageRaw", "(III[B)I"), __args);
			} finally {
				// Copies Java-side changes back into p3 and frees the array when p3 was supplied.
				if (p3 != null) {
					JNIEnv.CopyArray (native_p3, p3);
					JNIEnv.DeleteLocalRef (native_p3);
				}
			}
		}

		/// <summary>
		/// Delegate for the setImageValue callback.
		/// </summary>
		static Delegate? cb_setImageValue_Lcom_aware_xm_Iprop_I;
		/// <summary>
		/// Handler named in the Register attribute on SetImageValue.
		/// </summary>
		static Delegate GetSetImageValue_Lcom_aware_xm_Iprop_IHandler ()
		{
			// The Func takes an Iprop reference and an int, and returns an int.
			if (cb_setImageValue_Lcom_aware_xm_Iprop_I == null)
				cb_setImageValue_Lcom_aware_xm_Iprop_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, int>) n_SetImageValue_Lcom_aware_xm_Iprop_I);
			return cb_setImageValue_Lcom_aware_xm_Iprop_I;
		}

		/// <summary>
		/// Wraps the Iprop, passes the int, and returns the virtual SetImageValue result.
		/// </summary>
		static int n_SetImageValue_Lcom_aware_xm_Iprop_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::Com.Aware.XM.XMJNI __this = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.XMJNI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Aware.XM.Iprop? p0 = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Iprop> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			int __ret = __this.SetImageValue (p0, p1);
			return __ret;
		}

		/// <summary>
		/// Cached method id for setImageValue.
		/// </summary>
		static IntPtr id_setImageValue_Lcom_aware_xm_Iprop_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='XMJNI']/method[@name='setImageValue' and count(parameter)=2 and parameter[1][@type='com.aware.xm.Iprop'] and parameter[2][@type='int']]"
		[Register ("setImageValue", "(Lcom/aware/xm/Iprop;I)I", "GetSetImageValue_Lcom_aware_xm_Iprop_IHandler")]
		public virtual unsafe int SetImageValue (global::Com.Aware.XM.Iprop? p0, int p1)
		{
			// Resolved once.
			if (id_setImageValue_Lcom_aware_xm_Iprop_I == IntPtr.Zero)
				id_setImageValue_Lcom_aware_xm_Iprop_I = JNIEnv.GetMethodID (class_ref, "setImageValue", "(Lcom/aware/xm/Iprop;I)I");
			try {
				// Slot 0 holds the Iprop reference and slot 1 the int.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// The int result passes through unchanged.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_setImageValue_Lcom_aware_xm_Iprop_I, __args);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setImageValue", "(Lcom/aware/xm/Iprop;I)I"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the setInputTemplate callback.
		/// </summary>
		static Delegate? cb_setInputTemplate_arrayBLcom_aware_xm_Templ_;
		/// <summary>
		/// Handler named in the Register attribute on SetInputTemplate.
		/// </summary>
		static Delegate GetSetInputTemplate_arrayBLcom_aware_xm_Templ_Handler ()
		{
			// The Func takes an array reference and a Templ reference, and returns an int.
			if (cb_setInputTemplate_arrayBLcom_aware_xm_Templ_ == null)
				cb_setInputTemplate_arrayBLcom_aware_xm_Templ_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, int>) n_SetInputTemplate_arrayBLcom_aware_xm_Templ_);
			return cb_setInputTemplate_arrayBLcom_aware_xm_Templ_;
		}

		/// <summary>
		/// Java-to-managed entry. The array is copied in and back around the virtual
		/// SetInputTemplate, and the Templ is only wrapped.
		/// </summary>
		static int n_SetInputTemplate_arrayBLcom_aware_xm_Templ_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Aware.XM.XMJNI __this = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.XMJNI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Managed copy of the Java bytes.
			byte[]? p0 = (byte[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			global::Com.Aware.XM.Templ? p1 = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Templ> (native_p1, JniHandleOwnership.DoNotTransfer)!;
			int __ret = __this.SetInputTemplate (p0, p1);
			// Makes the override's edits visible in the Java array.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}

		/// <summary>
		/// Cached method id for setInputTemplate.
		/// </summary>
		static IntPtr id_setInputTemplate_arrayBLcom_aware_xm_Templ_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='XMJNI']/method[@name='setInputTemplate' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='com.aware.xm.Templ']]"
		[Register ("setInputTemplate", "([BLcom/aware/xm/Templ;)I", "GetSetInputTemplate_arrayBLcom_aware_xm_Templ_Handler")]
		public virtual unsafe int SetInputTemplate (byte[]? p0, global::Com.Aware.XM.Templ? p1)
		{
			// Resolved on first use.
			if (id_setInputTemplate_arrayBLcom_aware_xm_Templ_ == IntPtr.Zero)
				id_setInputTemplate_arrayBLcom_aware_xm_Templ_ = JNIEnv.GetMethodID (class_ref, "setInputTemplate", "([BLcom/aware/xm/Templ;)I");
			// Java copy of p0.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				// Slot 0 holds the array and slot 1 the Templ reference.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				// The int result is returned as is.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_setInputTemplate_arrayBLcom_aware_xm_Templ_, __args);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setInputTemplate", "([BLcom/aware/xm/Templ;)I"), __args);
			} finally {
				// Copies back and frees the temporary array when p0 is non-null.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		/// <summary>
		/// Delegate for the writeTemplate callback.
		/// </summary>
		static Delegate? cb_writeTemplate_Lcom_aware_xm_Templ_Ljava_lang_String_;
		/// <summary>
		/// Handler named in the Register attribute on WriteTemplate.
		/// </summary>
		static Delegate GetWriteTemplate_Lcom_aware_xm_Templ_Ljava_lang_String_Handler ()
		{
			// The Func takes a Templ reference and a string reference, and returns an int.
			if (cb_writeTemplate_Lcom_aware_xm_Templ_Ljava_lang_String_ == null)
				cb_writeTemplate_Lcom_aware_xm_Templ_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, int>) n_WriteTemplate_Lcom_aware_xm_Templ_Ljava_lang_String_);
			return cb_writeTemplate_Lcom_aware_xm_Templ_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed entry. It wraps the Templ, reads the string, and returns the virtual
		/// WriteTemplate result.
		/// </summary>
		static int n_WriteTemplate_Lcom_aware_xm_Templ_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Aware.XM.XMJNI __this = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.XMJNI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Aware.XM.Templ? p0 = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Templ> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.WriteTemplate (p0, p1);
			return __ret;
		}

		/// <summary>
		/// Cached method id for writeTemplate.
		/// </summary>
		static IntPtr id_writeTemplate_Lcom_aware_xm_Templ_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='XMJNI']/method[@name='writeTemplate' and count(parameter)=2 and parameter[1][@type='com.aware.xm.Templ'] and parameter[2][@type='java.lang.String']]"
		[Register ("writeTemplate", "(Lcom/aware/xm/Templ;Ljava/lang/String;)I", "GetWriteTemplate_Lcom_aware_xm_Templ_Ljava_lang_String_Handler")]
		public virtual unsafe int WriteTemplate (global::Com.Aware.XM.Templ? p0, string? p1)
		{
			// Resolved once.
			if (id_writeTemplate_Lcom_aware_xm_Templ_Ljava_lang_String_ == IntPtr.Zero)
				id_writeTemplate_Lcom_aware_xm_Templ_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "writeTemplate", "(Lcom/aware/xm/Templ;Ljava/lang/String;)I");
			// Only the string needs a temporary Java object here; it is the second argument.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// Slot 0 holds the Templ reference and slot 1 the string, matching
				// "(Lcom/aware/xm/Templ;Ljava/lang/String;)I".
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				// The int result is returned unchanged.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_writeTemplate_Lcom_aware_xm_Templ_Ljava_lang_String_, __args);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "writeTemplate", "(Lcom/aware/xm/Templ;Ljava/lang/String;)I"), __args);
			} finally {
				// Deletes the temporary string in every case.
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}
	}
}
