/*
 * Exposes the static Otsu and Sauvola binarization methods of the Java class
 * com/googlecode/leptonica/android/Binarize to C#. Each method turns an input Pix into a returned
 * Pix wrapper. A call resolves the Java class through class_ref, looks up the overload's static
 * method ID once and caches it, packs the arguments in JNI signature order, and wraps the returned
 * local reference. The constants carry the names of Java fields in their Register attributes, and
 * the shown methods do not read them.
 */
using System;

using Android.Graphics;
using Android.Runtime;

namespace Com.Googlecode.Leptonica.Android
{
	[global::Android.Runtime.Register ("com/googlecode/leptonica/android/Binarize", DoNotGenerateAcw=true)]
	public class Binarize : Java.Lang.Object
	{
		[Register ("SAUVOLA_DEFAULT_NUM_TILES_Y")]
		public const int SauvolaDefaultNumTilesY = 1;

		[Register ("SAUVOLA_DEFAULT_NUM_TILES_X")]
		public const int SauvolaDefaultNumTilesX = 1;

		[Register ("SAUVOLA_DEFAULT_WINDOW_HALFWIDTH")]
		public const int SauvolaDefaultWindowHalfwidth = 8;

		/// <summary>
		/// A float const, so passing it through JValue(float) fills the F slot of the Sauvola
		/// signature with no conversion to double.
		/// </summary>
		[Register ("SAUVOLA_DEFAULT_REDUCTION_FACTOR")]
		public const float SauvolaDefaultReductionFactor = 0.35f;

		[Register ("OTSU_SIZE_X")]
		public const int OtsuSizeX = 32;

		[Register ("OTSU_SIZE_Y")]
		public const int OtsuSizeY = 32;

		[Register ("OTSU_SMOOTH_X")]
		public const int OtsuSmoothX = 2;

		[Register ("OTSU_SMOOTH_Y")]
		public const int OtsuSmoothY = 2;

		/// <summary>
		/// Also a float, and it matches the trailing F of the longer otsuAdaptiveThreshold
		/// signature.
		/// </summary>
		[Register ("OTSU_SCORE_FRACTION")]
		public const float OtsuScoreFraction = 0.1f;

		/// <summary>
		/// Set by FindClass on the first access to class_ref and reused for every later call.
		/// </summary>
		internal static IntPtr java_class_handle;
		static IntPtr id_ctor;
		/// <summary>
		/// Each method ID is zero until its overload is first called. Overloads that share a Java
		/// name get separate fields because their signatures differ.
		/// </summary>
		static IntPtr id_otsuAdaptiveThreshold_Lcom_googlecode_leptonica_android_Pix_;
		static IntPtr id_otsuAdaptiveThreshold_Lcom_googlecode_leptonica_android_Pix_IIIIF;
		static IntPtr id_sauvolaBinarizeTiled_Lcom_googlecode_leptonica_android_Pix_;
		static IntPtr id_sauvolaBinarizeTiled_Lcom_googlecode_leptonica_android_Pix_IFII;

		internal static IntPtr class_ref {
			get { return JNIEnv.FindClass ("com/googlecode/leptonica/android/Binarize", ref java_class_handle); }
		}

		/// <summary>
		/// Tells the base class which Java class this wrapper binds. The matching type is used to
		/// tell exact instances from managed subclasses.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (Binarize); }
		}

		/// <summary>
		/// Runtime entry point for wrapping a Java object that already exists. The transfer
		/// argument decides who owns the given reference.
		/// </summary>
		protected Binarize (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		[Register (".ctor", "()V", "")]
		public Binarize ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when the runtime is activating a managed peer for a Java object that
			// already exists.
			if (Handle != IntPtr.Zero)
				return;

			// A managed subclass gets a Java object of its own Java type, built from the same
			// no-argument signature.
			if (GetType () != typeof (Binarize)) {
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V", new JValue [0]), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V", new JValue [0]);
				return;
			}

			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			// SetHandle runs before FinishCreateInstance, so the wrapper is bound before the Java
			// constructor body runs.
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor, new JValue [0]), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor, new JValue [0]);
		}

		[Register ("otsuAdaptiveThreshold", "(Lcom/googlecode/leptonica/android/Pix;)Lcom/googlecode/leptonica/android/Pix;", "")]
		public static Pix OtsuAdaptiveThreshold (Pix pixs)
		{
			if (id_otsuAdaptiveThreshold_Lcom_googlecode_leptonica_android_Pix_ == IntPtr.Zero)
				id_otsuAdaptiveThreshold_Lcom_googlecode_leptonica_android_Pix_ = JNIEnv.GetStaticMethodID (class_ref, "otsuAdaptiveThreshold", "(Lcom/googlecode/leptonica/android/Pix;)Lcom/googlecode/leptonica/android/Pix;");

			// The one-argument overload passes only the image and lets the Java method decide
			// everything else.
			JValue[] args = new JValue [1];
			args [0] = new JValue (pixs);
			// TransferLocalRef hands the returned local reference to the new wrapper. A Java null
			// comes back as null.
			return Java.Lang.Object.GetObject<Pix> (JNIEnv.CallStaticObjectMethod (class_ref, id_otsuAdaptiveThreshold_Lcom_googlecode_leptonica_android_Pix_, args), JniHandleOwnership.TransferLocalRef);
		}

		[Register ("otsuAdaptiveThreshold", "(Lcom/googlecode/leptonica/android/Pix;IIIIF)Lcom/googlecode/leptonica/android/Pix;", "")]
		public static Pix OtsuAdaptiveThreshold (Pix pixs, int sizeX, int sizeY, int smoothX, int smoothY, float scoreFraction)
		{
			if (id_otsuAdaptiveThreshold_Lcom_googlecode_leptonica_android_Pix_IIIIF == IntPtr.Zero)
				id_otsuAdaptiveThreshold_Lcom_googlecode_leptonica_android_Pix_IIIIF = JNIEnv.GetStaticMethodID (class_ref, "otsuAdaptiveThreshold", "(Lcom/googlecode/leptonica/android/Pix;IIIIF)Lcom/googlecode/leptonica/android/Pix;");

			// Six values in IIIIF order, with scoreFraction last. With OtsuSizeX, OtsuSizeY,
			// OtsuSmoothX, OtsuSmoothY and OtsuScoreFraction, args[1] through args[5] hold 32, 32,
			// 2, 2 and 0.1f.
			JValue[] args = new JValue [6];
			args [0] = new JValue (pixs);
			args [1] = new JValue (sizeX);
			args [2] = new JValue (sizeY);
			args [3] = new JValue (smoothX);
			args [4] = new JValue (smoothY);
			args [5] = new JValue (scoreFraction);
			return Java.Lang.Object.GetObject<Pix> (JNIEnv.CallStaticObjectMethod (class_ref, id_otsuAdaptiveThreshold_Lcom_googlecode_leptonica_android_Pix_IIIIF, args), JniHandleOwnership.TransferLocalRef);
		}

		[Register ("sauvolaBinarizeTiled", "(Lcom/googlecode/leptonica/android/Pix;)Lcom/googlecode/leptonica/android/Pix;", "")]
		public static Pix SauvolaBinarizeTiled (Pix pixs)
		{
			if (id_sauvolaBinarizeTiled_Lcom_googlecode_leptonica_android_Pix_ == IntPtr.Zero)
				id_sauvolaBinarizeTiled_Lcom_googlecode_leptonica_android_Pix_ = JNIEnv.GetStaticMethodID (class_ref, "sauvolaBinarizeTiled", "(Lcom/googlecode/leptonica/android/Pix;)Lcom/googlecode/leptonica/android/Pix;");

			JValue[] args = new JValue [1];
			args [0] = new JValue (pixs);
			return Java.Lang.Object.GetObject<Pix> (JNIEnv.CallStaticObjectMethod (class_ref, id_sauvolaBinarizeTiled_Lcom_googlecode_leptonica_android_Pix_, args), JniHandleOwnership.TransferLocalRef);
		}

		[Register ("sauvolaBinarizeTiled", "(Lcom/googlecode/leptonica/android/Pix;IFII)Lcom/googlecode/leptonica/android/Pix;", "")]
		public static Pix SauvolaBinarizeTiled (Pix pixs, int windowHalfWidth, float reductionFactor, int numTilesX, int numTilesY)
		{
			if (id_sauvolaBinarizeTiled_Lcom_googlecode_leptonica_android_Pix_IFII == IntPtr.Zero)
				id_sauvolaBinarizeTiled_Lcom_googlecode_leptonica_android_Pix_IFII = JNIEnv.GetStaticMethodID (class_ref, "sauvolaBinarizeTiled", "(Lcom/googlecode/leptonica/android/Pix;IFII)Lcom/googlecode/leptonica/android/Pix;");

			// The IFII signature mixes types. args[1] is the int windowHalfWidth, args[2] the
			// float reductionFactor, and args[3] and args[4] the int tile counts. With the Sauvola
			// constants that is 8, 0.35f, 1 and 1.
			JValue[] args = new JValue [5];
			args [0] = new JValue (pixs);
			args [1] = new JValue (windowHalfWidth);
			args [2] = new JValue (reductionFactor);
			args [3] = new JValue (numTilesX);
			args [4] = new JValue (numTilesY);
			// The result is wrapped the same way as in the other methods, with ownership of the
			// returned local reference moving to the Pix wrapper.
			return Java.Lang.Object.GetObject<Pix> (JNIEnv.CallStaticObjectMethod (class_ref, id_sauvolaBinarizeTiled_Lcom_googlecode_leptonica_android_Pix_IFII, args), JniHandleOwnership.TransferLocalRef);
		}
	}
}
