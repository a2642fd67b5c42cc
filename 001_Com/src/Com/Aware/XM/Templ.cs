/*
 * Wraps the Java class com/aware/xm/Templ for C#: five static Templ constants, an int Value per
 * instance, and static methods that return every instance or look one up by string or int. The
 * members share class_ref, which resolves the Java class once and keeps its handle, and each
 * member caches its own field or method ID in a static IntPtr after the first lookup. Static calls
 * return local references that GetObject or GetArray take ownership of, so callers get ordinary
 * managed objects. A managed subclass can override Value, and Java reaches that override through
 * GetGetValueHandler and n_GetValue.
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
	/// com/aware/xm/Templ
	/// </java-name>
	[global::Android.Runtime.Register ("com/aware/xm/Templ", DoNotGenerateAcw=true)]
	public partial class Templ : global::Java.Lang.Object {

		/// <summary>
		/// Field ID cache for ILO_SID_0002; zero until the property is first read, and each
		/// constant below keeps its own.
		/// </summary>
		static IntPtr ILO_SID_0002_jfieldId;

		/// <java-name>
		/// ILO_SID_0002
		/// </java-name>
		[Register ("ILO_SID_0002")]
		public static global::Com.Aware.XM.Templ IloSid0002 {
			get {
				// The ID depends only on the class, the name and the type signature, so it is safe
				// to keep for later reads.
				if (ILO_SID_0002_jfieldId == IntPtr.Zero)
					ILO_SID_0002_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ILO_SID_0002", "Lcom/aware/xm/Templ;");
				// No value is stored on the C# side: every read asks Java for the field again, and
				// the wrapper takes over the returned local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Templ> (JNIEnv.GetStaticObjectField (class_ref, ILO_SID_0002_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr INCITS_378_2004_jfieldId;

		/// <java-name>
		/// INCITS_378_2004
		/// </java-name>
		[Register ("INCITS_378_2004")]
		public static global::Com.Aware.XM.Templ Incits3782004 {
			get {
				if (INCITS_378_2004_jfieldId == IntPtr.Zero)
					INCITS_378_2004_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "INCITS_378_2004", "Lcom/aware/xm/Templ;");
				return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Templ> (JNIEnv.GetStaticObjectField (class_ref, INCITS_378_2004_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr ISO_IEC_19794_2005_jfieldId;

		/// <java-name>
		/// ISO_IEC_19794_2005
		/// </java-name>
		[Register ("ISO_IEC_19794_2005")]
		public static global::Com.Aware.XM.Templ IsoIec197942005 {
			get {
				if (ISO_IEC_19794_2005_jfieldId == IntPtr.Zero)
					ISO_IEC_19794_2005_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ISO_IEC_19794_2005", "Lcom/aware/xm/Templ;");
				return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Templ> (JNIEnv.GetStaticObjectField (class_ref, ISO_IEC_19794_2005_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr ISO_IEC_19794_2005_CARD_COMPACT_jfieldId;

		/// <java-name>
		/// ISO_IEC_19794_2005_CARD_COMPACT
		/// </java-name>
		[Register ("ISO_IEC_19794_2005_CARD_COMPACT")]
		public static global::Com.Aware.XM.Templ IsoIec197942005CardCompact {
			get {
				if (ISO_IEC_19794_2005_CARD_COMPACT_jfieldId == IntPtr.Zero)
					ISO_IEC_19794_2005_CARD_COMPACT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ISO_IEC_19794_2005_CARD_COMPACT", "Lcom/aware/xm/Templ;");
				return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Templ> (JNIEnv.GetStaticObjectField (class_ref, ISO_IEC_19794_2005_CARD_COMPACT_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr PIV_800_76_2006_jfieldId;

		/// <java-name>
		/// PIV_800_76_2006
		/// </java-name>
		[Register ("PIV_800_76_2006")]
		public static global::Com.Aware.XM.Templ Piv800762006 {
			get {
				if (PIV_800_76_2006_jfieldId == IntPtr.Zero)
					PIV_800_76_2006_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PIV_800_76_2006", "Lcom/aware/xm/Templ;");
				return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Templ> (JNIEnv.GetStaticObjectField (class_ref, PIV_800_76_2006_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		internal static IntPtr java_class_handle;
		/// <summary>
		/// FindClass fills java_class_handle on first use and returns the kept handle afterwards;
		/// the field and method lookups above and below all go through it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/aware/xm/Templ", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			// Paired with ThresholdType to decide, in Value, whether the Java method may be called
			// virtually.
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Templ); }
		}

		/// <summary>
		/// Lets GetObject build a Templ around a Java reference it was handed; transfer decides who
		/// releases that reference.
		/// </summary>
		protected Templ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_getValue;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on Value names this method, which hands the runtime a delegate to
		/// n_GetValue; it is created once and then reused.
		/// </summary>
		static Delegate GetGetValueHandler ()
		{
			if (cb_getValue == null)
				cb_getValue = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetValue);
			return cb_getValue;
		}

		/// <summary>
		/// Called from Java with the JNI environment and the receiver when getValue runs on an
		/// object backed by a managed subclass; it finds the wrapper and returns its managed Value.
		/// </summary>
		static int n_GetValue (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Aware.XM.Templ __this = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Templ> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Value;
		}
#pragma warning restore 0169

		static IntPtr id_getValue;
		public virtual unsafe int Value {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='Templ']/method[@name='getValue' and count(parameter)=0]"
			[Register ("getValue", "()I", "GetGetValueHandler")]
			get {
				if (id_getValue == IntPtr.Zero)
					id_getValue = JNIEnv.GetMethodID (class_ref, "getValue", "()I");
				// Virtual dispatch is used only when the instance is exactly Templ; for a subclass
				// it would re-enter n_GetValue and the override, so the Java implementation is
				// called non-virtually and its method ID is looked up on each call.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod (Handle, id_getValue);
				else
					return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getValue", "()I"));
			}
		}

		static IntPtr id_asArray;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='Templ']/method[@name='asArray' and count(parameter)=0]"
		[Register ("asArray", "()[Lcom/aware/xm/Templ;", "")]
		public static unsafe global::Com.Aware.XM.Templ[] AsArray ()
		{
			if (id_asArray == IntPtr.Zero)
				id_asArray = JNIEnv.GetStaticMethodID (class_ref, "asArray", "()[Lcom/aware/xm/Templ;");
			// The returned Java array is converted to Templ[] and its local reference is handed
			// over so it does not outlive the call.
			return (global::Com.Aware.XM.Templ[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_asArray), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Aware.XM.Templ));
		}

		static IntPtr id_fromString_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='Templ']/method[@name='fromString' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("fromString", "(Ljava/lang/String;)Lcom/aware/xm/Templ;", "")]
		public static unsafe global::Com.Aware.XM.Templ FromString (string p0)
		{
			if (id_fromString_Ljava_lang_String_ == IntPtr.Zero)
				id_fromString_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "fromString", "(Ljava/lang/String;)Lcom/aware/xm/Templ;");
			// The local reference for the argument string must be deleted by this method, which
			// the finally block does even when the Java call throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// One stack slot holds the single string argument; it lives only for this call.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Templ> (JNIEnv.CallStaticObjectMethod  (class_ref, id_fromString_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_fromValue_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='Templ']/method[@name='fromValue' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("fromValue", "(I)Lcom/aware/xm/Templ;", "")]
		public static unsafe global::Com.Aware.XM.Templ FromValue (int p0)
		{
			if (id_fromValue_I == IntPtr.Zero)
				id_fromValue_I = JNIEnv.GetStaticMethodID (class_ref, "fromValue", "(I)Lcom/aware/xm/Templ;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// The int goes straight into the argument slot, so nothing needs freeing; if Java
			// returns null, GetObject returns null.
			return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Templ> (JNIEnv.CallStaticObjectMethod  (class_ref, id_fromValue_I, __args), JniHandleOwnership.TransferLocalRef);
		}

	}
}
