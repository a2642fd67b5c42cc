/*
 * Exposes the static image-normalization methods of the Java class
 * com/googlecode/leptonica/android/AdaptiveMap to C#. Each method takes a Pix and returns a new
 * Pix wrapper. Every call follows the same path: class_ref resolves and caches the Java class, the
 * matching static method ID is looked up on first use and kept in its own field, the arguments are
 * packed into a JValue array in JNI signature order, and the returned local reference is wrapped
 * as a Pix. Instances hold no state of their own.
 */
using System;

using Android.Graphics;
using Android.Runtime;

namespace Com.Googlecode.Leptonica.Android
{
	[global::Android.Runtime.Register ("com/googlecode/leptonica/android/AdaptiveMap", DoNotGenerateAcw=true)]
	public class AdaptiveMap : Java.Lang.Object
	{
		/// <summary>
		/// Each const carries the name of a Java field in its Register attribute. Its value is
		/// compiled into callers and is never read from Java at run time.
		/// </summary>
		[Register ("DEFAULT_MIN_COUNT")]
		public const int DefaultMinCount = 40;

		[Register ("DEFAULT_TILE_HEIGHT")]
		public const int DefaultTileHeight = 15;

		[Register ("DEFAULT_TILE_WIDTH")]
		public const int DefaultTileWidth = 10;

		[Register ("DEFAULT_X_SMOOTH_SIZE")]
		public const int DefaultXSmoothSize = 2;

		[Register ("DEFAULT_Y_SMOOTH_SIZE")]
		public const int DefaultYSmoothSize = 1;

		/// <summary>
		/// Global class reference that FindClass fills in on the first access to class_ref and
		/// reuses after that.
		/// </summary>
		internal static IntPtr java_class_handle;
		static IntPtr id_ctor;
		/// <summary>
		/// Each method ID starts as IntPtr.Zero and is resolved on its first call. Each overload
		/// needs its own field because the two overloads of one name have different JNI signatures.
		/// </summary>
		static IntPtr id_backgroundNormMorph_Lcom_googlecode_leptonica_android_Pix_;
		static IntPtr id_backgroundNormMorph_Lcom_googlecode_leptonica_android_Pix_III;
		static IntPtr id_pixContrastNorm_Lcom_googlecode_leptonica_android_Pix_;
		static IntPtr id_pixContrastNorm_Lcom_googlecode_leptonica_android_Pix_IIIII;

		internal static IntPtr class_ref {
			get { return JNIEnv.FindClass ("com/googlecode/leptonica/android/AdaptiveMap", ref java_class_handle); }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// managed type this wrapper binds. That lets it tell exact instances apart from managed
		/// subclasses.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (AdaptiveMap); }
		}

		/// <summary>
		/// Used when the runtime wraps a Java object that already exists. The transfer argument
		/// says whether this wrapper takes over the given reference.
		/// </summary>
		protected AdaptiveMap (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		[Register (".ctor", "()V", "")]
		public AdaptiveMap ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when Java created the object first and the runtime is
			// activating its managed peer, so no second Java object is made.
			if (Handle != IntPtr.Zero)
				return;

			// For a managed subclass, the Java object is created from the subclass's own Java
			// type, so it matches GetType() rather than plain AdaptiveMap.
			if (GetType () != typeof (AdaptiveMap)) {
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V", new JValue [0]), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V", new JValue [0]);
				return;
			}

			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			// Creation is split in two steps. SetHandle binds the new Java object to this wrapper
			// before FinishCreateInstance runs the constructor, so any call back into managed code
			// during construction finds this instance.
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor, new JValue [0]), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor, new JValue [0]);
		}

		[Register ("backgroundNormMorph", "(Lcom/googlecode/leptonica/android/Pix;)Lcom/googlecode/leptonica/android/Pix;", "")]
		public static Pix BackgroundNormMorph (Pix pixs)
		{
			if (id_backgroundNormMorph_Lcom_googlecode_leptonica_android_Pix_ == IntPtr.Zero)
				id_backgroundNormMorph_Lcom_googlecode_leptonica_android_Pix_ = JNIEnv.GetStaticMethodID (class_ref, "backgroundNormMorph", "(Lcom/googlecode/leptonica/android/Pix;)Lcom/googlecode/leptonica/android/Pix;");

			// One JValue per parameter. A null pixs is passed as a null Java reference.
			JValue[] args = new JValue [1];
			args [0] = new JValue (pixs);
			// TransferLocalRef lets the wrapper take over and release the local reference that the
			// call returns. A null Java result comes back as null.
			return Java.Lang.Object.GetObject<Pix> (JNIEnv.CallStaticObjectMethod (class_ref, id_backgroundNormMorph_Lcom_googlecode_leptonica_android_Pix_, args), JniHandleOwnership.TransferLocalRef);
		}

		[Register ("backgroundNormMorph", "(Lcom/googlecode/leptonica/android/Pix;III)Lcom/googlecode/leptonica/android/Pix;", "")]
		public static Pix BackgroundNormMorph (Pix pixs, int normReduction, int normSize, int bgValue)
		{
			if (id_backgroundNormMorph_Lcom_googlecode_leptonica_android_Pix_III == IntPtr.Zero)
				id_backgroundNormMorph_Lcom_googlecode_leptonica_android_Pix_III = JNIEnv.GetStaticMethodID (class_ref, "backgroundNormMorph", "(Lcom/googlecode/leptonica/android/Pix;III)Lcom/googlecode/leptonica/android/Pix;");

			// All three ints fill the III slots in order, so swapping normReduction, normSize or
			// bgValue would still compile and call without any error.
			JValue[] args = new JValue [4];
			args [0] = new JValue (pixs);
			args [1] = new JValue (normReduction);
			args [2] = new JValue (normSize);
			args [3] = new JValue (bgValue);
			return Java.Lang.Object.GetObject<Pix> (JNIEnv.CallStaticObjectMethod (class_ref, id_backgroundNormMorph_Lcom_googlecode_leptonica_android_Pix_III, args), JniHandleOwnership.TransferLocalRef);
		}

		[Register ("pixContrastNorm", "(Lcom/googlecode/leptonica/android/Pix;)Lcom/googlecode/leptonica/android/Pix;", "")]
		public static Pix PixContrastNorm (Pix pixs)
		{
			if (id_pixContrastNorm_Lcom_googlecode_leptonica_android_Pix_ == IntPtr.Zero)
				id_pixContrastNorm_Lcom_googlecode_leptonica_android_Pix_ = JNIEnv.GetStaticMethodID (class_ref, "pixContrastNorm", "(Lcom/googlecode/leptonica/android/Pix;)Lcom/googlecode/leptonica/android/Pix;");

			JValue[] args = new JValue [1];
			args [0] = new JValue (pixs);
			return Java.Lang.Object.GetObject<Pix> (JNIEnv.CallStaticObjectMethod (class_ref, id_pixContrastNorm_Lcom_googlecode_leptonica_android_Pix_, args), JniHandleOwnership.TransferLocalRef);
		}

		[Register ("pixContrastNorm", "(Lcom/googlecode/leptonica/android/Pix;IIIII)Lcom/googlecode/leptonica/android/Pix;", "")]
		public static Pix PixContrastNorm (Pix pixs, int sizeX, int sizeY, int minDiff, int smoothX, int smoothY)
		{
			if (id_pixContrastNorm_Lcom_googlecode_leptonica_android_Pix_IIIII == IntPtr.Zero)
				id_pixContrastNorm_Lcom_googlecode_leptonica_android_Pix_IIIII = JNIEnv.GetStaticMethodID (class_ref, "pixContrastNorm", "(Lcom/googlecode/leptonica/android/Pix;IIIII)Lcom/googlecode/leptonica/android/Pix;");

			// The ints fill the IIIII slots in order. Passing DefaultTileWidth, DefaultTileHeight,
			// DefaultMinCount, DefaultXSmoothSize and DefaultYSmoothSize, in that order, puts 10,
			// 15, 40, 2 and 1 into args[1] through args[5].
			JValue[] args = new JValue [6];
			args [0] = new JValue (pixs);
			args [1] = new JValue (sizeX);
			args [2] = new JValue (sizeY);
			args [3] = new JValue (minDiff);
			args [4] = new JValue (smoothX);
			args [5] = new JValue (smoothY);
			return Java.Lang.Object.GetObject<Pix> (JNIEnv.CallStaticObjectMethod (class_ref, id_pixContrastNorm_Lcom_googlecode_leptonica_android_Pix_IIIII, args), JniHandleOwnership.TransferLocalRef);
		}
	}
}
