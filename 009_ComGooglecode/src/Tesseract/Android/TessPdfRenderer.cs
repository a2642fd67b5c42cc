/*
 * Creates and drives a Java com/googlecode/tesseract/android/TessPdfRenderer object, built from a
 * TessBaseAPI and an output path string. The constructor makes a temporary Java string for the
 * path and releases it after the Java object is created. NativePdfRenderer and Recycle call the
 * Java methods through lazily cached method IDs. Each of the two also has a static n_ callback and
 * a handler getter named in its Register attribute, through which Java can call a managed
 * subclass's override.
 */
using System;

using Android.Graphics;
using Android.Runtime;

namespace Com.Googlecode.Tesseract.Android
{
	[global::Android.Runtime.Register ("com/googlecode/tesseract/android/TessPdfRenderer", DoNotGenerateAcw=true)]
	public class TessPdfRenderer : Java.Lang.Object
	{
		/// <summary>
		/// Both creation paths use this one signature, so the subclass path and the exact-type path
		/// call the same Java constructor.
		/// </summary>
		const string CtorSignature = "(Lcom/googlecode/tesseract/android/TessBaseAPI;Ljava/lang/String;)V";

		internal static IntPtr java_class_handle;
		static IntPtr id_ctor_Lcom_googlecode_tesseract_android_TessBaseAPI_Ljava_lang_String_;
		/// <summary>
		/// Callback delegates are built on first request and cached, and the method IDs are
		/// resolved on first use.
		/// </summary>
		static Delegate cb_getNativePdfRenderer;
		static IntPtr id_getNativePdfRenderer;
		static Delegate cb_recycle;
		static IntPtr id_recycle;

		internal static IntPtr class_ref {
			get { return JNIEnv.FindClass ("com/googlecode/tesseract/android/TessPdfRenderer", ref java_class_handle); }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (TessPdfRenderer); }
		}

		protected TessPdfRenderer (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		[Register (".ctor", "(Lcom/googlecode/tesseract/android/TessBaseAPI;Ljava/lang/String;)V", "")]
		public TessPdfRenderer (TessBaseAPI baseApi, string outputPath)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// The path becomes a Java string local reference. The finally block deletes it on
			// every exit, including the early return for subclasses and any exception thrown
			// during construction.
			IntPtr nativeOutputPath = JNIEnv.NewString (outputPath);
			try {
				JValue[] args = new JValue [2];
				args [0] = new JValue (baseApi);
				args [1] = new JValue (nativeOutputPath);

				// A managed subclass is created from its own Java type with the same two
				// arguments.
				if (GetType () != typeof (TessPdfRenderer)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), CtorSignature, args), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, CtorSignature, args);
					return;
				}

				if (id_ctor_Lcom_googlecode_tesseract_android_TessBaseAPI_Ljava_lang_String_ == IntPtr.Zero)
					id_ctor_Lcom_googlecode_tesseract_android_TessBaseAPI_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", CtorSignature);
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_googlecode_tesseract_android_TessBaseAPI_Ljava_lang_String_, args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_googlecode_tesseract_android_TessBaseAPI_Ljava_lang_String_, args);
			} finally {
				JNIEnv.DeleteLocalRef (nativeOutputPath);
			}
		}

		/// <summary>
		/// Returns the delegate that the runtime binds to Java's getNativePdfRenderer when a
		/// managed subclass overrides the property. It is created only once.
		/// </summary>
		static Delegate GetGetNativePdfRendererHandler ()
		{
			if (cb_getNativePdfRenderer == null)
				cb_getNativePdfRenderer = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetNativePdfRenderer);
			return cb_getNativePdfRenderer;
		}

		static long n_GetNativePdfRenderer (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the this reference belongs to the current JNI call.
			// Reading the virtual property then runs any managed override.
			TessPdfRenderer renderer = Java.Lang.Object.GetObject<TessPdfRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return renderer.NativePdfRenderer;
		}

		public virtual long NativePdfRenderer {
			[Register ("getNativePdfRenderer", "()J", "GetGetNativePdfRendererHandler")]
			get {
				if (id_getNativePdfRenderer == IntPtr.Zero)
					id_getNativePdfRenderer = JNIEnv.GetMethodID (class_ref, "getNativePdfRenderer", "()J");

				// An exact instance uses a normal virtual call. For a managed subclass, a
				// nonvirtual call runs the Java class's own getter, so a base call from an
				// override does not loop back through the callback. That second method ID is
				// looked up again on every call.
				if (GetType () == ThresholdType)
					return JNIEnv.CallLongMethod (Handle, id_getNativePdfRenderer);
				return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getNativePdfRenderer", "()J"));
			}
		}

		static Delegate GetRecycleHandler ()
		{
			if (cb_recycle == null)
				cb_recycle = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Recycle);
			return cb_recycle;
		}

		/// <summary>
		/// Entry point from Java for recycle. It finds the managed peer and calls the virtual
		/// Recycle.
		/// </summary>
		static void n_Recycle (IntPtr jnienv, IntPtr native__this)
		{
			TessPdfRenderer renderer = Java.Lang.Object.GetObject<TessPdfRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			renderer.Recycle ();
		}

		[Register ("recycle", "()V", "GetRecycleHandler")]
		public virtual void Recycle ()
		{
			if (id_recycle == IntPtr.Zero)
				id_recycle = JNIEnv.GetMethodID (class_ref, "recycle", "()V");

			// Same dispatch rule as the getter: virtual for the exact type, nonvirtual on
			// ThresholdClass for subclasses, so an override's base call reaches the Java method.
			if (GetType () == ThresholdType) {
				JNIEnv.CallVoidMethod (Handle, id_recycle);
				return;
			}
			JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "recycle", "()V"));
		}
	}
}
