/*
 * Exposes a Java enum and a Java image class to C# code through JNI on Android. FingerQualityState
 * offers the enum's static valueOf and values lookups, while ImageData maps each Java field to a
 * C# property and forwards each Java method through a cached JNI method ID. ImageData also pairs
 * each overridable Java method with a static handler and a native callback, so that when Java
 * calls into a managed subclass, the call is routed to the C# override. Class lookups, field IDs
 * and method IDs are cached in static fields and shared by all instances.
 */
using System;
using System.Collections.Generic;


using Android.Util;
using Android.Runtime;
using Java.Interop;

using Android.OS;
using Java.IO;
using Android.Content;
using Android.Graphics;

namespace Com.Quarobex.Ibscanultimate
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']"
	public partial class IBScanDevice : global::Java.Lang.Object {

		// Metadata.xml XPath class reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.FingerQualityState']"
		public sealed partial class FingerQualityState : global::Java.Lang.Enum {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.FingerQualityState']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/quarobex/ibscanultimate/IBScanDevice$FingerQualityState;", "")]
			public static unsafe global::Com.Quarobex.Ibscanultimate.IBScanDevice.FingerQualityState ValueOf (string name)
			{
				// The method ID is looked up on first use only; IntPtr.Zero in the static cache
				// means it has not been resolved yet.
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/quarobex/ibscanultimate/IBScanDevice$FingerQualityState;");
				// Java's valueOf needs a java.lang.String, so the managed name becomes a JNI local
				// reference that must be released after the call.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_name);
					// TransferLocalRef passes ownership of the returned local reference to the
					// wrapper, so no separate DeleteLocalRef is needed for the result.
					global::Com.Quarobex.Ibscanultimate.IBScanDevice.FingerQualityState __ret = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.FingerQualityState> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
					// This runs even when the Java call throws, such as when valueOf rejects a
					// name that matches no constant, so the string's local reference is always
					// freed.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.FingerQualityState']/method[@name='values' and count(parameter)=0]"
			[global::Android.Runtime.Register ("values", "()[Lcom/quarobex/ibscanultimate/IBScanDevice$FingerQualityState;", "")]
			public static global::Com.Quarobex.Ibscanultimate.IBScanDevice.FingerQualityState[] Values ()
			{
				// Same lazy lookup as in ValueOf, with its own cache slot because the signature
				// differs.
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/quarobex/ibscanultimate/IBScanDevice$FingerQualityState;");
				// GetArray turns the returned Java array into a managed array of wrapper objects
				// typed as FingerQualityState, and it takes ownership of the array's local
				// reference.
				return (global::Com.Quarobex.Ibscanultimate.IBScanDevice.FingerQualityState[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Quarobex.Ibscanultimate.IBScanDevice.FingerQualityState));
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.ImageData']"
		[global::Android.Runtime.Register ("com/quarobex/ibscanultimate/IBScanDevice$ImageData", DoNotGenerateAcw=true)]
		public partial class ImageData : global::Java.Lang.Object {

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.ImageData']/field[@name='bitsPerPixel']"
			[Register ("bitsPerPixel")]
			public short BitsPerPixel {
				get {
					// Each property resolves its field ID once, the first time either accessor
					// runs, and reuses it afterwards; "S" is the JNI type code for a Java short.
					if (bitsPerPixel_jfieldId == IntPtr.Zero)
						bitsPerPixel_jfieldId = JNIEnv.GetFieldID (class_ref, "bitsPerPixel", "S");
					// Nothing is stored on the managed side: each get reads the live Java field,
					// so a change made by Java code shows up at once.
					return JNIEnv.GetShortField (Handle, bitsPerPixel_jfieldId);
				}
				set {
					if (bitsPerPixel_jfieldId == IntPtr.Zero)
						bitsPerPixel_jfieldId = JNIEnv.GetFieldID (class_ref, "bitsPerPixel", "S");
					// Writes go straight into the Java object's field, and the setter does no
					// range checking.
					JNIEnv.SetField (Handle, bitsPerPixel_jfieldId, value);
				}
			}
		
			static IntPtr bitsPerPixel_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.ImageData']/field[@name='buffer']"
			[Register ("buffer")]
			public global::System.Collections.Generic.IList<byte> Buffer {
				get {
					if (buffer_jfieldId == IntPtr.Zero)
						buffer_jfieldId = JNIEnv.GetFieldID (class_ref, "buffer", "[B");
					// "[B" is a Java byte array; the returned IList wraps the Java array reference
					// obtained here, and TransferLocalRef gives that reference to the wrapper.
					return global::Android.Runtime.JavaArray<byte>.FromJniHandle (JNIEnv.GetObjectField (Handle, buffer_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (buffer_jfieldId == IntPtr.Zero)
						buffer_jfieldId = JNIEnv.GetFieldID (class_ref, "buffer", "[B");
					// The managed list becomes a local Java array handle, and SetField then makes
					// the object's field point at that array.
					IntPtr native_value = global::Android.Runtime.JavaArray<byte>.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, buffer_jfieldId, native_value);
					} finally {
						// Only the temporary local reference is dropped; the Java field keeps its
						// own reference to the array, so the stored value stays valid.
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}
		
			static IntPtr buffer_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.ImageData']/field[@name='format']"
			[Register ("format")]
			public global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageFormat Format {
				get {
					if (format_jfieldId == IntPtr.Zero)
						format_jfieldId = JNIEnv.GetFieldID (class_ref, "format", "Lcom/quarobex/ibscanultimate/IBScanDevice$ImageFormat;");
					// The signature names the nested Java type IBScanDevice$ImageFormat, and the
					// returned reference is wrapped as the matching C# ImageFormat object.
					return global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageFormat> (JNIEnv.GetObjectField (Handle, format_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (format_jfieldId == IntPtr.Zero)
						format_jfieldId = JNIEnv.GetFieldID (class_ref, "format", "Lcom/quarobex/ibscanultimate/IBScanDevice$ImageFormat;");
					// ToLocalJniHandle yields a local reference to the Java peer of the value,
					// which is freed after the field is set, just as in the Buffer setter.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, format_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}
		
			static IntPtr format_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.ImageData']/field[@name='frameTime']"
			[Register ("frameTime")]
			public double FrameTime {
				get {
					if (frameTime_jfieldId == IntPtr.Zero)
						frameTime_jfieldId = JNIEnv.GetFieldID (class_ref, "frameTime", "D");
					// "D" is the JNI code for a Java double; FrameTime, ResolutionX and
					// ResolutionY all use it.
					return JNIEnv.GetDoubleField (Handle, frameTime_jfieldId);
				}
				set {
					if (frameTime_jfieldId == IntPtr.Zero)
						frameTime_jfieldId = JNIEnv.GetFieldID (class_ref, "frameTime", "D");
					JNIEnv.SetField (Handle, frameTime_jfieldId, value);
				}
			}
		
			static IntPtr frameTime_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.ImageData']/field[@name='height']"
			[Register ("height")]
			public int Height {
				get {
					if (height_jfieldId == IntPtr.Zero)
						height_jfieldId = JNIEnv.GetFieldID (class_ref, "height", "I");
					// "I" reads a Java int; Height, Pitch, ProcessThres and Width follow the same
					// pattern with their own cached field IDs.
					return JNIEnv.GetIntField (Handle, height_jfieldId);
				}
				set {
					if (height_jfieldId == IntPtr.Zero)
						height_jfieldId = JNIEnv.GetFieldID (class_ref, "height", "I");
					JNIEnv.SetField (Handle, height_jfieldId, value);
				}
			}
		
			static IntPtr height_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.ImageData']/field[@name='isFinal']"
			[Register ("isFinal")]
			public bool IsFinal {
				get {
					if (isFinal_jfieldId == IntPtr.Zero)
						isFinal_jfieldId = JNIEnv.GetFieldID (class_ref, "isFinal", "Z");
					// "Z" is the JNI code for a Java boolean.
					return JNIEnv.GetBooleanField (Handle, isFinal_jfieldId);
				}
				set {
					if (isFinal_jfieldId == IntPtr.Zero)
						isFinal_jfieldId = JNIEnv.GetFieldID (class_ref, "isFinal", "Z");
					JNIEnv.SetField (Handle, isFinal_jfieldId, value);
				}
			}
		
			static IntPtr isFinal_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.ImageData']/field[@name='pitch']"
			[Register ("pitch")]
			public int Pitch {
				get {
					if (pitch_jfieldId == IntPtr.Zero)
						pitch_jfieldId = JNIEnv.GetFieldID (class_ref, "pitch", "I");
					return JNIEnv.GetIntField (Handle, pitch_jfieldId);
				}
				set {
					if (pitch_jfieldId == IntPtr.Zero)
						pitch_jfieldId = JNIEnv.GetFieldID (class_ref, "pitch", "I");
					JNIEnv.SetField (Handle, pitch_jfieldId, value);
				}
			}
		
			static IntPtr pitch_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.ImageData']/field[@name='processThres']"
			[Register ("processThres")]
			public int ProcessThres {
				get {
					if (processThres_jfieldId == IntPtr.Zero)
						processThres_jfieldId = JNIEnv.GetFieldID (class_ref, "processThres", "I");
					// The value is passed through as a raw int with no interpretation on the C#
					// side.
					return JNIEnv.GetIntField (Handle, processThres_jfieldId);
				}
				set {
					if (processThres_jfieldId == IntPtr.Zero)
						processThres_jfieldId = JNIEnv.GetFieldID (class_ref, "processThres", "I");
					JNIEnv.SetField (Handle, processThres_jfieldId, value);
				}
			}
		
			static IntPtr processThres_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.ImageData']/field[@name='resolutionX']"
			[Register ("resolutionX")]
			public double ResolutionX {
				get {
					if (resolutionX_jfieldId == IntPtr.Zero)
						resolutionX_jfieldId = JNIEnv.GetFieldID (class_ref, "resolutionX", "D");
					return JNIEnv.GetDoubleField (Handle, resolutionX_jfieldId);
				}
				set {
					if (resolutionX_jfieldId == IntPtr.Zero)
						resolutionX_jfieldId = JNIEnv.GetFieldID (class_ref, "resolutionX", "D");
					JNIEnv.SetField (Handle, resolutionX_jfieldId, value);
				}
			}
		
			static IntPtr resolutionX_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.ImageData']/field[@name='resolutionY']"
			[Register ("resolutionY")]
			public double ResolutionY {
				get {
					if (resolutionY_jfieldId == IntPtr.Zero)
						resolutionY_jfieldId = JNIEnv.GetFieldID (class_ref, "resolutionY", "D");
					// ResolutionY is cached apart from ResolutionX because each Java field has its
					// own field ID.
					return JNIEnv.GetDoubleField (Handle, resolutionY_jfieldId);
				}
				set {
					if (resolutionY_jfieldId == IntPtr.Zero)
						resolutionY_jfieldId = JNIEnv.GetFieldID (class_ref, "resolutionY", "D");
					JNIEnv.SetField (Handle, resolutionY_jfieldId, value);
				}
			}
		
			static IntPtr resolutionY_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.ImageData']/field[@name='width']"
			[Register ("width")]
			public int Width {
				get {
					if (width_jfieldId == IntPtr.Zero)
						width_jfieldId = JNIEnv.GetFieldID (class_ref, "width", "I");
					return JNIEnv.GetIntField (Handle, width_jfieldId);
				}
				set {
					if (width_jfieldId == IntPtr.Zero)
						width_jfieldId = JNIEnv.GetFieldID (class_ref, "width", "I");
					JNIEnv.SetField (Handle, width_jfieldId, value);
				}
			}
		
			static IntPtr width_jfieldId;
			/// <summary>
			/// Holds the class reference that FindClass caches here, so class_ref can be read often
			/// without repeating the class search.
			/// </summary>
			internal static IntPtr java_class_handle;
			/// <summary>
			/// The "new" keyword hides the base class's member with the same name. Every field and
			/// method lookup in ImageData resolves against this Java class.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/quarobex/ibscanultimate/IBScanDevice$ImageData", ref java_class_handle);
				}
			}

			/// <summary>
			/// Methods compare against ThresholdClass and ThresholdType to tell a plain ImageData
			/// apart from a managed subclass, and ThresholdClass is the class used for non-virtual
			/// calls.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// An instance whose runtime type equals this type is a direct ImageData, so its Java
			/// calls can use ordinary virtual dispatch.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (ImageData); }
			}

			/// <summary>
			/// Wraps a Java object that already exists, such as one returned by a Java method; the
			/// ownership flag decides whether the wrapper frees the incoming reference.
			/// </summary>
			protected ImageData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Caches the Java constructor's method ID, which is used only when the instance's type
			/// is exactly ImageData.
			/// </summary>
			static IntPtr id_ctor_arrayBIIDDDISIZI;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.ImageData']/constructor[@name='IBScanDevice.ImageData' and count(parameter)=11 and parameter[1][@type='byte[]'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='double'] and parameter[5][@type='double'] and parameter[6][@type='double'] and parameter[7][@type='int'] and parameter[8][@type='short'] and parameter[9][@type='int'] and parameter[10][@type='boolean'] and parameter[11][@type='int']]"
			[Register (".ctor", "([BIIDDDISIZI)V", "")]
			protected unsafe ImageData (byte[] buffer, int width, int height, double resolutionX, double resolutionY, double frameTime, int pitch, short bitsPerPixel, int formatCode, bool isFinal, int processThres) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// If a Java peer is already attached, for example when Java itself created this
				// object and the managed side is only being activated, no second Java object is
				// built.
				if (Handle != IntPtr.Zero)
					return;

				// NewArray copies the managed bytes into a new Java byte array, because the Java
				// constructor takes a byte[] reference and cannot read managed memory.
				IntPtr native_buffer = JNIEnv.NewArray (buffer);
				try {
					JValue* __args = stackalloc JValue [11];
					__args [0] = new JValue (native_buffer);
					__args [1] = new JValue (width);
					__args [2] = new JValue (height);
					__args [3] = new JValue (resolutionX);
					__args [4] = new JValue (resolutionY);
					__args [5] = new JValue (frameTime);
					__args [6] = new JValue (pitch);
					__args [7] = new JValue (bitsPerPixel);
					__args [8] = new JValue (formatCode);
					__args [9] = new JValue (isFinal);
					__args [10] = new JValue (processThres);
					// For a managed subclass, the instance is created from the subclass's own Java
					// peer type, so its overridden methods can be reached from Java; the cached
					// ImageData constructor ID would build a plain ImageData instead.
					if (GetType () != typeof (ImageData)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "([BIIDDDISIZI)V", __args),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, "([BIIDDDISIZI)V", __args);
						return;
					}

					// This path runs only for an instance that is exactly ImageData, so the
					// constructor ID can be resolved once and reused.
					if (id_ctor_arrayBIIDDDISIZI == IntPtr.Zero)
						id_ctor_arrayBIIDDDISIZI = JNIEnv.GetMethodID (class_ref, "<init>", "([BIIDDDISIZI)V");
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor_arrayBIIDDDISIZI, __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_arrayBIIDDDISIZI, __args);
				} finally {
					// When a buffer was given, the Java array's contents are copied back into the
					// managed array before the local reference is freed, so any change Java made
					// during construction is visible to the caller; this step also runs if
					// construction throws.
					if (buffer != null) {
						JNIEnv.CopyArray (native_buffer, buffer);
						JNIEnv.DeleteLocalRef (native_buffer);
					}
				}
			}

			/// <summary>
			/// Holds the delegate the runtime registers as the native implementation of
			/// drawQualityArrow for managed subclasses; it is built once and reused.
			/// </summary>
			static Delegate cb_drawQualityArrow_Landroid_graphics_Bitmap_IIZZZ;
#pragma warning disable 0169
			/// <summary>
			/// The Register attribute on DrawQualityArrow names this method, which is how the
			/// runtime finds the callback when it binds a subclass's Java peer.
			/// </summary>
			static Delegate GetDrawQualityArrow_Landroid_graphics_Bitmap_IIZZZHandler ()
			{
				if (cb_drawQualityArrow_Landroid_graphics_Bitmap_IIZZZ == null)
					cb_drawQualityArrow_Landroid_graphics_Bitmap_IIZZZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int, bool, bool, bool>) n_DrawQualityArrow_Landroid_graphics_Bitmap_IIZZZ);
				return cb_drawQualityArrow_Landroid_graphics_Bitmap_IIZZZ;
			}

			/// <summary>
			/// Java calls this when a managed subclass's Java peer has drawQualityArrow invoked,
			/// and the call is passed on to the C# virtual method so that an override runs.
			/// </summary>
			static void n_DrawQualityArrow_Landroid_graphics_Bitmap_IIZZZ (IntPtr jnienv, IntPtr native__this, IntPtr native_bitmapScaled, int dstWidth, int dstHeight, bool top, bool left, bool right)
			{
				// DoNotTransfer is used because the Java caller still owns these references; the
				// wrappers must not free them.
				global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Graphics.Bitmap bitmapScaled = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_bitmapScaled, JniHandleOwnership.DoNotTransfer);
				__this.DrawQualityArrow (bitmapScaled, dstWidth, dstHeight, top, left, right);
			}
#pragma warning restore 0169

			/// <summary>
			/// Cache for the virtual-dispatch method ID, which is used when the instance is exactly
			/// ImageData.
			/// </summary>
			static IntPtr id_drawQualityArrow_Landroid_graphics_Bitmap_IIZZZ;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.ImageData']/method[@name='drawQualityArrow' and count(parameter)=6 and parameter[1][@type='android.graphics.Bitmap'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='boolean'] and parameter[5][@type='boolean'] and parameter[6][@type='boolean']]"
			[Register ("drawQualityArrow", "(Landroid/graphics/Bitmap;IIZZZ)V", "GetDrawQualityArrow_Landroid_graphics_Bitmap_IIZZZHandler")]
			public virtual unsafe void DrawQualityArrow (global::Android.Graphics.Bitmap bitmapScaled, int dstWidth, int dstHeight, bool top, bool left, bool right)
			{
				// The signature "(Landroid/graphics/Bitmap;IIZZZ)V" takes a Bitmap, two ints and
				// three booleans and returns void.
				if (id_drawQualityArrow_Landroid_graphics_Bitmap_IIZZZ == IntPtr.Zero)
					id_drawQualityArrow_Landroid_graphics_Bitmap_IIZZZ = JNIEnv.GetMethodID (class_ref, "drawQualityArrow", "(Landroid/graphics/Bitmap;IIZZZ)V");
				JValue* __args = stackalloc JValue [6];
				__args [0] = new JValue (bitmapScaled);
				__args [1] = new JValue (dstWidth);
				__args [2] = new JValue (dstHeight);
				__args [3] = new JValue (top);
				__args [4] = new JValue (left);
				__args [5] = new JValue (right);
				// A plain ImageData uses a virtual call. For a subclass whose override calls base,
				// a virtual call would come back through the callback into that override again, so
				// the non-virtual call on ThresholdClass runs the Java ImageData body instead. The
				// non-virtual path looks up its method ID on every call rather than caching it.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_drawQualityArrow_Landroid_graphics_Bitmap_IIZZZ, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "drawQualityArrow", "(Landroid/graphics/Bitmap;IIZZZ)V"), __args);
			}

			/// <summary>
			/// Cached callback delegate for saveToFile, registered for managed subclasses in the
			/// same way as the drawQualityArrow one.
			/// </summary>
			static Delegate cb_saveToFile_Ljava_io_File_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetSaveToFile_Ljava_io_File_Ljava_lang_String_Handler ()
			{
				if (cb_saveToFile_Ljava_io_File_Ljava_lang_String_ == null)
					cb_saveToFile_Ljava_io_File_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_SaveToFile_Ljava_io_File_Ljava_lang_String_);
				return cb_saveToFile_Ljava_io_File_Ljava_lang_String_;
			}

			/// <summary>
			/// Converts the Java File and String arguments to managed objects, calls the C#
			/// override and returns its boolean to Java.
			/// </summary>
			static bool n_SaveToFile_Ljava_io_File_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_output, IntPtr native_fileFormat)
			{
				global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Java.IO.File output = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native_output, JniHandleOwnership.DoNotTransfer);
				// Builds a managed string from the Java string, leaving the caller's reference in
				// place because of DoNotTransfer.
				string fileFormat = JNIEnv.GetString (native_fileFormat, JniHandleOwnership.DoNotTransfer);
				bool __ret = __this.SaveToFile (output, fileFormat);
				return __ret;
			}
#pragma warning restore 0169

			/// <summary>
			/// The signature "(Ljava/io/File;Ljava/lang/String;)Z" takes a File and a String and
			/// returns a Java boolean.
			/// </summary>
			static IntPtr id_saveToFile_Ljava_io_File_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.ImageData']/method[@name='saveToFile' and count(parameter)=2 and parameter[1][@type='java.io.File'] and parameter[2][@type='java.lang.String']]"
			[Register ("saveToFile", "(Ljava/io/File;Ljava/lang/String;)Z", "GetSaveToFile_Ljava_io_File_Ljava_lang_String_Handler")]
			public virtual unsafe bool SaveToFile (global::Java.IO.File output, string fileFormat)
			{
				if (id_saveToFile_Ljava_io_File_Ljava_lang_String_ == IntPtr.Zero)
					id_saveToFile_Ljava_io_File_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "saveToFile", "(Ljava/io/File;Ljava/lang/String;)Z");
				// Only the format string needs a temporary local reference; output is already a
				// Java-backed object and is passed by its handle.
				IntPtr native_fileFormat = JNIEnv.NewString (fileFormat);
				try {
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (output);
					__args [1] = new JValue (native_fileFormat);
					bool __ret;
					// Same dispatch rule as DrawQualityArrow: virtual for an exact ImageData,
					// non-virtual on ThresholdClass for subclasses, so a base call from an
					// override does not loop.
					if (GetType () == ThresholdType)
						__ret = JNIEnv.CallBooleanMethod (Handle, id_saveToFile_Ljava_io_File_Ljava_lang_String_, __args);
					else
						__ret = JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "saveToFile", "(Ljava/io/File;Ljava/lang/String;)Z"), __args);
					return __ret;
				} finally {
					JNIEnv.DeleteLocalRef (native_fileFormat);
				}
			}

			/// <summary>
			/// Cached callback delegate for the parameterless toBitmap.
			/// </summary>
			static Delegate cb_toBitmap;
#pragma warning disable 0169
			static Delegate GetToBitmapHandler ()
			{
				if (cb_toBitmap == null)
					cb_toBitmap = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToBitmap);
				return cb_toBitmap;
			}

			/// <summary>
			/// A managed override returns a Bitmap wrapper, and ToLocalJniHandle turns it back into
			/// a local reference that Java receives as the return value.
			/// </summary>
			static IntPtr n_ToBitmap (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Graphics.Bitmap __ret = __this.ToBitmap ();
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID for toBitmap "()Landroid/graphics/Bitmap;", resolved on first call.
			/// </summary>
			static IntPtr id_toBitmap;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.ImageData']/method[@name='toBitmap' and count(parameter)=0]"
			[Register ("toBitmap", "()Landroid/graphics/Bitmap;", "GetToBitmapHandler")]
			public virtual global::Android.Graphics.Bitmap ToBitmap ()
			{
				if (id_toBitmap == IntPtr.Zero)
					id_toBitmap = JNIEnv.GetMethodID (class_ref, "toBitmap", "()Landroid/graphics/Bitmap;");
				// In both branches the returned Bitmap's local reference is taken over by the
				// wrapper through TransferLocalRef.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (JNIEnv.CallObjectMethod  (Handle, id_toBitmap), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "toBitmap", "()Landroid/graphics/Bitmap;")), JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Callback cache for the two-int overload of toBitmapScaled; each overload has its own
			/// cache because the JNI signatures differ.
			/// </summary>
			static Delegate cb_toBitmapScaled_II;
#pragma warning disable 0169
			static Delegate GetToBitmapScaled_IIHandler ()
			{
				if (cb_toBitmapScaled_II == null)
					cb_toBitmapScaled_II = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, IntPtr>) n_ToBitmapScaled_II);
				return cb_toBitmapScaled_II;
			}

			/// <summary>
			/// Passes the two requested dimensions straight to the managed override with no checks.
			/// </summary>
			static IntPtr n_ToBitmapScaled_II (IntPtr jnienv, IntPtr native__this, int dstWidth, int dstHeight)
			{
				global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Graphics.Bitmap __ret = __this.ToBitmapScaled (dstWidth, dstHeight);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

			/// <summary>
			/// The signature "(II)Landroid/graphics/Bitmap;" takes the target width and height.
			/// </summary>
			static IntPtr id_toBitmapScaled_II;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.ImageData']/method[@name='toBitmapScaled' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
			[Register ("toBitmapScaled", "(II)Landroid/graphics/Bitmap;", "GetToBitmapScaled_IIHandler")]
			public virtual unsafe global::Android.Graphics.Bitmap ToBitmapScaled (int dstWidth, int dstHeight)
			{
				if (id_toBitmapScaled_II == IntPtr.Zero)
					id_toBitmapScaled_II = JNIEnv.GetMethodID (class_ref, "toBitmapScaled", "(II)Landroid/graphics/Bitmap;");
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (dstWidth);
				__args [1] = new JValue (dstHeight);
				// Dispatch follows the same rule as ToBitmap, with the two int arguments packed
				// into JValue slots.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (JNIEnv.CallObjectMethod  (Handle, id_toBitmapScaled_II, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "toBitmapScaled", "(II)Landroid/graphics/Bitmap;"), __args), JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Callback cache for the five-argument overload, which adds three boolean flags after
			/// the dimensions.
			/// </summary>
			static Delegate cb_toBitmapScaled_IIZZZ;
#pragma warning disable 0169
			static Delegate GetToBitmapScaled_IIZZZHandler ()
			{
				if (cb_toBitmapScaled_IIZZZ == null)
					cb_toBitmapScaled_IIZZZ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, bool, bool, bool, IntPtr>) n_ToBitmapScaled_IIZZZ);
				return cb_toBitmapScaled_IIZZZ;
			}

			/// <summary>
			/// Copies the dimensions and the three flags through unchanged to the matching C#
			/// overload.
			/// </summary>
			static IntPtr n_ToBitmapScaled_IIZZZ (IntPtr jnienv, IntPtr native__this, int dstWidth, int dstHeight, bool top, bool left, bool right)
			{
				global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Graphics.Bitmap __ret = __this.ToBitmapScaled (dstWidth, dstHeight, top, left, right);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID for "(IIZZZ)Landroid/graphics/Bitmap;".
			/// </summary>
			static IntPtr id_toBitmapScaled_IIZZZ;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice.ImageData']/method[@name='toBitmapScaled' and count(parameter)=5 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='boolean'] and parameter[4][@type='boolean'] and parameter[5][@type='boolean']]"
			[Register ("toBitmapScaled", "(IIZZZ)Landroid/graphics/Bitmap;", "GetToBitmapScaled_IIZZZHandler")]
			public virtual unsafe global::Android.Graphics.Bitmap ToBitmapScaled (int dstWidth, int dstHeight, bool top, bool left, bool right)
			{
				if (id_toBitmapScaled_IIZZZ == IntPtr.Zero)
					id_toBitmapScaled_IIZZZ = JNIEnv.GetMethodID (class_ref, "toBitmapScaled", "(IIZZZ)Landroid/graphics/Bitmap;");
				JValue* __args = stackalloc JValue [5];
				__args [0] = new JValue (dstWidth);
				__args [1] = new JValue (dstHeight);
				__args [2] = new JValue (top);
				__args [3] = new JValue (left);
				__args [4] = new JValue (right);
				// The flags are passed to Java in the order top, left, right, matching slots 2 to
				// 4.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (JNIEnv.CallObjectMethod  (Handle, id_toBitmapScaled_IIZZZ, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "toBitmapScaled", "(IIZZZ)Landroid/graphics/Bitmap;"), __args), JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Callback cache for the overload that takes a RollingState object and one more int.
			/// </summary>
			static Delegate cb_toBitmapScaled_IILcom_quarobex_ibscanultimate_IBScanDevice_RollingState_I;
#pragma warning disable 0169
			static Delegate GetToBitmapScaled_IILcom_quarobex_ibscanultimate_IBScanDevice_RollingState_IHandler ()
			{
				if (cb_toBitmapScaled_IILcom_quarobex_ibscanultimate_IBScanDevice_RollingState_I == null)
					cb_toBitmapScaled_IILcom_quarobex_ibscanultimate_IBScanDevice_RollingState_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, IntPtr, int, IntPtr>) n_ToBitmapScaled_IILcom_quarobex_ibscanultimate_IBScanDevice_RollingState_I);
				return cb_toBitmapScaled_IILcom_quarobex_ibscanultimate_IBScanDevice_RollingState_I;
			}

			/// <summary>
			/// The RollingState arrives as a JNI reference and is wrapped before the managed
			/// ToBitmapScaled overload with that parameter list is called.
			/// </summary>
			static IntPtr n_ToBitmapScaled_IILcom_quarobex_ibscanultimate_IBScanDevice_RollingState_I (IntPtr jnienv, IntPtr native__this, int dstWidth, int dstHeight, IntPtr native_rollingState, int rollingLineX)
			{
				global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// DoNotTransfer again, because the reference belongs to the Java caller for the
				// length of the call.
				global::Com.Quarobex.Ibscanultimate.IBScanDevice.RollingState rollingState = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.RollingState> (native_rollingState, JniHandleOwnership.DoNotTransfer);
				global::Android.Graphics.Bitmap __ret = __this.ToBitmapScaled (dstWidth, dstHeight, rollingState, rollingLineX);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

			/// <summary>
			/// Static IntPtr fields start as IntPtr.Zero, which is the "not yet resolved" value the
			/// lookups in this class test for.
			/// </summary>
			static IntPtr id_toBitmapScaled_IILcom_quarobex_ibscanultimate_IBScanDevice_RollingState_I;
			static Delegate cb_toBitmapScaled_IILcom_quarobex_ibscanultimate_IBScanDevice_RollingState_IZZZ;
			static IntPtr id_toBitmapScaled_IILcom_quarobex_ibscanultimate_IBScanDevice_RollingState_IZZZ;
			static Delegate cb_toBitmapScaled_IILcom_quarobex_ibscanultimate_IBScanDevice_RollingState_IIZZZ;
			static IntPtr id_toBitmapScaled_IILcom_quarobex_ibscanultimate_IBScanDevice_RollingState_IIZZZ;
		}
	}
}
