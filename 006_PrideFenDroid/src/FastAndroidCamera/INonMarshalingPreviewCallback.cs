using System;
using Android.Graphics;
using Android.Hardware;
using Android.Runtime;

namespace FastAndroidCamera
{
	/// <summary>
	/// Version of <see cref="Android.Hardware.Camera.IPreviewCallback"/> which does not copy the buffer at the
    /// interop boundary.
	/// </summary>
	[Register("android/hardware/Camera$PreviewCallback", "", "FastAndroidCamera.INonMarshalingPreviewCallbackInvoker")]
    public interface INonMarshalingPreviewCallback : Android.Runtime.IJavaObject, IDisposable
	{
		/// <summary>
		/// Receives the frame as a raw pointer to the Java byte array, so the caller must not keep
		/// it after the callback returns.
		/// </summary>
		[Register("onPreviewFrame", "([BLandroid/hardware/Camera;)V", "GetOnPreviewFrame_arrayBLandroid_hardware_Camera_Handler:FastAndroidCamera.INonMarshalingPreviewCallbackInvoker, FastAndroidCamera, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null")]
		void OnPreviewFrame(IntPtr data, Android.Hardware.Camera camera);
	}

	/// <summary>
	/// Defines how C# arrays are passed to native methods.
	/// </summary>
	/// <remarks>
	/// These are mostly a copy of Android.Runtime.JniArrayHandling, which is internal and therefore inaccessible
	/// for what we want to do.
	/// </remarks>
	public enum PrimitiveArrayReleaseMode
	{
		/// <summary>
		/// Commit copies changes back and frees the buffer; Commit alone keeps it; Release frees it
		/// without copying back.
		/// </summary>
		CommitAndRelease = 0,
		Commit = 1,
		Release = 2
	}
}
