/*
 * Binds managed code to the Java class org/libusb/LibUsbManager and its nested DeviceDesc class
 * through JNI. Every method and field accessor follows the same path. It resolves the Java class
 * through class_ref, looks up a JNI method or field ID once and keeps it in a static field, packs
 * arguments into a stack-allocated JValue buffer, then makes the JNI call. SetContext is the only
 * public method, while CloseDevice, OpenDevice and GetDeviceArray are protected statics.
 * DeviceDesc exposes a device id and a byte array as properties that read and write the Java
 * object's fields.
 */
using System;
using Android.Runtime;
using Java.Interop;
using System.Collections.Generic;

namespace Org.Libusb
{
	// Metadata.xml XPath class reference: path="/api/package[@name='org.libusb']/class[@name='LibUsbManager']"
	[global::Android.Runtime.Register ("org/libusb/LibUsbManager", DoNotGenerateAcw=true)]
	public class LibUsbManager : global::Java.Lang.Object
	{
		/// <summary>
		/// Filled in by JNIEnv.FindClass on first use, since class_ref passes it by ref; later
		/// reads reuse it.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("org/libusb/LibUsbManager", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// managed type this binding stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (LibUsbManager); }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer states how the passed reference is owned.
		/// </summary>
		protected LibUsbManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Zero until CloseDevice first runs; each method ID field here is looked up lazily this
		/// way and then reused.
		/// </summary>
		static IntPtr id_closeDevice_I;

		// Metadata.xml XPath method reference: path="/api/package[@name='org.libusb']/class[@name='LibUsbManager']/method[@name='closeDevice' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("closeDevice", "(I)V", "")]
		protected static unsafe void CloseDevice (int deviceId)
		{
			if (id_closeDevice_I == IntPtr.Zero)
				id_closeDevice_I = JNIEnv.GetStaticMethodID (class_ref, "closeDevice", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (deviceId);
			JNIEnv.CallStaticVoidMethod (class_ref, id_closeDevice_I, __args);
		}

		static IntPtr id_getDeviceArray;

		// Metadata.xml XPath method reference: path="/api/package[@name='org.libusb']/class[@name='LibUsbManager']/method[@name='getDeviceArray' and count(parameter)=0]"
		[Register ("getDeviceArray", "()[Lorg/libusb/LibUsbManager$DeviceDesc;", "")]
		protected static global::Org.Libusb.LibUsbManager.DeviceDesc[] GetDeviceArray ()
		{
			if (id_getDeviceArray == IntPtr.Zero)
				id_getDeviceArray = JNIEnv.GetStaticMethodID (class_ref, "getDeviceArray", "()[Lorg/libusb/LibUsbManager$DeviceDesc;");
			// The returned local reference is handed over with TransferLocalRef, so GetArray takes
			// charge of it while building the managed DeviceDesc array.
			return (global::Org.Libusb.LibUsbManager.DeviceDesc[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_getDeviceArray), JniHandleOwnership.TransferLocalRef, typeof (global::Org.Libusb.LibUsbManager.DeviceDesc));
		}

		static IntPtr id_openDevice_I;

		// Metadata.xml XPath method reference: path="/api/package[@name='org.libusb']/class[@name='LibUsbManager']/method[@name='openDevice' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("openDevice", "(I)I", "")]
		protected static unsafe int OpenDevice (int deviceId)
		{
			if (id_openDevice_I == IntPtr.Zero)
				id_openDevice_I = JNIEnv.GetStaticMethodID (class_ref, "openDevice", "(I)I");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (deviceId);
			// The int comes straight back from the Java method with no conversion or checks.
			var __rsval = JNIEnv.CallStaticIntMethod (class_ref, id_openDevice_I, __args);
			return __rsval;
		}

		static IntPtr id_setContext_Landroid_content_Context_;

		// Metadata.xml XPath method reference: path="/api/package[@name='org.libusb']/class[@name='LibUsbManager']/method[@name='setContext' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("setContext", "(Landroid/content/Context;)V", "")]
		public static unsafe void SetContext (global::Android.Content.Context context)
		{
			if (id_setContext_Landroid_content_Context_ == IntPtr.Zero)
				id_setContext_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "setContext", "(Landroid/content/Context;)V");
			JValue* __args = stackalloc JValue [1];
			// The Java object behind context is what the static Java method receives.
			__args [0] = new JValue (context);
			JNIEnv.CallStaticVoidMethod (class_ref, id_setContext_Landroid_content_Context_, __args);
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='org.libusb']/class[@name='LibUsbManager']/class[@name='DeviceDesc']"
		[global::Android.Runtime.Register ("org/libusb/LibUsbManager$DeviceDesc", DoNotGenerateAcw=true)]
		protected internal class DeviceDesc : global::Java.Lang.Object
		{
			internal static IntPtr java_class_handle;
			/// <summary>
			/// Declared new so that inside DeviceDesc class_ref means the nested Java class, not
			/// the enclosing LibUsbManager class.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("org/libusb/LibUsbManager$DeviceDesc", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (DeviceDesc); }
			}

			protected DeviceDesc (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			static IntPtr descriptors_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='org.libusb']/class[@name='LibUsbManager']/class[@name='DeviceDesc']/field[@name='descriptors']"
			[Register ("descriptors")]
			public IList<byte> Descriptors {
				get {
					if (descriptors_jfieldId == IntPtr.Zero)
						descriptors_jfieldId = JNIEnv.GetFieldID (class_ref, "descriptors", "[B");
					// Each read fetches the field again and wraps the local reference it returns.
					return JavaArray<byte>.FromJniHandle (JNIEnv.GetObjectField (Handle, descriptors_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (descriptors_jfieldId == IntPtr.Zero)
						descriptors_jfieldId = JNIEnv.GetFieldID (class_ref, "descriptors", "[B");
// A new local JNI array is built from value; the finally block deletes that local reference even
// if SetField throws.
IntPtr native_value = JavaArray<byte>.ToLocalJniHandle (value);					try {
						JNIEnv.SetField (Handle, descriptors_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static IntPtr deviceId_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='org.libusb']/class[@name='LibUsbManager']/class[@name='DeviceDesc']/field[@name='deviceId']"
			[Register ("deviceId")]
			public Int32 DeviceId {
				get {
					if (deviceId_jfieldId == IntPtr.Zero)
						deviceId_jfieldId = JNIEnv.GetFieldID (class_ref, "deviceId", "I");
					// Reads the Java int field on each access; nothing is kept on the managed
					// side.
					return JNIEnv.GetIntField (Handle, deviceId_jfieldId);
				}
				set {
					if (deviceId_jfieldId == IntPtr.Zero)
						deviceId_jfieldId = JNIEnv.GetFieldID (class_ref, "deviceId", "I");
					JNIEnv.SetField (Handle, deviceId_jfieldId, value);
				}
			}

			static IntPtr id_ctor_IarrayB;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='org.libusb']/class[@name='LibUsbManager']/class[@name='DeviceDesc']/constructor[@name='LibUsbManager.DeviceDesc' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='byte[]']]"
			[Register (".ctor", "(I[B)V", "")]
			protected unsafe DeviceDesc (int deviceId, byte[] descriptors) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Returns early when a handle is already present, leaving it untouched.
				if (Handle != IntPtr.Zero)
					return;

				// The managed bytes go into a temporary Java array that the constructor call
				// receives.
				IntPtr native_descriptors = JNIEnv.NewArray (descriptors);
				try {

					const string __id = "(I[B)V";
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (deviceId);
					__args [1] = new JValue (native_descriptors);
				// For a managed subclass, the Java instance is created from the subclass's runtime
				// type and the signature string, not from the cached DeviceDesc constructor ID.
				if (((object) this).GetType () != typeof (DeviceDesc)) {
					SetHandle (
							JNIEnv.StartCreateInstance (((object) this).GetType (), __id, __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, __id, __args);
					return;
				}
					if (id_ctor_IarrayB == IntPtr.Zero)
						id_ctor_IarrayB = JNIEnv.GetMethodID (class_ref, "<init>", "(I[B)V");
					// The handle is set between StartCreateInstance and FinishCreateInstance, the
					// same two-step order as in the subclass path.
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor_IarrayB, __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_IarrayB, __args);
				} finally {
					if (descriptors != null) {
						// Copies the Java array back into descriptors before freeing it, so the
						// managed array reflects any change made during construction.
						JNIEnv.CopyArray (native_descriptors, descriptors);
						JNIEnv.DeleteLocalRef (native_descriptors);
					}
				}
			}

		}
	}
}
