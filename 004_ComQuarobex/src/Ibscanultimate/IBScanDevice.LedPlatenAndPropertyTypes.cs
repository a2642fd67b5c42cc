/*
 * Exposes to managed code a group of Java types nested in the scanner device class: five Java
 * enums (image type, LED type, LE operation mode, platen state and property ID) and two plain
 * objects (LED state and an error-code holder). Each accessor and method takes the same path:
 * resolve a JNI class, method or field ID on first use and cache it in a static IntPtr, read or
 * call through JNIEnv on the instance Handle or the class reference, then wrap any returned Java
 * reference as a managed peer that takes over the local reference. A zero ID slot means the lookup
 * has not happened yet, so only the first call pays for it. Strings and objects handed to Java
 * become local references, which are deleted in finally blocks once the call returns.
 */
using System;
using Android.Runtime;

namespace Com.Quarobex.Ibscanultimate
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']"
	public partial class IBScanDevice : global::Java.Lang.Object {
		// Metadata.xml XPath class reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.ImageType']"
		public sealed partial class ImageType : global::Java.Lang.Enum {

			/// <summary>
			/// Calls the Java toDescription() method on this constant and turns the returned
			/// java.lang.String into a managed string. TransferLocalRef hands the local reference
			/// to GetString, so nothing is left to release here.
			/// </summary>
			[Register ("toDescription", "()Ljava/lang/String;", "")]
			public unsafe string ToDescription ()
			{
				// The method ID is resolved on first use and kept in a static slot. A zero slot
				// means "not resolved yet", and every later call skips straight to the invocation.
				if (id_toDescription == IntPtr.Zero)
					id_toDescription = JNIEnv.GetMethodID (class_ref, "toDescription", "()Ljava/lang/String;");
				// CallObjectMethod runs on this constant's own Java object (Handle), so each
				// ImageType returns its own description.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_toDescription), JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.ImageType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/quarobex/ibscanultimate/IBScanDevice$ImageType;", "")]
			public static unsafe global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType ValueOf (string name)
			{
				// Resolved lazily as a static method ID because valueOf is a class-level call; it
				// is invoked on class_ref, not on any instance Handle.
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/quarobex/ibscanultimate/IBScanDevice$ImageType;");
				// The managed name must become a Java string before it can be passed through JNI.
				// This creates a local reference that the finally block below must release.
				IntPtr native_name = JNIEnv.NewString (name);
				// The try/finally ensures native_name is deleted whether valueOf returns normally
				// or throws. Java's enum valueOf throws for a name that matches no constant, and
				// that exception surfaces here.
				try {
					// A one-slot argument block on the stack holds the single String parameter. It
					// lives only for this call, so it needs no freeing.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_name);
					// The returned local reference is given to GetObject with TransferLocalRef, so
					// the managed ImageType wrapper owns it. The result is stored in __rm and
					// returned so the finally block still runs before the method exits.
					var __rm = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					return __rm;
				} finally {
					// Only the argument string is released here. The returned constant's reference
					// already belongs to the wrapper created above.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.ImageType']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/quarobex/ibscanultimate/IBScanDevice$ImageType;", "")]
			public static unsafe global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType[] Values ()
			{
				// values() is static, so the ID comes from GetStaticMethodID and is cached
				// separately from the instance method IDs.
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/quarobex/ibscanultimate/IBScanDevice$ImageType;");
				// Java's values() returns a new array of all constants in declaration order.
				// GetArray turns it into an ImageType[] and takes over the Java array's local
				// reference.
				return (global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType));
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.LedState']"
		[Register ("com/quarobex/ibscanultimate/IBScanDevice$LedState", DoNotGenerateAcw=true)]
		public partial class LedState : global::Java.Lang.Object {

			/// <summary>
			/// This is the cached JNI field ID for the Java int field ledCount. The getter and
			/// setter share it, so whichever runs first does the lookup.
			/// </summary>
			static IntPtr ledCount_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.LedState']/field[@name='ledCount']"
			[Register ("ledCount")]
			public int LedCount {
				// Each read goes to the live Java field and keeps no managed copy, so changes made
				// on the Java side show up immediately.
				get {
					if (ledCount_jfieldId == IntPtr.Zero)
						ledCount_jfieldId = JNIEnv.GetFieldID (class_ref, "ledCount", "I");
					// "I" is the JNI signature for int, so GetIntField is the matching accessor. A
					// mismatch between the signature and the accessor would fail at run time.
					return JNIEnv.GetIntField (Handle, ledCount_jfieldId);
				}
				// The setter writes straight into the Java object's field, and Java code that
				// reads ledCount sees the new value.
				set {
					if (ledCount_jfieldId == IntPtr.Zero)
						ledCount_jfieldId = JNIEnv.GetFieldID (class_ref, "ledCount", "I");
					// SetField picks its int overload from the C# type of value. That overload
					// matches the "I" signature used in the lookup.
					JNIEnv.SetField (Handle, ledCount_jfieldId, value);
				}
			}

			/// <summary>
			/// This is the cached field ID for ledType. Its type signature names the nested Java
			/// enum, so the lookup only succeeds against that exact field type.
			/// </summary>
			static IntPtr ledType_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.LedState']/field[@name='ledType']"
			[Register ("ledType")]
			public global::Com.Quarobex.Ibscanultimate.IBScanDevice.LedType LedType {
				// Reading an object field yields a new local reference each time, so every get
				// produces a wrapper that owns its own reference.
				get {
					if (ledType_jfieldId == IntPtr.Zero)
						ledType_jfieldId = JNIEnv.GetFieldID (class_ref, "ledType", "Lcom/quarobex/ibscanultimate/IBScanDevice$LedType;");
					// TransferLocalRef moves ownership of the field's local reference into the
					// returned LedType wrapper.
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.LedType> (JNIEnv.GetObjectField (Handle, ledType_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
				// Storing an object field needs a JNI handle for the value, so the setter converts
				// the managed wrapper first.
				set {
					if (ledType_jfieldId == IntPtr.Zero)
						ledType_jfieldId = JNIEnv.GetFieldID (class_ref, "ledType", "Lcom/quarobex/ibscanultimate/IBScanDevice$LedType;");
					// The cast selects the Java.Lang.Object overload of ToLocalJniHandle. That
					// call yields a fresh local reference which must be deleted after use.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (((global::Java.Lang.Object) value));
					try {
						// Once SetField returns, the Java field holds its own reference to the
						// enum constant. The local reference is then no longer needed.
						JNIEnv.SetField (Handle, ledType_jfieldId, native_value);
					} finally {
						// Deleting the local reference in finally keeps references from piling up,
						// even when SetField throws.
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// This is the cached field ID for operableLEDs, looked up with the JNI long signature
			/// "J".
			/// </summary>
			static IntPtr operableLEDs_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.LedState']/field[@name='operableLEDs']"
			[Register ("operableLEDs")]
			public long OperableLEDs {
				// The getter reads the 64-bit Java long directly, so the C# long receives every
				// bit unchanged.
				get {
					if (operableLEDs_jfieldId == IntPtr.Zero)
						operableLEDs_jfieldId = JNIEnv.GetFieldID (class_ref, "operableLEDs", "J");
					// GetLongField matches the "J" signature. Using the int accessor here would
					// not match the field's type.
					return JNIEnv.GetLongField (Handle, operableLEDs_jfieldId);
				}
				// The setter shares operableLEDs_jfieldId with the getter, so the field is looked
				// up only once whichever accessor runs first.
				set {
					if (operableLEDs_jfieldId == IntPtr.Zero)
						operableLEDs_jfieldId = JNIEnv.GetFieldID (class_ref, "operableLEDs", "J");
					// value is a C# long, so this resolves to the long SetField overload that
					// matches the Java field.
					JNIEnv.SetField (Handle, operableLEDs_jfieldId, value);
				}
			}

			/// <summary>
			/// Holds the Java class reference once FindClass has resolved it. It stays zero until
			/// class_ref is first read.
			/// </summary>
			internal static IntPtr java_class_handle;
			/// <summary>
			/// Every field and method lookup in LedState goes through this property, so the class
			/// is resolved lazily on the first member access.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					// FindClass uses java_class_handle as its cache. The first call looks up the
					// class by its JNI name, and later calls return the stored handle.
					return JNIEnv.FindClass ("com/quarobex/ibscanultimate/IBScanDevice$LedState", ref java_class_handle);
				}
			}

			/// <summary>
			/// Gives the base wrapper the Java class that this managed type stands for.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Pairs with ThresholdClass: the managed type whose Java counterpart is class_ref.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (LedState); }
			}

			/// <summary>
			/// Wraps an existing Java LedState. transfer states whether the wrapper takes over
			/// javaReference or leaves it to the caller.
			/// </summary>
			protected LedState (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// This is the cached ID of the Java constructor taking (int, int, long). It is used
			/// only when the object being built is exactly LedState, not a subclass.
			/// </summary>
			static IntPtr id_ctor_IIJ;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.LedState']/constructor[@name='IBScanDevice.LedState' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='long']]"
			[Register (".ctor", "(IIJ)V", "")]
			protected unsafe LedState (int ledTypeCode, int ledCount, long operableLEDs ) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// The base constructor leaves Handle at zero. A nonzero Handle here means a Java
				// object is already bound to this wrapper, and building another would give one
				// peer two Java objects.
				if (Handle != IntPtr.Zero)
					return;

				// The three arguments go in Java constructor order, matching "(IIJ)V": int, int,
				// long, returning void. For example, (2, 4, 15L) fills two int slots and one long
				// slot.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (ledTypeCode);
				__args [1] = new JValue (ledCount);
				__args [2] = new JValue (operableLEDs);
				// For a managed subclass, the Java object must be an instance of that subclass's
				// own Java type. That case uses the type-based overload, which finds the
				// constructor from GetType() and the signature instead of using id_ctor_IIJ.
				if (GetType () != typeof (LedState)) {
					// StartCreateInstance allocates the Java object. SetHandle binds it to this
					// wrapper with TransferLocalRef, so the wrapper owns the new reference.
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(IIJ)V", __args),
							JniHandleOwnership.TransferLocalRef);
					// FinishCreateInstance runs the (IIJ)V constructor on the object that is
					// already bound. Splitting allocation from construction is what lets SetHandle
					// run in between.
					JNIEnv.FinishCreateInstance (Handle, "(IIJ)V", __args);
					return;
				}

				// This path serves a plain LedState. The constructor ID is looked up once under
				// the special JNI name "<init>".
				if (id_ctor_IIJ == IntPtr.Zero)
					id_ctor_IIJ = JNIEnv.GetMethodID (class_ref, "<init>", "(IIJ)V");
				// This does the same allocate-then-bind step as the subclass branch, but against
				// the class reference and the cached constructor ID.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_IIJ, __args),
						JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor with the three arguments. After this, Handle refers to
				// a fully built LedState.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_IIJ, __args);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.LedType']"
		[Register ("com/quarobex/ibscanultimate/IBScanDevice$LedType", DoNotGenerateAcw=true)]
		public sealed partial class LedType : global::Java.Lang.Enum {

			/// <summary>
			/// This is the cached field ID for the static FSCAN constant. Only the ID is cached;
			/// the constant itself is fetched on every read.
			/// </summary>
			static IntPtr FSCAN_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.LedType']/field[@name='FSCAN']"
			[Register ("FSCAN")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.LedType Fscan {
				// Each read fetches the static field from the class, not from an instance, because
				// enum constants are static fields in Java.
				get {
					if (FSCAN_jfieldId == IntPtr.Zero)
						FSCAN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FSCAN", "Lcom/quarobex/ibscanultimate/IBScanDevice$LedType;");
					// GetStaticObjectField returns a local reference, which the LedType wrapper
					// takes over through TransferLocalRef.
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.LedType> (JNIEnv.GetStaticObjectField (class_ref, FSCAN_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Each constant has its own ID slot, because JNI field IDs are per field.
			/// </summary>
			static IntPtr NONE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.LedType']/field[@name='NONE']"
			[Register ("NONE")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.LedType None {
				// Like Fscan, this reads the NONE constant from the Java class each time it is
				// accessed.
				get {
					if (NONE_jfieldId == IntPtr.Zero)
						NONE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NONE", "Lcom/quarobex/ibscanultimate/IBScanDevice$LedType;");
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.LedType> (JNIEnv.GetStaticObjectField (class_ref, NONE_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// This is the ID slot for TSCAN, resolved the first time Tscan is read.
			/// </summary>
			static IntPtr TSCAN_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.LedType']/field[@name='TSCAN']"
			[Register ("TSCAN")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.LedType Tscan {
				get {
					if (TSCAN_jfieldId == IntPtr.Zero)
						TSCAN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TSCAN", "Lcom/quarobex/ibscanultimate/IBScanDevice$LedType;");
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.LedType> (JNIEnv.GetStaticObjectField (class_ref, TSCAN_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Holds LedType's own Java class reference once resolved. It is separate from the
			/// handles of the other nested types.
			/// </summary>
			internal static IntPtr java_class_handle;
			/// <summary>
			/// "new" hides the class_ref inherited from Java.Lang.Enum, so lookups in this type
			/// resolve against LedType's own Java class rather than the base enum class.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/quarobex/ibscanultimate/IBScanDevice$LedType", ref java_class_handle);
				}
			}

			/// <summary>
			/// Reports LedType's Java class to the base wrapper machinery.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (LedType); }
			}

			/// <summary>
			/// internal keeps construction inside this assembly. Callers outside it get LedType
			/// instances only from the static constants, FromCode, ValueOf or Values.
			/// </summary>
			internal LedType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// This is the cached static method ID for fromCode(int).
			/// </summary>
			static IntPtr id_fromCode_I;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.LedType']/method[@name='fromCode' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("fromCode", "(I)Lcom/quarobex/ibscanultimate/IBScanDevice$LedType;", "")]
			protected static unsafe global::Com.Quarobex.Ibscanultimate.IBScanDevice.LedType FromCode (int code)
			{
				// fromCode is static, so it is resolved with GetStaticMethodID and called on
				// class_ref.
				if (id_fromCode_I == IntPtr.Zero)
					id_fromCode_I = JNIEnv.GetStaticMethodID (class_ref, "fromCode", "(I)Lcom/quarobex/ibscanultimate/IBScanDevice$LedType;");
				// An int argument goes into the JValue directly, so no local reference is created
				// and none has to be released.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (code);
				// The Java fromCode decides which constant a given code maps to. The reference it
				// returns is wrapped as a LedType that owns it.
				return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.LedType> (JNIEnv.CallStaticObjectMethod  (class_ref, id_fromCode_I, __args), JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// This is the cached instance method ID for toCode(), the reverse of fromCode.
			/// </summary>
			static IntPtr id_toCode;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.LedType']/method[@name='toCode' and count(parameter)=0]"
			[Register ("toCode", "()I", "")]
			protected unsafe int ToCode ()
			{
				// The ID is resolved against the class but invoked on each instance's Handle
				// below.
				if (id_toCode == IntPtr.Zero)
					id_toCode = JNIEnv.GetMethodID (class_ref, "toCode", "()I");
				// The int comes back as a primitive, so no reference is created and nothing needs
				// releasing.
				return JNIEnv.CallIntMethod (Handle, id_toCode);
			}

			/// <summary>
			/// This valueOf ID slot belongs to LedType alone, separate from the same-named slots in
			/// the other enum types.
			/// </summary>
			static IntPtr id_valueOf_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.LedType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/quarobex/ibscanultimate/IBScanDevice$LedType;", "")]
			public static unsafe global::Com.Quarobex.Ibscanultimate.IBScanDevice.LedType ValueOf (string name)
			{
				// The signature names LedType as the return type, so the method found is the
				// LedType-specific valueOf.
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/quarobex/ibscanultimate/IBScanDevice$LedType;");
				// Creates a local Java string for the name, which is released in the finally block
				// below.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_name);
					var __rm = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.LedType> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					return __rm;
				} finally {
					// Runs after GetObject has taken over the result, so only the argument string
					// is deleted.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			/// <summary>
			/// This is the cached static method ID for values().
			/// </summary>
			static IntPtr id_values;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.LedType']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/quarobex/ibscanultimate/IBScanDevice$LedType;", "")]
			public static unsafe global::Com.Quarobex.Ibscanultimate.IBScanDevice.LedType[] Values ()
			{
				// values() is resolved once and then reused for every call.
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/quarobex/ibscanultimate/IBScanDevice$LedType;");
				// Each call returns a new managed array built from a new Java array, so changing
				// the returned array does not affect later calls.
				return (global::Com.Quarobex.Ibscanultimate.IBScanDevice.LedType[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Quarobex.Ibscanultimate.IBScanDevice.LedType));
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.LEOperationMode']"
		[Register ("com/quarobex/ibscanultimate/IBScanDevice$LEOperationMode", DoNotGenerateAcw=true)]
		public sealed partial class LEOperationMode : global::Java.Lang.Enum {

			/// <summary>
			/// This is the cached field ID for the AUTO constant of LEOperationMode.
			/// </summary>
			static IntPtr AUTO_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.LEOperationMode']/field[@name='AUTO']"
			[Register ("AUTO")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.LEOperationMode Auto {
				// The getter reads the Java static field on each access and wraps the returned
				// reference.
				get {
					if (AUTO_jfieldId == IntPtr.Zero)
						AUTO_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "AUTO", "Lcom/quarobex/ibscanultimate/IBScanDevice$LEOperationMode;");
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.LEOperationMode> (JNIEnv.GetStaticObjectField (class_ref, AUTO_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// This is the field ID slot for the OFF constant.
			/// </summary>
			static IntPtr OFF_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.LEOperationMode']/field[@name='OFF']"
			[Register ("OFF")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.LEOperationMode Off {
				get {
					if (OFF_jfieldId == IntPtr.Zero)
						OFF_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "OFF", "Lcom/quarobex/ibscanultimate/IBScanDevice$LEOperationMode;");
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.LEOperationMode> (JNIEnv.GetStaticObjectField (class_ref, OFF_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// This is the field ID slot for the ON constant.
			/// </summary>
			static IntPtr ON_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.LEOperationMode']/field[@name='ON']"
			[Register ("ON")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.LEOperationMode On {
				get {
					if (ON_jfieldId == IntPtr.Zero)
						ON_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ON", "Lcom/quarobex/ibscanultimate/IBScanDevice$LEOperationMode;");
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.LEOperationMode> (JNIEnv.GetStaticObjectField (class_ref, ON_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Holds LEOperationMode's Java class reference once FindClass has resolved it.
			/// </summary>
			internal static IntPtr java_class_handle;
			/// <summary>
			/// This hides the base enum class_ref, so every lookup in this type targets the
			/// LEOperationMode class.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/quarobex/ibscanultimate/IBScanDevice$LEOperationMode", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (LEOperationMode); }
			}

			/// <summary>
			/// Only this assembly can wrap an existing reference as an LEOperationMode.
			/// </summary>
			internal LEOperationMode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// This is the cached ID for the static fromCode(int) of LEOperationMode.
			/// </summary>
			static IntPtr id_fromCode_I;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.LEOperationMode']/method[@name='fromCode' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("fromCode", "(I)Lcom/quarobex/ibscanultimate/IBScanDevice$LEOperationMode;", "")]
			protected static unsafe global::Com.Quarobex.Ibscanultimate.IBScanDevice.LEOperationMode FromCode (int code)
			{
				// The lookup uses a signature that returns LEOperationMode, so fromCode methods of
				// the other enums are never found here.
				if (id_fromCode_I == IntPtr.Zero)
					id_fromCode_I = JNIEnv.GetStaticMethodID (class_ref, "fromCode", "(I)Lcom/quarobex/ibscanultimate/IBScanDevice$LEOperationMode;");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (code);
				// Whatever constant the Java fromCode returns for code is wrapped and returned;
				// the mapping itself lives on the Java side.
				return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.LEOperationMode> (JNIEnv.CallStaticObjectMethod  (class_ref, id_fromCode_I, __args), JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// This is the cached ID for the instance method toCode().
			/// </summary>
			static IntPtr id_toCode;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.LEOperationMode']/method[@name='toCode' and count(parameter)=0]"
			[Register ("toCode", "()I", "")]
			protected unsafe int ToCode ()
			{
				if (id_toCode == IntPtr.Zero)
					id_toCode = JNIEnv.GetMethodID (class_ref, "toCode", "()I");
				// Calls toCode on this constant's own Java object and returns its int code.
				return JNIEnv.CallIntMethod (Handle, id_toCode);
			}

			/// <summary>
			/// This is the cached ID for LEOperationMode.valueOf(String).
			/// </summary>
			static IntPtr id_valueOf_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.LEOperationMode']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/quarobex/ibscanultimate/IBScanDevice$LEOperationMode;", "")]
			public static unsafe global::Com.Quarobex.Ibscanultimate.IBScanDevice.LEOperationMode ValueOf (string name)
			{
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/quarobex/ibscanultimate/IBScanDevice$LEOperationMode;");
				// The local string reference created here is deleted in the finally block whatever
				// the outcome.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_name);
					// The returned constant's reference is handed to its wrapper, keeping it
					// separate from the argument reference released below.
					var __rm = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.LEOperationMode> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					return __rm;
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			/// <summary>
			/// This is the cached ID for LEOperationMode.values().
			/// </summary>
			static IntPtr id_values;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.LEOperationMode']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/quarobex/ibscanultimate/IBScanDevice$LEOperationMode;", "")]
			public static unsafe global::Com.Quarobex.Ibscanultimate.IBScanDevice.LEOperationMode[] Values ()
			{
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/quarobex/ibscanultimate/IBScanDevice$LEOperationMode;");
				// Converts the Java array of constants into an LEOperationMode[] in declaration
				// order.
				return (global::Com.Quarobex.Ibscanultimate.IBScanDevice.LEOperationMode[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Quarobex.Ibscanultimate.IBScanDevice.LEOperationMode));
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.NativeError']"
		[Register ("com/quarobex/ibscanultimate/IBScanDevice$NativeError", DoNotGenerateAcw=true)]
		protected internal sealed partial class NativeError : global::Java.Lang.Object {

			/// <summary>
			/// This is the cached field ID for NativeError's int field code.
			/// </summary>
			static IntPtr code_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.NativeError']/field[@name='code']"
			[Register ("code")]
			public int Code {
				// The getter returns whatever the Java object currently holds in code, with no
				// managed copy in between.
				get {
					if (code_jfieldId == IntPtr.Zero)
						code_jfieldId = JNIEnv.GetFieldID (class_ref, "code", "I");
					return JNIEnv.GetIntField (Handle, code_jfieldId);
				}
				// The setter writes through to the Java field, so Java code reading code afterward
				// sees the change.
				set {
					if (code_jfieldId == IntPtr.Zero)
						code_jfieldId = JNIEnv.GetFieldID (class_ref, "code", "I");
					JNIEnv.SetField (Handle, code_jfieldId, value);
				}
			}

			/// <summary>
			/// Holds NativeError's Java class reference after its first lookup.
			/// </summary>
			internal static IntPtr java_class_handle;
			/// <summary>
			/// This hides the inherited class_ref, so the field lookups above resolve against
			/// NativeError.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/quarobex/ibscanultimate/IBScanDevice$NativeError", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (NativeError); }
			}

			/// <summary>
			/// Wraps an existing Java NativeError. Only this assembly can create such wrappers.
			/// </summary>
			internal NativeError (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.PlatenState']"
		[Register ("com/quarobex/ibscanultimate/IBScanDevice$PlatenState", DoNotGenerateAcw=true)]
		public sealed partial class PlatenState : global::Java.Lang.Enum {

			/// <summary>
			/// This is the cached field ID for the CLEARD constant. The managed property uses the
			/// Java constant's spelling exactly as it stands.
			/// </summary>
			static IntPtr CLEARD_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.PlatenState']/field[@name='CLEARD']"
			[Register ("CLEARD")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.PlatenState Cleard {
				// Reads the static CLEARD field from PlatenState's class on every access.
				get {
					if (CLEARD_jfieldId == IntPtr.Zero)
						CLEARD_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CLEARD", "Lcom/quarobex/ibscanultimate/IBScanDevice$PlatenState;");
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.PlatenState> (JNIEnv.GetStaticObjectField (class_ref, CLEARD_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// This is the field ID slot for the HAS_FINGERS constant.
			/// </summary>
			static IntPtr HAS_FINGERS_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.PlatenState']/field[@name='HAS_FINGERS']"
			[Register ("HAS_FINGERS")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.PlatenState HasFingers {
				// The getter fetches and wraps the HAS_FINGERS constant each time it is read.
				get {
					if (HAS_FINGERS_jfieldId == IntPtr.Zero)
						HAS_FINGERS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "HAS_FINGERS", "Lcom/quarobex/ibscanultimate/IBScanDevice$PlatenState;");
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.PlatenState> (JNIEnv.GetStaticObjectField (class_ref, HAS_FINGERS_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Holds PlatenState's Java class reference once resolved.
			/// </summary>
			internal static IntPtr java_class_handle;
			/// <summary>
			/// This hides the base enum class_ref, so this type's lookups target the PlatenState
			/// class.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/quarobex/ibscanultimate/IBScanDevice$PlatenState", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (PlatenState); }
			}

			/// <summary>
			/// Only code in this assembly can wrap a reference as a PlatenState.
			/// </summary>
			internal PlatenState (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// This is the cached ID for PlatenState.fromCode(int).
			/// </summary>
			static IntPtr id_fromCode_I;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.PlatenState']/method[@name='fromCode' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("fromCode", "(I)Lcom/quarobex/ibscanultimate/IBScanDevice$PlatenState;", "")]
			protected static unsafe global::Com.Quarobex.Ibscanultimate.IBScanDevice.PlatenState FromCode (int code)
			{
				if (id_fromCode_I == IntPtr.Zero)
					id_fromCode_I = JNIEnv.GetStaticMethodID (class_ref, "fromCode", "(I)Lcom/quarobex/ibscanultimate/IBScanDevice$PlatenState;");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (code);
				// The Java fromCode chooses the constant for the given code, and the result is
				// wrapped with ownership of its reference.
				return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.PlatenState> (JNIEnv.CallStaticObjectMethod  (class_ref, id_fromCode_I, __args), JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// This is the cached ID for the toCode() instance method.
			/// </summary>
			static IntPtr id_toCode;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.PlatenState']/method[@name='toCode' and count(parameter)=0]"
			[Register ("toCode", "()I", "")]
			protected unsafe int ToCode ()
			{
				if (id_toCode == IntPtr.Zero)
					id_toCode = JNIEnv.GetMethodID (class_ref, "toCode", "()I");
				// Returns the constant's int code straight from Java.
				return JNIEnv.CallIntMethod (Handle, id_toCode);
			}

			/// <summary>
			/// This is the cached ID for PlatenState.valueOf(String).
			/// </summary>
			static IntPtr id_valueOf_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.PlatenState']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/quarobex/ibscanultimate/IBScanDevice$PlatenState;", "")]
			public static unsafe global::Com.Quarobex.Ibscanultimate.IBScanDevice.PlatenState ValueOf (string name)
			{
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/quarobex/ibscanultimate/IBScanDevice$PlatenState;");
				// Converts the name into a local Java string. The finally block deletes it even if
				// valueOf throws for an unknown name.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_name);
					var __rm = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.PlatenState> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					return __rm;
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			/// <summary>
			/// This is the cached ID for PlatenState.values().
			/// </summary>
			static IntPtr id_values;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.PlatenState']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/quarobex/ibscanultimate/IBScanDevice$PlatenState;", "")]
			public static unsafe global::Com.Quarobex.Ibscanultimate.IBScanDevice.PlatenState[] Values ()
			{
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/quarobex/ibscanultimate/IBScanDevice$PlatenState;");
				// Builds a managed PlatenState[] from the Java array of all constants.
				return (global::Com.Quarobex.Ibscanultimate.IBScanDevice.PlatenState[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Quarobex.Ibscanultimate.IBScanDevice.PlatenState));
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.PropertyId']"
		[Register ("com/quarobex/ibscanultimate/IBScanDevice$PropertyId", DoNotGenerateAcw=true)]
		public sealed partial class PropertyId : global::Java.Lang.Enum {

			/// <summary>
			/// This is one cached JNI field ID per PropertyId constant. Like every slot in this
			/// file, it stays zero until its field is looked up.
			/// </summary>
			static IntPtr CAPTURE_AREA_THRESHOLD_jfieldId;

			static IntPtr CAPTURE_TIMEOUT_jfieldId;

			static IntPtr DEVICE_ID_jfieldId;

			static IntPtr DEVICE_INDEX_jfieldId;

			static IntPtr ENABLE_CAPTURE_ON_RELEASE_jfieldId;

			static IntPtr ENABLE_DECIMATION_jfieldId;

			static IntPtr ENABLE_ENCRYPTION_jfieldId;

			static IntPtr ENABLE_POWER_SAVE_MODE_jfieldId;

			static IntPtr ENABLE_TOF_jfieldId;

			static IntPtr ENABLE_WET_FINGER_DETECT_jfieldId;

			static IntPtr FIRMWARE_jfieldId;

			static IntPtr IBIA_DEVICE_ID_jfieldId;

			static IntPtr IBIA_VENDOR_ID_jfieldId;

			static IntPtr IBIA_VERSION_jfieldId;

			static IntPtr IGNORE_FINGER_TIME_jfieldId;

			static IntPtr IMAGE_HEIGHT_jfieldId;

			static IntPtr IMAGE_WIDTH_jfieldId;

			/// <summary>
			/// Each constant has its own slot because a JNI field ID identifies one field only and
			/// cannot be shared between constants.
			/// </summary>
			static IntPtr MIN_CAPTURE_TIME_IN_SUPER_DRY_MODE_jfieldId;

			static IntPtr NO_PREVIEW_IMAGE_jfieldId;

			static IntPtr POLLINGTIME_TO_BGETIMAGE_jfieldId;

			static IntPtr PRODUCTION_DATE_jfieldId;

			static IntPtr PRODUCT_ID_jfieldId;

			static IntPtr RECOMMENDED_LEVEL_jfieldId;

			static IntPtr RESERVED_1_jfieldId;

			/// <summary>
			/// RESERVED_100 has its own slot, apart from RESERVED_1 and RESERVED_2.
			/// </summary>
			static IntPtr RESERVED_100_jfieldId;

			static IntPtr RESERVED_2_jfieldId;

			static IntPtr RESERVED_CAPTURE_BRIGHTNESS_THRESHOLD_FOR_FLAT_jfieldId;

			static IntPtr RESERVED_CAPTURE_BRIGHTNESS_THRESHOLD_FOR_ROLL_jfieldId;

			static IntPtr RESERVED_ENABLE_TOF_FOR_ROLL_jfieldId;

			static IntPtr RESERVED_ENHANCED_RESULT_IMAGE_jfieldId;

			static IntPtr RESERVED_IMAGE_PROCESS_THRESHOLD_jfieldId;

			static IntPtr RETRY_WRONG_COMMUNICATION_jfieldId;

			static IntPtr REVISION_jfieldId;

			static IntPtr ROLLED_IMAGE_HEIGHT_jfieldId;

			static IntPtr ROLLED_IMAGE_WIDTH_jfieldId;

			static IntPtr ROLL_IMAGE_OVERRIDE_jfieldId;

			static IntPtr ROLL_LEVEL_jfieldId;

			static IntPtr ROLL_MIN_WIDTH_jfieldId;

			static IntPtr ROLL_MODE_jfieldId;

			static IntPtr SERIAL_NUMBER_jfieldId;

			static IntPtr SERVICE_DATE_jfieldId;

			static IntPtr START_POSITION_OF_ROLLING_AREA_jfieldId;

			static IntPtr START_ROLL_WITHOUT_LOCK_jfieldId;

			static IntPtr SUPER_DRY_MODE_jfieldId;

			static IntPtr VENDOR_ID_jfieldId;

			static IntPtr WARNING_MESSAGE_INVALID_AREA_jfieldId;

			static IntPtr WET_FINGER_DETECT_LEVEL_jfieldId;

			static IntPtr WET_FINGER_DETECT_LEVEL_THRESHOLD_jfieldId;
			/// <summary>
			/// Holds PropertyId's Java class reference once resolved, separate from the class
			/// handles of the other nested types.
			/// </summary>
			internal static IntPtr java_class_handle;

			/// <summary>
			/// This is the slot for the static fromCode(int) method ID, following the same lazy
			/// pattern as the other enum types.
			/// </summary>
			static IntPtr id_fromCode_I;

			/// <summary>
			/// This is the slot for the instance toCode() method ID.
			/// </summary>
			static IntPtr id_toCode;

			/// <summary>
			/// This is the slot for the static valueOf(String) method ID.
			/// </summary>
			static IntPtr id_valueOf_Ljava_lang_String_;

			/// <summary>
			/// This is the slot for the static values() method ID.
			/// </summary>
			static IntPtr id_values;
		}
	}
}
