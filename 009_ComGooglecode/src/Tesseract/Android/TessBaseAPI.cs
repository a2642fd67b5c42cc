/*
 * Binds a Java class through JNI. Each Java method gets a JNI method ID that is looked up on first
 * use and kept in a static field shared by every instance. Each also gets a lazily built callback
 * delegate and a static n_ trampoline, so a Java-side call on a managed subclass reaches the
 * managed virtual method. Each managed method calls Java virtually when the object is exactly
 * TessBaseAPI. Otherwise it calls TessBaseAPI's own Java method nonvirtually, so a subclass
 * override that calls base does not dispatch back into itself.
 */
using System;

using Android.Graphics;
using Android.Runtime;
using Com.Googlecode.Leptonica.Android;

namespace Com.Googlecode.Tesseract.Android
{
	/// <summary>
	/// Binds tess-two's TessBaseAPI, the Java front of the Tesseract OCR engine: Init loads the
	/// trained data of a language from DATAPATH/tessdata, SetImage gives the picture to read and
	/// UTF8Text runs the recognition and returns the text.
	/// </summary>
	[global::Android.Runtime.Register ("com/googlecode/tesseract/android/TessBaseAPI", DoNotGenerateAcw=true)]
	public class TessBaseAPI : Java.Lang.Object
	{
		/// <summary>
		/// Names of Tesseract variables for SetVariable, mirrored from the Java constants.
		/// </summary>
		[Register ("VAR_CHAR_WHITELIST")]
		public const string VarCharWhitelist = "tessedit_char_whitelist";

		[Register ("VAR_CHAR_BLACKLIST")]
		public const string VarCharBlacklist = "tessedit_char_blacklist";

		/// <summary>
		/// Filled through the ref argument of JNIEnv.FindClass in class_ref, so the class is looked
		/// up once and reused by every method and constructor.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// The id_ fields stay IntPtr.Zero until the matching member first runs. The cb_ fields
		/// stay null until the runtime asks the handler named in a Register attribute.
		/// </summary>
		static IntPtr id_ctor;
		static Delegate cb_init_Ljava_lang_String_Ljava_lang_String_;
		static IntPtr id_init_Ljava_lang_String_Ljava_lang_String_;
		static Delegate cb_setVariable_Ljava_lang_String_Ljava_lang_String_;
		static IntPtr id_setVariable_Ljava_lang_String_Ljava_lang_String_;
		static Delegate cb_setImage_Landroid_graphics_Bitmap_;
		static IntPtr id_setImage_Landroid_graphics_Bitmap_;
		static Delegate cb_setImage_Lcom_googlecode_leptonica_android_Pix_;
		static IntPtr id_setImage_Lcom_googlecode_leptonica_android_Pix_;
		static Delegate cb_getUTF8Text;
		static IntPtr id_getUTF8Text;
		static Delegate cb_clear;
		static IntPtr id_clear;
		static Delegate cb_end;
		static IntPtr id_end;

		internal static IntPtr class_ref {
			get { return JNIEnv.FindClass ("com/googlecode/tesseract/android/TessBaseAPI", ref java_class_handle); }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType are what every method compares GetType() against to
		/// choose between a virtual and a nonvirtual Java call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (TessBaseAPI); }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists; transfer says whether
		/// this wrapper takes over the given reference.
		/// </summary>
		protected TessBaseAPI (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		[Register (".ctor", "()V", "")]
		public TessBaseAPI ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle already present means a Java object is paired with this peer, so creating
			// another would leave two.
			if (Handle != IntPtr.Zero)
				return;

			// A managed subclass has its own generated Java class, so the instance is made from
			// GetType() by signature rather than from TessBaseAPI's cached constructor ID.
			if (GetType () != typeof (TessBaseAPI)) {
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V", new JValue [0]), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V", new JValue [0]);
				return;
			}

			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			// Creation is split in two so the handle is set before the Java constructor runs.
			// TransferLocalRef hands the local reference from StartCreateInstance to this wrapper.
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor, new JValue [0]), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor, new JValue [0]);
		}

		/// <summary>
		/// Named as the third argument of Init's Register attribute. The runtime calls it when a
		/// Java subclass's init must be routed to a managed override, and the delegate is built
		/// once and cached.
		/// </summary>
		static Delegate GetInit_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_init_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_init_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_Init_Ljava_lang_String_Ljava_lang_String_);
			return cb_init_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// The Java caller keeps ownership of all three references, hence DoNotTransfer. The
		/// strings are copied into managed text before the virtual Init runs, and the bool goes
		/// back to Java as the method's result.
		/// </summary>
		static bool n_Init_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_datapath, IntPtr native_language)
		{
			TessBaseAPI api = Java.Lang.Object.GetObject<TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string datapath = JNIEnv.GetString (native_datapath, JniHandleOwnership.DoNotTransfer);
			string language = JNIEnv.GetString (native_language, JniHandleOwnership.DoNotTransfer);
			return api.Init (datapath, language);
		}

		/// <summary>
		/// Loads the engine for language (for example "eng") from datapath, the folder holding
		/// the tessdata folder. False when the trained data cannot be loaded.
		/// </summary>
		[Register ("init", "(Ljava/lang/String;Ljava/lang/String;)Z", "GetInit_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual bool Init (string datapath, string language)
		{
			if (id_init_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_init_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "init", "(Ljava/lang/String;Ljava/lang/String;)Z");

			// Both strings are local references owned here, so they are deleted whatever the call
			// does.
			IntPtr native_datapath = JNIEnv.NewString (datapath);
			IntPtr native_language = JNIEnv.NewString (language);
			try {
				JValue[] args = new JValue [2];
				args [0] = new JValue (native_datapath);
				args [1] = new JValue (native_language);
				// For exactly TessBaseAPI a virtual call is enough. For a subclass, a virtual call
				// would land in the subclass's Java method, whose native stub calls the managed
				// override again and loops, so the base Java method is invoked nonvirtually.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod (Handle, id_init_Ljava_lang_String_Ljava_lang_String_, args);
				// This path looks the method ID up on ThresholdClass on every call instead of
				// caching it.
				return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "init", "(Ljava/lang/String;Ljava/lang/String;)Z"), args);
			} finally {
				// Runs even when the Java call throws, so neither local reference outlives the
				// call.
				JNIEnv.DeleteLocalRef (native_datapath);
				JNIEnv.DeleteLocalRef (native_language);
			}
		}

		static Delegate GetSetVariable_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_setVariable_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_setVariable_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_SetVariable_Ljava_lang_String_Ljava_lang_String_);
			return cb_setVariable_Ljava_lang_String_Ljava_lang_String_;
		}

		static bool n_SetVariable_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_var, IntPtr native_value)
		{
			TessBaseAPI api = Java.Lang.Object.GetObject<TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string var = JNIEnv.GetString (native_var, JniHandleOwnership.DoNotTransfer);
			string value = JNIEnv.GetString (native_value, JniHandleOwnership.DoNotTransfer);
			return api.SetVariable (var, value);
		}

		/// <summary>
		/// Sets a Tesseract variable such as VarCharWhitelist; false when the engine does not know
		/// the name.
		/// </summary>
		[Register ("setVariable", "(Ljava/lang/String;Ljava/lang/String;)Z", "GetSetVariable_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual bool SetVariable (string var, string value)
		{
			if (id_setVariable_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_setVariable_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setVariable", "(Ljava/lang/String;Ljava/lang/String;)Z");

			// Same ownership as in Init: both strings are local references made here and deleted
			// in the finally block below.
			IntPtr native_var = JNIEnv.NewString (var);
			IntPtr native_value = JNIEnv.NewString (value);
			try {
				JValue[] args = new JValue [2];
				args [0] = new JValue (native_var);
				args [1] = new JValue (native_value);
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod (Handle, id_setVariable_Ljava_lang_String_Ljava_lang_String_, args);
				return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setVariable", "(Ljava/lang/String;Ljava/lang/String;)Z"), args);
			} finally {
				JNIEnv.DeleteLocalRef (native_var);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		static Delegate GetSetImage_Landroid_graphics_Bitmap_Handler ()
		{
			if (cb_setImage_Landroid_graphics_Bitmap_ == null)
				cb_setImage_Landroid_graphics_Bitmap_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetImage_Landroid_graphics_Bitmap_);
			return cb_setImage_Landroid_graphics_Bitmap_;
		}

		static void n_SetImage_Landroid_graphics_Bitmap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_bmp)
		{
			TessBaseAPI api = Java.Lang.Object.GetObject<TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Gets or creates the managed wrapper for the Java bitmap without taking its
			// reference, which still belongs to the Java caller.
			Bitmap bmp = Java.Lang.Object.GetObject<Bitmap> (native_bmp, JniHandleOwnership.DoNotTransfer);
			api.SetImage (bmp);
		}

		/// <summary>
		/// The picture the next UTF8Text reads. Java copies the pixels, so the bitmap can be
		/// recycled afterwards.
		/// </summary>
		[Register ("setImage", "(Landroid/graphics/Bitmap;)V", "GetSetImage_Landroid_graphics_Bitmap_Handler")]
		public virtual void SetImage (Bitmap bmp)
		{
			if (id_setImage_Landroid_graphics_Bitmap_ == IntPtr.Zero)
				id_setImage_Landroid_graphics_Bitmap_ = JNIEnv.GetMethodID (class_ref, "setImage", "(Landroid/graphics/Bitmap;)V");

			JValue[] args = new JValue [1];
			// The bitmap is passed by its Java handle; no local reference is made here, so none
			// needs deleting.
			args [0] = new JValue (bmp);
			if (GetType () == ThresholdType) {
				JNIEnv.CallVoidMethod (Handle, id_setImage_Landroid_graphics_Bitmap_, args);
				return;
			}
			JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setImage", "(Landroid/graphics/Bitmap;)V"), args);
		}

		static Delegate GetSetImage_Lcom_googlecode_leptonica_android_Pix_Handler ()
		{
			if (cb_setImage_Lcom_googlecode_leptonica_android_Pix_ == null)
				cb_setImage_Lcom_googlecode_leptonica_android_Pix_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetImage_Lcom_googlecode_leptonica_android_Pix_);
			return cb_setImage_Lcom_googlecode_leptonica_android_Pix_;
		}

		static void n_SetImage_Lcom_googlecode_leptonica_android_Pix_ (IntPtr jnienv, IntPtr native__this, IntPtr native_image)
		{
			TessBaseAPI api = Java.Lang.Object.GetObject<TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// As with the bitmap, Java keeps ownership of the Pix reference; the wrapper only
			// reads it for the managed SetImage call.
			Pix image = Java.Lang.Object.GetObject<Pix> (native_image, JniHandleOwnership.DoNotTransfer);
			api.SetImage (image);
		}

		/// <summary>
		/// Same as the Bitmap overload for a Leptonica image, for example one returned by
		/// Binarize or AdaptiveMap.
		/// </summary>
		[Register ("setImage", "(Lcom/googlecode/leptonica/android/Pix;)V", "GetSetImage_Lcom_googlecode_leptonica_android_Pix_Handler")]
		public virtual void SetImage (Pix image)
		{
			if (id_setImage_Lcom_googlecode_leptonica_android_Pix_ == IntPtr.Zero)
				id_setImage_Lcom_googlecode_leptonica_android_Pix_ = JNIEnv.GetMethodID (class_ref, "setImage", "(Lcom/googlecode/leptonica/android/Pix;)V");

			JValue[] args = new JValue [1];
			// The Java method picks its overload by the signature in the method ID, not by the
			// argument, so the Pix and Bitmap paths must keep their own IDs.
			args [0] = new JValue (image);
			if (GetType () == ThresholdType) {
				JNIEnv.CallVoidMethod (Handle, id_setImage_Lcom_googlecode_leptonica_android_Pix_, args);
				return;
			}
			JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setImage", "(Lcom/googlecode/leptonica/android/Pix;)V"), args);
		}

		/// <summary>
		/// The handler is registered on the getter, since the Java method is getUTF8Text while the
		/// managed member is a property.
		/// </summary>
		static Delegate GetGetUTF8TextHandler ()
		{
			if (cb_getUTF8Text == null)
				cb_getUTF8Text = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetUTF8Text);
			return cb_getUTF8Text;
		}

		static IntPtr n_GetUTF8Text (IntPtr jnienv, IntPtr native__this)
		{
			TessBaseAPI api = Java.Lang.Object.GetObject<TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString makes a local reference that becomes the return value of the Java call, so
			// it is not deleted here.
			return JNIEnv.NewString (api.UTF8Text);
		}

		/// <summary>
		/// Recognises the current image and returns its text, lines separated by '\n'. Each read
		/// runs the recognition again.
		/// </summary>
		public virtual string UTF8Text {
			[Register ("getUTF8Text", "()Ljava/lang/String;", "GetGetUTF8TextHandler")]
			get {
				if (id_getUTF8Text == IntPtr.Zero)
					id_getUTF8Text = JNIEnv.GetMethodID (class_ref, "getUTF8Text", "()Ljava/lang/String;");

				// The returned string is a local reference that GetString releases once the text
				// is copied.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getUTF8Text), JniHandleOwnership.TransferLocalRef);
				// Same nonvirtual rule as the other methods; the text is copied before GetString
				// releases the reference.
				return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getUTF8Text", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetClearHandler ()
		{
			if (cb_clear == null)
				cb_clear = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Clear);
			return cb_clear;
		}

		/// <summary>
		/// Java-side clear on a managed subclass lands here and runs the managed Clear, which may
		/// be overridden.
		/// </summary>
		static void n_Clear (IntPtr jnienv, IntPtr native__this)
		{
			TessBaseAPI api = Java.Lang.Object.GetObject<TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			api.Clear ();
		}

		/// <summary>
		/// Forgets the image and the last result; the loaded language stays.
		/// </summary>
		[Register ("clear", "()V", "GetClearHandler")]
		public virtual void Clear ()
		{
			if (id_clear == IntPtr.Zero)
				id_clear = JNIEnv.GetMethodID (class_ref, "clear", "()V");

			// No arguments, so the call needs no JValue array or references to release.
			if (GetType () == ThresholdType) {
				JNIEnv.CallVoidMethod (Handle, id_clear);
				return;
			}
			JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "clear", "()V"));
		}

		static Delegate GetEndHandler ()
		{
			if (cb_end == null)
				cb_end = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_End);
			return cb_end;
		}

		static void n_End (IntPtr jnienv, IntPtr native__this)
		{
			TessBaseAPI api = Java.Lang.Object.GetObject<TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			api.End ();
		}

		/// <summary>
		/// Frees the engine; the object cannot be used afterwards.
		/// </summary>
		[Register ("end", "()V", "GetEndHandler")]
		public virtual void End ()
		{
			if (id_end == IntPtr.Zero)
				id_end = JNIEnv.GetMethodID (class_ref, "end", "()V");

			// After this returns the wrapper's handle still refers to the Java object, but the
			// engine behind it has been freed.
			if (GetType () == ThresholdType) {
				JNIEnv.CallVoidMethod (Handle, id_end);
				return;
			}
			JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "end", "()V"));
		}
	}
}
