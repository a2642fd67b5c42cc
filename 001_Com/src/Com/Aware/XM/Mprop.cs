/*
 * Exposes the Java class com/aware/xm/Mprop to C# as five static Mprop constants, an int Value on
 * each instance, and static lookups that return all instances, or one instance chosen by a string
 * or an int. Every member finds its JNI field or method ID on first use, keeps it in a static
 * IntPtr, and then reads or calls through class_ref. Java objects come back as local references
 * that the new wrappers take over; the only reference created and freed here is the Java string
 * built in FromString. Value picks virtual or non-virtual dispatch, and n_GetValue lets Java call
 * back into a managed subclass.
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
	/// com/aware/xm/Mprop
	/// </java-name>
	[global::Android.Runtime.Register ("com/aware/xm/Mprop", DoNotGenerateAcw=true)]
	public partial class Mprop : global::Java.Lang.Object {

		/// <summary>
		/// Cached JNI field ID for the static ANGLE field; IntPtr.Zero means it has not been looked
		/// up yet, and each constant below follows the same pattern.
		/// </summary>
		static IntPtr ANGLE_jfieldId;

		/// <java-name>
		/// ANGLE
		/// </java-name>
		[Register ("ANGLE")]
		public static global::Com.Aware.XM.Mprop Angle {
			get {
				// The name-and-signature lookup runs only on the first read; later reads reuse the
				// cached ID.
				if (ANGLE_jfieldId == IntPtr.Zero)
					ANGLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ANGLE", "Lcom/aware/xm/Mprop;");
				// Each read fetches the field from Java again and wraps the returned local
				// reference; TransferLocalRef hands that reference to the wrapper so it is
				// released with it.
				return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Mprop> (JNIEnv.GetStaticObjectField (class_ref, ANGLE_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr QUALITY_jfieldId;

		/// <java-name>
		/// QUALITY
		/// </java-name>
		[Register ("QUALITY")]
		public static global::Com.Aware.XM.Mprop Quality {
			get {
				if (QUALITY_jfieldId == IntPtr.Zero)
					QUALITY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "QUALITY", "Lcom/aware/xm/Mprop;");
				return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Mprop> (JNIEnv.GetStaticObjectField (class_ref, QUALITY_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr TYPE_jfieldId;

		/// <java-name>
		/// TYPE
		/// </java-name>
		[Register ("TYPE")]
		public static global::Com.Aware.XM.Mprop Type {
			get {
				if (TYPE_jfieldId == IntPtr.Zero)
					TYPE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TYPE", "Lcom/aware/xm/Mprop;");
				return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Mprop> (JNIEnv.GetStaticObjectField (class_ref, TYPE_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr X_jfieldId;

		/// <java-name>
		/// X
		/// </java-name>
		[Register ("X")]
		public static global::Com.Aware.XM.Mprop X {
			get {
				if (X_jfieldId == IntPtr.Zero)
					X_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "X", "Lcom/aware/xm/Mprop;");
				return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Mprop> (JNIEnv.GetStaticObjectField (class_ref, X_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr Y_jfieldId;

		/// <java-name>
		/// Y
		/// </java-name>
		[Register ("Y")]
		public static global::Com.Aware.XM.Mprop Y {
			get {
				if (Y_jfieldId == IntPtr.Zero)
					Y_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Y", "Lcom/aware/xm/Mprop;");
				return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Mprop> (JNIEnv.GetStaticObjectField (class_ref, Y_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		internal static IntPtr java_class_handle;
		/// <summary>
		/// Passing java_class_handle by ref lets FindClass keep the class handle there after the
		/// first call, so every ID lookup and static call in this class shares it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/aware/xm/Mprop", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Value compares the runtime type of the instance against this type to choose how it
		/// dispatches.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (Mprop); }
		}

		/// <summary>
		/// Used when an existing Java reference must be wrapped, as GetObject does in the members
		/// below; transfer tells the wrapper whether it now owns that reference.
		/// </summary>
		protected Mprop (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_getValue;
#pragma warning disable 0169
		/// <summary>
		/// Reached only through the name in the Register attribute on Value, which is why the
		/// unused-member warning is turned off; the delegate is built once and reused.
		/// </summary>
		static Delegate GetGetValueHandler ()
		{
			if (cb_getValue == null)
				cb_getValue = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetValue);
			return cb_getValue;
		}

		static int n_GetValue (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because native__this belongs to the calling JNI frame, not to this
			// wrapper.
			global::Com.Aware.XM.Mprop __this = global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Mprop> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Value;
		}
#pragma warning restore 0169

		static IntPtr id_getValue;
		public virtual unsafe int Value {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='Mprop']/method[@name='getValue' and count(parameter)=0]"
			[Register ("getValue", "()I", "GetGetValueHandler")]
			get {
				if (id_getValue == IntPtr.Zero)
					id_getValue = JNIEnv.GetMethodID (class_ref, "getValue", "()I");
				// An exact Mprop gets an ordinary virtual Java call; a managed subclass gets a
				// non-virtual call to the Java implementation, because a virtual call would route
				// back through n_GetValue into the subclass's override and loop.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod (Handle, id_getValue);
				else
					return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getValue", "()I"));
			}
		}

		static IntPtr id_asArray;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='Mprop']/method[@name='asArray' and count(parameter)=0]"
		[Register ("asArray", "()[Lcom/aware/xm/Mprop;", "")]
		public static unsafe global::Com.Aware.XM.Mprop[] AsArray ()
		{
			if (id_asArray == IntPtr.Zero)
				id_asArray = JNIEnv.GetStaticMethodID (class_ref, "asArray", "()[Lcom/aware/xm/Mprop;");
			// GetArray turns the returned Java array into a managed Mprop[] of wrappers, and
			// TransferLocalRef lets it release the array's local reference.
			return (global::Com.Aware.XM.Mprop[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_asArray), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Aware.XM.Mprop));
		}

		static IntPtr id_fromString_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='Mprop']/method[@name='fromString' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("fromString", "(Ljava/lang/String;)Lcom/aware/xm/Mprop;", "")]
		public static unsafe global::Com.Aware.XM.Mprop FromString (string p0)
		{
			if (id_fromString_Ljava_lang_String_ == IntPtr.Zero)
				id_fromString_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "fromString", "(Ljava/lang/String;)Lcom/aware/xm/Mprop;");
			// This Java string is a local reference owned by this method, so the finally block
			// deletes it whether the call returns or throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Mprop> (JNIEnv.CallStaticObjectMethod  (class_ref, id_fromString_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_fromValue_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/class[@name='Mprop']/method[@name='fromValue' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("fromValue", "(I)Lcom/aware/xm/Mprop;", "")]
		public static unsafe global::Com.Aware.XM.Mprop FromValue (int p0)
		{
			if (id_fromValue_I == IntPtr.Zero)
				id_fromValue_I = JNIEnv.GetStaticMethodID (class_ref, "fromValue", "(I)Lcom/aware/xm/Mprop;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// An int needs no Java object, so unlike FromString there is no local reference to
			// free; a null result from Java becomes null here.
			return global::Java.Lang.Object.GetObject<global::Com.Aware.XM.Mprop> (JNIEnv.CallStaticObjectMethod  (class_ref, id_fromValue_I, __args), JniHandleOwnership.TransferLocalRef);
		}

	}
}
