/*
 * Exposes four Java classes to managed code through JNI, each as a managed wrapper whose static
 * properties read the Java class's static instance fields and whose methods forward getValue,
 * asArray, fromString and fromValue to Java. Every wrapper finds its Java class once through
 * class_ref into java_class_handle, and keeps each field and method ID in a static IntPtr that
 * stays zero until first use. Objects returned from Java arrive as local references handed to
 * wrappers with TransferLocalRef, while argument references a wrapper creates itself are deleted
 * in finally blocks. A small helper in Java.Interop registers empty package and converter lists
 * with TypeManager.
 */
using System;
using System.Linq;
using Android.Runtime;

namespace Java.Interop
{
	/// <summary>
	/// Package registration helper: RegisterPackages gives TypeManager nothing to map, and Lookup
	/// turns a Java type name into a managed Type through a mapping table.
	/// </summary>
	internal class __TypeRegistrations {

		/// <summary>
		/// Both arrays are empty, so TypeManager receives no package names and no converter
		/// functions from this assembly.
		/// </summary>
		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (new string [0], new Converter<string, Type> [0]);
		}

		/// <summary>
		/// Resolves in two steps: LookupTypeMapping searches mappings for javaType, then
		/// Type.GetType loads the managed type by the name it returned.
		/// </summary>
		static Type Lookup (string[] mappings, string javaType)
		{
			string managedType = TypeManager.LookupTypeMapping (mappings, javaType);
			// Returning early keeps null away from Type.GetType, which throws
			// ArgumentNullException for a null name.
			if (managedType == null)
				return null;
			// This can still be null when no loadable type has the mapped name.
			return Type.GetType (managedType);
		}
	}
}

namespace Com.Aware.XM
{
	/// <summary>
	/// Register <c>com/aware/xm/Fpos</c>.
	/// </summary>
	/// <java-name>
	/// com/aware/xm/Fpos
	/// </java-name>
	[global::Android.Runtime.Register ("com/aware/xm/Fpos", DoNotGenerateAcw=true)]
	public class Fpos : global::Java.Lang.Object {

		/// <summary>
		/// Cached JNI field ID for LEFT_INDEX; it stays IntPtr.Zero until LeftIndex is first read
		/// and is never reset by this class. The ten ID fields below follow the same rule for their
		/// own properties.
		/// </summary>
		static IntPtr LEFT_INDEX_jfieldId;

		static IntPtr LEFT_LITTLE_jfieldId;

		static IntPtr LEFT_MIDDLE_jfieldId;

		static IntPtr LEFT_RING_jfieldId;

		static IntPtr LEFT_THUMB_jfieldId;

		static IntPtr RIGHT_INDEX_jfieldId;

		static IntPtr RIGHT_LITTLE_jfieldId;

		static IntPtr RIGHT_MIDDLE_jfieldId;

		static IntPtr RIGHT_RING_jfieldId;

		static IntPtr RIGHT_THUMB_jfieldId;

		static IntPtr UNKNOWN_FINGER_jfieldId;

		/// <summary>
		/// JNI handle to the Java class, filled by JNIEnv.FindClass on the first class_ref read;
		/// zero means the class has not been looked up yet.
		/// </summary>
		internal static IntPtr java_class_handle;

		internal static IntPtr class_ref {
			get {
				// Every static member goes through class_ref, so the class is looked up once and
				// later reads reuse java_class_handle.
				return JNIEnv.FindClass ("com/aware/xm/Fpos", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType mark where this binding ends and a managed subclass
		/// begins; the Value getter compares against them to choose between a virtual and a
		/// nonvirtual Java call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Fpos); }
		}

		/// <summary>
		/// Wraps an existing Java reference instead of creating a Java object; transfer tells the
		/// base class whether it takes over a local or global reference or leaves the caller's
		/// reference alone. Being protected, it is reached by the runtime and subclasses, not by
		/// ordinary new expressions.
		/// </summary>
		protected Fpos (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register ("LEFT_INDEX")]
		public static global::Com.Aware.XM.Fpos LeftIndex {
			get {
				// The first read resolves the field ID using the JNI signature of an Fpos
				// reference; later reads skip straight to fetching the value.
				if (LEFT_INDEX_jfieldId == IntPtr.Zero)
					LEFT_INDEX_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LEFT_INDEX", "Lcom/aware/xm/Fpos;");
				// The Java field is read again on every access, and each read yields a fresh local
				// reference that TransferLocalRef hands to the wrapper, so the caller has nothing
				// to delete.
				return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Fpos> (JNIEnv.GetStaticObjectField (class_ref, LEFT_INDEX_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("LEFT_LITTLE")]
		public static global::Com.Aware.XM.Fpos LeftLittle {
			get {
				if (LEFT_LITTLE_jfieldId == IntPtr.Zero)
					LEFT_LITTLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LEFT_LITTLE", "Lcom/aware/xm/Fpos;");
				return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Fpos> (JNIEnv.GetStaticObjectField (class_ref, LEFT_LITTLE_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("LEFT_MIDDLE")]
		public static global::Com.Aware.XM.Fpos LeftMiddle {
			get {
				if (LEFT_MIDDLE_jfieldId == IntPtr.Zero)
					LEFT_MIDDLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LEFT_MIDDLE", "Lcom/aware/xm/Fpos;");
				return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Fpos> (JNIEnv.GetStaticObjectField (class_ref, LEFT_MIDDLE_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("LEFT_RING")]
		public static global::Com.Aware.XM.Fpos LeftRing {
			get {
				if (LEFT_RING_jfieldId == IntPtr.Zero)
					LEFT_RING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LEFT_RING", "Lcom/aware/xm/Fpos;");
				return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Fpos> (JNIEnv.GetStaticObjectField (class_ref, LEFT_RING_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("LEFT_THUMB")]
		public static global::Com.Aware.XM.Fpos LeftThumb {
			get {
				if (LEFT_THUMB_jfieldId == IntPtr.Zero)
					LEFT_THUMB_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LEFT_THUMB", "Lcom/aware/xm/Fpos;");
				return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Fpos> (JNIEnv.GetStaticObjectField (class_ref, LEFT_THUMB_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("RIGHT_INDEX")]
		public static global::Com.Aware.XM.Fpos RightIndex {
			get {
				if (RIGHT_INDEX_jfieldId == IntPtr.Zero)
					RIGHT_INDEX_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RIGHT_INDEX", "Lcom/aware/xm/Fpos;");
				return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Fpos> (JNIEnv.GetStaticObjectField (class_ref, RIGHT_INDEX_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("RIGHT_LITTLE")]
		public static global::Com.Aware.XM.Fpos RightLittle {
			get {
				if (RIGHT_LITTLE_jfieldId == IntPtr.Zero)
					RIGHT_LITTLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RIGHT_LITTLE", "Lcom/aware/xm/Fpos;");
				return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Fpos> (JNIEnv.GetStaticObjectField (class_ref, RIGHT_LITTLE_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("RIGHT_MIDDLE")]
		public static global::Com.Aware.XM.Fpos RightMiddle {
			get {
				if (RIGHT_MIDDLE_jfieldId == IntPtr.Zero)
					RIGHT_MIDDLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RIGHT_MIDDLE", "Lcom/aware/xm/Fpos;");
				return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Fpos> (JNIEnv.GetStaticObjectField (class_ref, RIGHT_MIDDLE_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("RIGHT_RING")]
		public static global::Com.Aware.XM.Fpos RightRing {
			get {
				if (RIGHT_RING_jfieldId == IntPtr.Zero)
					RIGHT_RING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RIGHT_RING", "Lcom/aware/xm/Fpos;");
				return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Fpos> (JNIEnv.GetStaticObjectField (class_ref, RIGHT_RING_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("RIGHT_THUMB")]
		public static global::Com.Aware.XM.Fpos RightThumb {
			get {
				if (RIGHT_THUMB_jfieldId == IntPtr.Zero)
					RIGHT_THUMB_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RIGHT_THUMB", "Lcom/aware/xm/Fpos;");
				return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Fpos> (JNIEnv.GetStaticObjectField (class_ref, RIGHT_THUMB_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("UNKNOWN_FINGER")]
		public static global::Com.Aware.XM.Fpos UnknownFinger {
			get {
				// Same lazy ID lookup and fresh field read as the other ten properties; no special
				// handling applies to this field.
				if (UNKNOWN_FINGER_jfieldId == IntPtr.Zero)
					UNKNOWN_FINGER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UNKNOWN_FINGER", "Lcom/aware/xm/Fpos;");
				return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Fpos> (JNIEnv.GetStaticObjectField (class_ref, UNKNOWN_FINGER_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Holds the delegate Java calls for getValue; keeping it in a static field stops the
		/// garbage collector from collecting it while native code still holds it.
		/// </summary>
		static Delegate cb_getValue;
#pragma warning disable 0169
		/// <summary>
		/// Named as the connector in the Register attribute on Value; it wraps n_GetValue with
		/// JNINativeWrapper.CreateDelegate the first time and returns that same delegate
		/// afterwards.
		/// </summary>
		static Delegate GetGetValueHandler ()
		{
			if (cb_getValue == null)
				cb_getValue = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, Int32>) n_GetValue);
			return cb_getValue;
		}

		/// <summary>
		/// Runs when Java calls getValue through this registration: the raw JNI pointers are turned
		/// into the managed wrapper, then the managed Value, possibly an override, supplies the
		/// int.
		/// </summary>
		static Int32 n_GetValue (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because native__this belongs to the calling JNI frame; the wrapper
			// must not delete it.
			global::Com.Aware.XM.Fpos __this = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Fpos> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Value;
		}
#pragma warning restore 0169

		/// <summary>
		/// Instance method ID for getValue(); zero until Value is first read.
		/// </summary>
		static IntPtr id_getValue;
		public virtual Int32 Value {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='Fpos']/method[@name='getValue' and count(parameter)=0]"
			[Register ("getValue", "()I", "GetGetValueHandler")]
			get {
				if (id_getValue == IntPtr.Zero)
					id_getValue = JNIEnv.GetMethodID (class_ref, "getValue", "()I");
				// A plain Fpos wrapper calls getValue virtually with the cached ID. For a managed
				// subclass, say class MyPos : Fpos, GetType() is MyPos rather than Fpos, so the
				// else branch calls Fpos's Java method nonvirtually; a virtual call would dispatch
				// back through n_GetValue into the override and recurse if it calls base.Value.
				// That branch looks up its method ID on every call.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_getValue);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getValue", "()I"));
			}
		}

		/// <summary>
		/// Static method ID for asArray(), resolved on first call to AsArray.
		/// </summary>
		static IntPtr id_asArray;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='Fpos']/method[@name='asArray' and count(parameter)=0]"
		[Register ("asArray", "()[Lcom/aware/xm/Fpos;", "")]
		public static global::Com.Aware.XM.Fpos[] AsArray ()
		{
			if (id_asArray == IntPtr.Zero)
				id_asArray = JNIEnv.GetStaticMethodID (class_ref, "asArray", "()[Lcom/aware/xm/Fpos;");
			// JNIEnv.GetArray converts the returned Java array into a managed Fpos[] with one
			// wrapper per element and takes over the local array reference through
			// TransferLocalRef.
			return (global::Com.Aware.XM.Fpos[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_asArray), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Aware.XM.Fpos));
		}

		/// <summary>
		/// Static method ID for fromString(String), resolved on first call to FromString.
		/// </summary>
		static IntPtr id_fromString_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='Fpos']/method[@name='fromString' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("fromString", "(Ljava/lang/String;)Lcom/aware/xm/Fpos;", "")]
		public unsafe static global::Com.Aware.XM.Fpos FromString (string p0)
		{
			if (id_fromString_Ljava_lang_String_ == IntPtr.Zero)
				id_fromString_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "fromString", "(Ljava/lang/String;)Lcom/aware/xm/Fpos;");
			// The managed string becomes a new Java string local reference that this method owns
			// and must delete itself.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// One-slot argument buffer on the stack, matching fromString's single parameter;
				// it lives until this method returns, which covers the JNI call that reads it.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// The returned object's local reference is taken over by the wrapper, so only
				// native_p0 needs manual cleanup.
				global::Com.Aware.XM.Fpos __ret = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Fpos> (JNIEnv.CallStaticObjectMethod  (class_ref, id_fromString_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Runs whether the Java call returns or throws, so repeated calls do not leave
				// string references filling the JNI local reference table.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Static method ID for fromValue(int), resolved on first call to FromValue.
		/// </summary>
		static IntPtr id_fromValue_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='Fpos']/method[@name='fromValue' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("fromValue", "(I)Lcom/aware/xm/Fpos;", "")]
		public unsafe static global::Com.Aware.XM.Fpos FromValue (int p0)
		{
			if (id_fromValue_I == IntPtr.Zero)
				id_fromValue_I = JNIEnv.GetStaticMethodID (class_ref, "fromValue", "(I)Lcom/aware/xm/Fpos;");
			// An int travels by value inside the JValue, so unlike FromString there is no local
			// reference to free and no try/finally; FromValue(2) puts 2 in __args[0] and Java's
			// fromValue(2) chooses the result.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			global::Com.Aware.XM.Fpos __ret = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Fpos> (JNIEnv.CallStaticObjectMethod  (class_ref, id_fromValue_I, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}
	}


	/// <summary>
	/// Register <c>com/aware/xm/CoreDeltaType</c>.
	/// </summary>
	/// <java-name>
	/// com/aware/xm/CoreDeltaType
	/// </java-name>
	[global::Android.Runtime.Register ("com/aware/xm/CoreDeltaType", DoNotGenerateAcw=true)]
	public class CoreDeltaType : global::Java.Lang.Object {

		/// <summary>
		/// Field ID caches for CORE, DELTA and UNKNOWN, each zero until its property is first read.
		/// </summary>
		static IntPtr CORE_jfieldId;

		static IntPtr DELTA_jfieldId;

		static IntPtr UNKNOWN_jfieldId;

		/// <summary>
		/// Class handle for com/aware/xm/CoreDeltaType, separate from Fpos's handle because each
		/// wrapper caches its own class.
		/// </summary>
		internal static IntPtr java_class_handle;

		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/aware/xm/CoreDeltaType", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CoreDeltaType); }
		}

		/// <summary>
		/// Same ownership rules as the Fpos constructor: it only wraps a reference that already
		/// exists in Java.
		/// </summary>
		protected CoreDeltaType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register ("CORE")]
		public static global::Com.Aware.XM.CoreDeltaType Core {
			get {
				if (CORE_jfieldId == IntPtr.Zero)
					CORE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CORE", "Lcom/aware/xm/CoreDeltaType;");
				// Each read fetches the static field anew and wraps its local reference with
				// TransferLocalRef; Delta and Unknown below do the same.
				return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.CoreDeltaType> (JNIEnv.GetStaticObjectField (class_ref, CORE_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("DELTA")]
		public static global::Com.Aware.XM.CoreDeltaType Delta {
			get {
				if (DELTA_jfieldId == IntPtr.Zero)
					DELTA_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DELTA", "Lcom/aware/xm/CoreDeltaType;");
				return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.CoreDeltaType> (JNIEnv.GetStaticObjectField (class_ref, DELTA_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("UNKNOWN")]
		public static global::Com.Aware.XM.CoreDeltaType Unknown {
			get {
				if (UNKNOWN_jfieldId == IntPtr.Zero)
					UNKNOWN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UNKNOWN", "Lcom/aware/xm/CoreDeltaType;");
				return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.CoreDeltaType> (JNIEnv.GetStaticObjectField (class_ref, UNKNOWN_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Kept alive in a static so the JNI side can keep calling it; GetGetValueHandler fills it
		/// once.
		/// </summary>
		static Delegate cb_getValue;
#pragma warning disable 0169
		static Delegate GetGetValueHandler ()
		{
			if (cb_getValue == null)
				cb_getValue = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, Int32>) n_GetValue);
			return cb_getValue;
		}

		static Int32 n_GetValue (IntPtr jnienv, IntPtr native__this)
		{
			// The incoming reference is borrowed from the JNI call, hence DoNotTransfer.
			global::Com.Aware.XM.CoreDeltaType __this = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.CoreDeltaType> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Value;
		}
#pragma warning restore 0169

		static IntPtr id_getValue;
		public virtual Int32 Value {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='CoreDeltaType']/method[@name='getValue' and count(parameter)=0]"
			[Register ("getValue", "()I", "GetGetValueHandler")]
			get {
				if (id_getValue == IntPtr.Zero)
					id_getValue = JNIEnv.GetMethodID (class_ref, "getValue", "()I");
				// Exact-type check: only an object whose runtime type is exactly CoreDeltaType
				// takes the virtual call; a subclass's object calls the Java method nonvirtually
				// so a managed override is not re-entered.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_getValue);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getValue", "()I"));
			}
		}

		static IntPtr id_asArray;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='CoreDeltaType']/method[@name='asArray' and count(parameter)=0]"
		[Register ("asArray", "()[Lcom/aware/xm/CoreDeltaType;", "")]
		public static global::Com.Aware.XM.CoreDeltaType[] AsArray ()
		{
			if (id_asArray == IntPtr.Zero)
				id_asArray = JNIEnv.GetStaticMethodID (class_ref, "asArray", "()[Lcom/aware/xm/CoreDeltaType;");
			// The Java array's local reference passes to GetArray, which builds the managed
			// CoreDeltaType[] element by element.
			return (global::Com.Aware.XM.CoreDeltaType[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_asArray), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Aware.XM.CoreDeltaType));
		}

		static IntPtr id_fromString_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='CoreDeltaType']/method[@name='fromString' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("fromString", "(Ljava/lang/String;)Lcom/aware/xm/CoreDeltaType;", "")]
		public unsafe static global::Com.Aware.XM.CoreDeltaType FromString (string p0)
		{
			if (id_fromString_Ljava_lang_String_ == IntPtr.Zero)
				id_fromString_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "fromString", "(Ljava/lang/String;)Lcom/aware/xm/CoreDeltaType;");
			// Creates a local Java string that the finally block below releases, whatever the Java
			// call does.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::Com.Aware.XM.CoreDeltaType __ret = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.CoreDeltaType> (JNIEnv.CallStaticObjectMethod  (class_ref, id_fromString_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_fromValue_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='CoreDeltaType']/method[@name='fromValue' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("fromValue", "(I)Lcom/aware/xm/CoreDeltaType;", "")]
		public unsafe static global::Com.Aware.XM.CoreDeltaType FromValue (int p0)
		{
			if (id_fromValue_I == IntPtr.Zero)
				id_fromValue_I = JNIEnv.GetStaticMethodID (class_ref, "fromValue", "(I)Lcom/aware/xm/CoreDeltaType;");
			JValue* __args = stackalloc JValue [1];
			// The int argument needs no cleanup, so FromValue has no try/finally.
			__args [0] = new JValue (p0);
			global::Com.Aware.XM.CoreDeltaType __ret = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.CoreDeltaType> (JNIEnv.CallStaticObjectMethod  (class_ref, id_fromValue_I, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}
	}


	/// <summary>
	/// Register <c>com/aware/xm/ExtractionMode</c>.
	/// </summary>
	/// <java-name>
	/// com/aware/xm/ExtractionMode
	/// </java-name>
	[global::Android.Runtime.Register ("com/aware/xm/ExtractionMode", DoNotGenerateAcw=true)]
	public class ExtractionMode : global::Java.Lang.Object {

		/// <summary>
		/// Field ID caches for NORMAL and RAPID, zero until the matching property is first read.
		/// </summary>
		static IntPtr NORMAL_jfieldId;

		static IntPtr RAPID_jfieldId;

		internal static IntPtr java_class_handle;

		internal static IntPtr class_ref {
			get {
				// Looks up com/aware/xm/ExtractionMode once and keeps the handle in
				// java_class_handle for every later static member.
				return JNIEnv.FindClass ("com/aware/xm/ExtractionMode", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ExtractionMode); }
		}

		protected ExtractionMode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register ("NORMAL")]
		public static global::Com.Aware.XM.ExtractionMode Normal {
			get {
				if (NORMAL_jfieldId == IntPtr.Zero)
					NORMAL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NORMAL", "Lcom/aware/xm/ExtractionMode;");
				// Fresh read of the static field on each access; the wrapper takes over the local
				// reference. Rapid below works the same way.
				return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.ExtractionMode> (JNIEnv.GetStaticObjectField (class_ref, NORMAL_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("RAPID")]
		public static global::Com.Aware.XM.ExtractionMode Rapid {
			get {
				if (RAPID_jfieldId == IntPtr.Zero)
					RAPID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RAPID", "Lcom/aware/xm/ExtractionMode;");
				return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.ExtractionMode> (JNIEnv.GetStaticObjectField (class_ref, RAPID_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getValue;
#pragma warning disable 0169
		static Delegate GetGetValueHandler ()
		{
			// The delegate is built at most once per process and reused for every Java-to-managed
			// getValue call.
			if (cb_getValue == null)
				cb_getValue = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, Int32>) n_GetValue);
			return cb_getValue;
		}

		static Int32 n_GetValue (IntPtr jnienv, IntPtr native__this)
		{
			// Finds or creates the managed wrapper for the Java object without taking ownership of
			// the borrowed reference.
			global::Com.Aware.XM.ExtractionMode __this = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.ExtractionMode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Value;
		}
#pragma warning restore 0169

		static IntPtr id_getValue;
		public virtual Int32 Value {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='ExtractionMode']/method[@name='getValue' and count(parameter)=0]"
			[Register ("getValue", "()I", "GetGetValueHandler")]
			get {
				if (id_getValue == IntPtr.Zero)
					id_getValue = JNIEnv.GetMethodID (class_ref, "getValue", "()I");
				// Virtual call when the runtime type is exactly ExtractionMode; for a subclass the
				// nonvirtual call on ThresholdClass runs Java's own getValue instead of
				// dispatching back into managed code.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_getValue);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getValue", "()I"));
			}
		}

		static IntPtr id_asArray;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='ExtractionMode']/method[@name='asArray' and count(parameter)=0]"
		[Register ("asArray", "()[Lcom/aware/xm/ExtractionMode;", "")]
		public static global::Com.Aware.XM.ExtractionMode[] AsArray ()
		{
			if (id_asArray == IntPtr.Zero)
				id_asArray = JNIEnv.GetStaticMethodID (class_ref, "asArray", "()[Lcom/aware/xm/ExtractionMode;");
			// GetArray converts the Java array into ExtractionMode[] and takes over the array's
			// local reference.
			return (global::Com.Aware.XM.ExtractionMode[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_asArray), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Aware.XM.ExtractionMode));
		}

		static IntPtr id_fromString_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='ExtractionMode']/method[@name='fromString' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("fromString", "(Ljava/lang/String;)Lcom/aware/xm/ExtractionMode;", "")]
		public unsafe static global::Com.Aware.XM.ExtractionMode FromString (string p0)
		{
			if (id_fromString_Ljava_lang_String_ == IntPtr.Zero)
				id_fromString_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "fromString", "(Ljava/lang/String;)Lcom/aware/xm/ExtractionMode;");
			// The string argument's local reference is owned here and deleted in the finally block
			// after the call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::Com.Aware.XM.ExtractionMode __ret = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.ExtractionMode> (JNIEnv.CallStaticObjectMethod  (class_ref, id_fromString_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_fromValue_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='ExtractionMode']/method[@name='fromValue' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("fromValue", "(I)Lcom/aware/xm/ExtractionMode;", "")]
		public unsafe static global::Com.Aware.XM.ExtractionMode FromValue (int p0)
		{
			if (id_fromValue_I == IntPtr.Zero)
				id_fromValue_I = JNIEnv.GetStaticMethodID (class_ref, "fromValue", "(I)Lcom/aware/xm/ExtractionMode;");
			JValue* __args = stackalloc JValue [1];
			// A plain int in the one-slot JValue buffer; the returned object's local reference
			// goes to the wrapper.
			__args [0] = new JValue (p0);
			global::Com.Aware.XM.ExtractionMode __ret = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.ExtractionMode> (JNIEnv.CallStaticObjectMethod  (class_ref, id_fromValue_I, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}
	}


	/// <summary>
	/// Register <c>com/aware/xm/Cdprop</c>.
	/// </summary>
	/// <java-name>
	/// com/aware/xm/Cdprop
	/// </java-name>
	[global::Android.Runtime.Register ("com/aware/xm/Cdprop", DoNotGenerateAcw=true)]
	public class Cdprop : global::Java.Lang.Object {

		/// <summary>
		/// Field ID caches for TYPE, X and Y, each resolved on the first read of its property.
		/// </summary>
		static IntPtr TYPE_jfieldId;

		static IntPtr X_jfieldId;

		static IntPtr Y_jfieldId;

		internal static IntPtr java_class_handle;

		/// <summary>
		/// Every static member finds the Java class through this property, which looks it up only
		/// while java_class_handle is still zero.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/aware/xm/Cdprop", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Cdprop); }
		}

		protected Cdprop (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Static property named Type: inside Cdprop, an expression such as Type.GetType(...) binds
		/// to this property rather than System.Type, which is why ThresholdType spells out
		/// global::System.Type.
		/// </summary>
		[global::Android.Runtime.Register ("TYPE")]
		public static global::Com.Aware.XM.Cdprop Type {
			get {
				if (TYPE_jfieldId == IntPtr.Zero)
					TYPE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TYPE", "Lcom/aware/xm/Cdprop;");
				return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Cdprop> (JNIEnv.GetStaticObjectField (class_ref, TYPE_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("X")]
		public static global::Com.Aware.XM.Cdprop X {
			get {
				if (X_jfieldId == IntPtr.Zero)
					X_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "X", "Lcom/aware/xm/Cdprop;");
				// Like Type and Y, reads the static field fresh each time and wraps the returned
				// local reference with TransferLocalRef.
				return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Cdprop> (JNIEnv.GetStaticObjectField (class_ref, X_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("Y")]
		public static global::Com.Aware.XM.Cdprop Y {
			get {
				if (Y_jfieldId == IntPtr.Zero)
					Y_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Y", "Lcom/aware/xm/Cdprop;");
				return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Cdprop> (JNIEnv.GetStaticObjectField (class_ref, Y_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getValue;
#pragma warning disable 0169
		static Delegate GetGetValueHandler ()
		{
			// Builds the callback delegate once; the static field keeps it alive for later calls
			// from Java.
			if (cb_getValue == null)
				cb_getValue = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, Int32>) n_GetValue);
			return cb_getValue;
		}

		static Int32 n_GetValue (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Aware.XM.Cdprop __this = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Cdprop> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the managed Value, which is an override's result when the object is a
			// managed subclass of Cdprop.
			return __this.Value;
		}
#pragma warning restore 0169

		static IntPtr id_getValue;
		public virtual Int32 Value {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='Cdprop']/method[@name='getValue' and count(parameter)=0]"
			[Register ("getValue", "()I", "GetGetValueHandler")]
			get {
				if (id_getValue == IntPtr.Zero)
					id_getValue = JNIEnv.GetMethodID (class_ref, "getValue", "()I");
				// Only an object of exactly Cdprop takes the virtual call with the cached ID; a
				// subclass's object takes the nonvirtual path, which resolves the method ID again
				// on each call.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_getValue);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getValue", "()I"));
			}
		}

		static IntPtr id_asArray;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='Cdprop']/method[@name='asArray' and count(parameter)=0]"
		[Register ("asArray", "()[Lcom/aware/xm/Cdprop;", "")]
		public static global::Com.Aware.XM.Cdprop[] AsArray ()
		{
			if (id_asArray == IntPtr.Zero)
				id_asArray = JNIEnv.GetStaticMethodID (class_ref, "asArray", "()[Lcom/aware/xm/Cdprop;");
			// Converts the returned Java array into Cdprop[], one wrapper per element, taking over
			// the array's local reference.
			return (global::Com.Aware.XM.Cdprop[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_asArray), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Aware.XM.Cdprop));
		}

		static IntPtr id_fromString_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='Cdprop']/method[@name='fromString' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("fromString", "(Ljava/lang/String;)Lcom/aware/xm/Cdprop;", "")]
		public unsafe static global::Com.Aware.XM.Cdprop FromString (string p0)
		{
			if (id_fromString_Ljava_lang_String_ == IntPtr.Zero)
				id_fromString_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "fromString", "(Ljava/lang/String;)Lcom/aware/xm/Cdprop;");
			// The new Java string is a local reference owned by this method and released in the
			// finally block below.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::Com.Aware.XM.Cdprop __ret = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Cdprop> (JNIEnv.CallStaticObjectMethod  (class_ref, id_fromString_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Deleting here runs even if the Java call throws, so the argument reference never
				// outlives the call.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_fromValue_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='Cdprop']/method[@name='fromValue' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("fromValue", "(I)Lcom/aware/xm/Cdprop;", "")]
		public unsafe static global::Com.Aware.XM.Cdprop FromValue (int p0)
		{
			if (id_fromValue_I == IntPtr.Zero)
				id_fromValue_I = JNIEnv.GetStaticMethodID (class_ref, "fromValue", "(I)Lcom/aware/xm/Cdprop;");
			JValue* __args = stackalloc JValue [1];
			// The int goes straight into the JValue; with no reference created, nothing needs
			// releasing after the call.
			__args [0] = new JValue (p0);
			global::Com.Aware.XM.Cdprop __ret = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Cdprop> (JNIEnv.CallStaticObjectMethod  (class_ref, id_fromValue_I, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}
	}

}
