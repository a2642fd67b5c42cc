/*
 * Makes the Java class com/aware/xm/Units usable from C# with two static Units constants, an int
 * Value on each instance, and static methods that list all instances or find one by string or int.
 * Every member resolves its JNI ID lazily, stores it in a static IntPtr, and reaches Java through
 * the shared class_ref. Returned Java references are wrapped with ownership passed to the wrapper,
 * and FromString frees the Java string it creates. Value switches to non-virtual dispatch for
 * managed subclasses, whose overrides Java calls through n_GetValue.
 */
using System;
using Android.Runtime;
using Java.IO;
using Java.Lang;
using Java.Lang.Annotation;
using Java.Lang.Reflect;
using Java.Nio;
using Org.W3c.Dom;
using Org.Xml.Sax;

using AndroidUri=Android.Net.Uri;
using FileNotFoundException=System.IO.FileNotFoundException;
namespace Com.Aware.XM
{
	/// <java-name>
	/// com/aware/xm/Units
	/// </java-name>
	[global::Android.Runtime.Register ("com/aware/xm/Units", DoNotGenerateAcw=true)]
	public partial class Units : global::Java.Lang.Object {

		/// <summary>
		/// Cached field ID for ACTUAL; zero until first read.
		/// </summary>
		static IntPtr ACTUAL_jfieldId;

		/// <java-name>
		/// ACTUAL
		/// </java-name>
		[Register ("ACTUAL")]
		public static global::Com.Aware.XM.Units Actual {
			get {
				if (ACTUAL_jfieldId == IntPtr.Zero)
					ACTUAL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ACTUAL", "Lcom/aware/xm/Units;");
				// Reads the current field from Java every time and transfers its local reference
				// to the returned wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Units> (JNIEnv.GetStaticObjectField (class_ref, ACTUAL_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr INCITS_jfieldId;

		/// <java-name>
		/// INCITS
		/// </java-name>
		[Register ("INCITS")]
		public static global::Com.Aware.XM.Units Incits {
			get {
				if (INCITS_jfieldId == IntPtr.Zero)
					INCITS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "INCITS", "Lcom/aware/xm/Units;");
				return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Units> (JNIEnv.GetStaticObjectField (class_ref, INCITS_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		internal static IntPtr java_class_handle;
		/// <summary>
		/// The handle filled into java_class_handle on the first call is reused by every lookup in
		/// this class.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/aware/xm/Units", ref java_class_handle);
			}
		}

		/// <summary>
		/// Used with ThresholdType by Value to tell an exact Units from a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Units); }
		}

		/// <summary>
		/// Lets the runtime wrap an existing Java Units reference; transfer sets who releases it.
		/// </summary>
		protected Units (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_getValue;
#pragma warning disable 0169
		/// <summary>
		/// Found only through the name in the Register attribute on Value; builds the callback
		/// delegate once.
		/// </summary>
		static Delegate GetGetValueHandler ()
		{
			if (cb_getValue == null)
				cb_getValue = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetValue);
			return cb_getValue;
		}

		static int n_GetValue (IntPtr jnienv, IntPtr native__this)
		{
			// The receiver reference belongs to the JNI caller, so the wrapper must not take
			// ownership of it.
			global::Com.Aware.XM.Units __this = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Units> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Value;
		}
#pragma warning restore 0169

		static IntPtr id_getValue;
		public virtual unsafe int Value {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='Units']/method[@name='getValue' and count(parameter)=0]"
			[Register ("getValue", "()I", "GetGetValueHandler")]
			get {
				if (id_getValue == IntPtr.Zero)
					id_getValue = JNIEnv.GetMethodID (class_ref, "getValue", "()I");
				// A subclass is called non-virtually on the Java class so that its own override,
				// reached through n_GetValue, is not re-entered without end.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod (Handle, id_getValue);
				else
					return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getValue", "()I"));
			}
		}

		static IntPtr id_asArray;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='Units']/method[@name='asArray' and count(parameter)=0]"
		[Register ("asArray", "()[Lcom/aware/xm/Units;", "")]
		public static unsafe global::Com.Aware.XM.Units[] AsArray ()
		{
			if (id_asArray == IntPtr.Zero)
				id_asArray = JNIEnv.GetStaticMethodID (class_ref, "asArray", "()[Lcom/aware/xm/Units;");
			// Converts the returned Java array into Units[] and releases the array's local
			// reference.
			return (global::Com.Aware.XM.Units[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_asArray), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Aware.XM.Units));
		}

		static IntPtr id_fromString_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='Units']/method[@name='fromString' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("fromString", "(Ljava/lang/String;)Lcom/aware/xm/Units;", "")]
		public static unsafe global::Com.Aware.XM.Units FromString (string p0)
		{
			if (id_fromString_Ljava_lang_String_ == IntPtr.Zero)
				id_fromString_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "fromString", "(Ljava/lang/String;)Lcom/aware/xm/Units;");
			// Created here, so it is deleted in the finally block even if the call throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Units> (JNIEnv.CallStaticObjectMethod  (class_ref, id_fromString_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_fromValue_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='Units']/method[@name='fromValue' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("fromValue", "(I)Lcom/aware/xm/Units;", "")]
		public static unsafe global::Com.Aware.XM.Units FromValue (int p0)
		{
			if (id_fromValue_I == IntPtr.Zero)
				id_fromValue_I = JNIEnv.GetStaticMethodID (class_ref, "fromValue", "(I)Lcom/aware/xm/Units;");
			// A single stack slot carries the int argument; there is no Java object to free
			// afterwards.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Units> (JNIEnv.CallStaticObjectMethod  (class_ref, id_fromValue_I, __args), JniHandleOwnership.TransferLocalRef);
		}

	}
}
