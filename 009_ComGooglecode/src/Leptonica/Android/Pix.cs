using System;

using Android.Runtime;

namespace Com.Googlecode.Leptonica.Android
{
	/// <summary>
	/// Binds Leptonica's Pix, an image in native memory that the Leptonica helpers (AdaptiveMap,
	/// Binarize) take and return and TessBaseAPI can read. Recycle frees the native image.
	/// </summary>
	[global::Android.Runtime.Register ("com/googlecode/leptonica/android/Pix", DoNotGenerateAcw=true)]
	public class Pix : Java.Lang.Object
	{
		internal static IntPtr java_class_handle;
		static IntPtr id_ctor_III;
		static IntPtr id_getWidth;
		static IntPtr id_getHeight;
		static IntPtr id_getDepth;
		static IntPtr id_getNativePix;
		static IntPtr id_recycle;

		internal static IntPtr class_ref {
			get { return JNIEnv.FindClass ("com/googlecode/leptonica/android/Pix", ref java_class_handle); }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (Pix); }
		}

		protected Pix (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		/// <summary>
		/// A blank image; depth is the bits per pixel (1, 8 or 32).
		/// </summary>
		[Register (".ctor", "(III)V", "")]
		public Pix (int width, int height, int depth)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			JValue[] args = new JValue [3];
			args [0] = new JValue (width);
			args [1] = new JValue (height);
			args [2] = new JValue (depth);

			if (GetType () != typeof (Pix)) {
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "(III)V", args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(III)V", args);
				return;
			}

			if (id_ctor_III == IntPtr.Zero)
				id_ctor_III = JNIEnv.GetMethodID (class_ref, "<init>", "(III)V");
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_III, args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_III, args);
		}

		/// <summary>
		/// Pix is final in Java, so the getters call it directly with no subclass path.
		/// </summary>
		public int Width {
			[Register ("getWidth", "()I", "")]
			get {
				if (id_getWidth == IntPtr.Zero)
					id_getWidth = JNIEnv.GetMethodID (class_ref, "getWidth", "()I");
				return JNIEnv.CallIntMethod (Handle, id_getWidth);
			}
		}

		public int Height {
			[Register ("getHeight", "()I", "")]
			get {
				if (id_getHeight == IntPtr.Zero)
					id_getHeight = JNIEnv.GetMethodID (class_ref, "getHeight", "()I");
				return JNIEnv.CallIntMethod (Handle, id_getHeight);
			}
		}

		public int Depth {
			[Register ("getDepth", "()I", "")]
			get {
				if (id_getDepth == IntPtr.Zero)
					id_getDepth = JNIEnv.GetMethodID (class_ref, "getDepth", "()I");
				return JNIEnv.CallIntMethod (Handle, id_getDepth);
			}
		}

		/// <summary>
		/// The native Leptonica pointer, as a Java long.
		/// </summary>
		public long NativePix {
			[Register ("getNativePix", "()J", "")]
			get {
				if (id_getNativePix == IntPtr.Zero)
					id_getNativePix = JNIEnv.GetMethodID (class_ref, "getNativePix", "()J");
				return JNIEnv.CallLongMethod (Handle, id_getNativePix);
			}
		}

		[Register ("recycle", "()V", "")]
		public void Recycle ()
		{
			if (id_recycle == IntPtr.Zero)
				id_recycle = JNIEnv.GetMethodID (class_ref, "recycle", "()V");
			JNIEnv.CallVoidMethod (Handle, id_recycle);
		}
	}
}
