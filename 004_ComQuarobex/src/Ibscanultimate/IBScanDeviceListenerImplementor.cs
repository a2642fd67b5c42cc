/*
 * Turns the scanner's Java listener callbacks into .NET events. When the Java side calls one of
 * the eleven callback methods on the implementor, the method reads the matching handler field and,
 * if one is set, calls it with the stored sender and a new arguments object. That object wraps the
 * callback's parameters unchanged, as read-only properties P0, P1 and so on. The sender is fixed
 * when the implementor is built. __IsEmpty reports when all eleven handler fields are null again.
 */
using System;
using Android.Runtime;

namespace Com.Quarobex.Ibscanultimate {

	/// <summary>
	/// Arguments of IBScanDevice.DeviceAcquisitionBegun: the parameters of IBScanDeviceListener.DeviceAcquisitionBegun, in order.
	/// </summary>
	public partial class DeviceAcquisitionBegunEventArgs : global::System.EventArgs {

		/// <summary>
		/// Stores both values as given, with no null check. The device passed by the callback is
		/// kept here even though the handler also receives a sender.
		/// </summary>
		public DeviceAcquisitionBegunEventArgs (global::Com.Quarobex.Ibscanultimate.IBScanDevice p0, global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType p1)
		{
			// Assignments only copy the references, so P0 is the same device object the Java
			// callback delivered.
			this.p0 = p0;
			this.p1 = p1;
		}

		global::Com.Quarobex.Ibscanultimate.IBScanDevice p0;
		public global::Com.Quarobex.Ibscanultimate.IBScanDevice P0 {
			get { return p0; }
		}

		global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType p1;
		public global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType P1 {
			get { return p1; }
		}
	}

	/// <summary>
	/// Arguments of IBScanDevice.DeviceAcquisitionCompleted: the parameters of IBScanDeviceListener.DeviceAcquisitionCompleted, in order.
	/// </summary>
	public partial class DeviceAcquisitionCompletedEventArgs : global::System.EventArgs {

		public DeviceAcquisitionCompletedEventArgs (global::Com.Quarobex.Ibscanultimate.IBScanDevice p0, global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType p1)
		{
			this.p0 = p0;
			this.p1 = p1;
		}

		global::Com.Quarobex.Ibscanultimate.IBScanDevice p0;
		public global::Com.Quarobex.Ibscanultimate.IBScanDevice P0 {
			get { return p0; }
		}

		global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType p1;
		public global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType P1 {
			get { return p1; }
		}
	}

	/// <summary>
	/// Arguments of IBScanDevice.DeviceCommunicationBroken: the parameters of IBScanDeviceListener.DeviceCommunicationBroken, in order.
	/// </summary>
	public partial class DeviceCommunicationBrokenEventArgs : global::System.EventArgs {

		public DeviceCommunicationBrokenEventArgs (global::Com.Quarobex.Ibscanultimate.IBScanDevice p0)
		{
			this.p0 = p0;
		}

		global::Com.Quarobex.Ibscanultimate.IBScanDevice p0;
		public global::Com.Quarobex.Ibscanultimate.IBScanDevice P0 {
			get { return p0; }
		}
	}

	/// <summary>
	/// Arguments of IBScanDevice.DeviceFingerCountChanged: the parameters of IBScanDeviceListener.DeviceFingerCountChanged, in order.
	/// </summary>
	public partial class DeviceFingerCountChangedEventArgs : global::System.EventArgs {

		public DeviceFingerCountChangedEventArgs (global::Com.Quarobex.Ibscanultimate.IBScanDevice p0, global::Com.Quarobex.Ibscanultimate.IBScanDevice.FingerCountState p1)
		{
			this.p0 = p0;
			this.p1 = p1;
		}

		global::Com.Quarobex.Ibscanultimate.IBScanDevice p0;
		public global::Com.Quarobex.Ibscanultimate.IBScanDevice P0 {
			get { return p0; }
		}

		global::Com.Quarobex.Ibscanultimate.IBScanDevice.FingerCountState p1;
		public global::Com.Quarobex.Ibscanultimate.IBScanDevice.FingerCountState P1 {
			get { return p1; }
		}
	}

	/// <summary>
	/// Arguments of IBScanDevice.DeviceFingerQualityChanged: the parameters of IBScanDeviceListener.DeviceFingerQualityChanged, in order.
	/// </summary>
	public partial class DeviceFingerQualityChangedEventArgs : global::System.EventArgs {

		/// <summary>
		/// The quality array is stored by reference, not copied. Anything that writes into P1 after
		/// the event changes the array every other handler of the same event sees.
		/// </summary>
		public DeviceFingerQualityChangedEventArgs (global::Com.Quarobex.Ibscanultimate.IBScanDevice p0, global::Com.Quarobex.Ibscanultimate.IBScanDevice.FingerQualityState[] p1)
		{
			this.p0 = p0;
			this.p1 = p1;
		}

		global::Com.Quarobex.Ibscanultimate.IBScanDevice p0;
		public global::Com.Quarobex.Ibscanultimate.IBScanDevice P0 {
			get { return p0; }
		}

		/// <summary>
		/// This is the callback's array itself. A null array from the callback stays null here.
		/// </summary>
		global::Com.Quarobex.Ibscanultimate.IBScanDevice.FingerQualityState[] p1;
		public global::Com.Quarobex.Ibscanultimate.IBScanDevice.FingerQualityState[] P1 {
			get { return p1; }
		}
	}

	/// <summary>
	/// Arguments of IBScanDevice.DeviceImagePreviewAvailable: the parameters of IBScanDeviceListener.DeviceImagePreviewAvailable, in order.
	/// </summary>
	public partial class DeviceImagePreviewAvailableEventArgs : global::System.EventArgs {

		public DeviceImagePreviewAvailableEventArgs (global::Com.Quarobex.Ibscanultimate.IBScanDevice p0, global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData p1)
		{
			this.p0 = p0;
			this.p1 = p1;
		}

		global::Com.Quarobex.Ibscanultimate.IBScanDevice p0;
		public global::Com.Quarobex.Ibscanultimate.IBScanDevice P0 {
			get { return p0; }
		}

		global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData p1;
		public global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData P1 {
			get { return p1; }
		}
	}

	/// <summary>
	/// Arguments of IBScanDevice.DeviceImageResultAvailable: the parameters of IBScanDeviceListener.DeviceImageResultAvailable, in order.
	/// </summary>
	public partial class DeviceImageResultAvailableEventArgs : global::System.EventArgs {

		/// <summary>
		/// All four arguments keep the callback's order: device, image, image type, then the array
		/// of images.
		/// </summary>
		public DeviceImageResultAvailableEventArgs (global::Com.Quarobex.Ibscanultimate.IBScanDevice p0, global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData p1, global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType p2, global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData[] p3)
		{
			this.p0 = p0;
			this.p1 = p1;
			this.p2 = p2;
			this.p3 = p3;
		}

		global::Com.Quarobex.Ibscanultimate.IBScanDevice p0;
		public global::Com.Quarobex.Ibscanultimate.IBScanDevice P0 {
			get { return p0; }
		}

		global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData p1;
		public global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData P1 {
			get { return p1; }
		}

		global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType p2;
		public global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType P2 {
			get { return p2; }
		}

		/// <summary>
		/// Like the other array properties, this holds the callback's own array. Handlers that keep
		/// the array past the event share it with any later writer.
		/// </summary>
		global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData[] p3;
		public global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData[] P3 {
			get { return p3; }
		}
	}

	/// <summary>
	/// Arguments of IBScanDevice.DeviceImageResultExtendedAvailable: the parameters of IBScanDeviceListener.DeviceImageResultExtendedAvailable, in order.
	/// </summary>
	public partial class DeviceImageResultExtendedAvailableEventArgs : global::System.EventArgs {

		/// <summary>
		/// Seven arguments, stored in callback order as P0 to P6. The exception and the int travel
		/// untouched, so their meaning comes only from the library that raises the callback.
		/// </summary>
		public DeviceImageResultExtendedAvailableEventArgs (global::Com.Quarobex.Ibscanultimate.IBScanDevice p0, global::Com.Quarobex.Ibscanultimate.IBScanException p1, global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData p2, global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType p3, int p4, global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData[] p5, global::Com.Quarobex.Ibscanultimate.IBScanDevice.SegmentPosition[] p6)
		{
			this.p0 = p0;
			this.p1 = p1;
			this.p2 = p2;
			this.p3 = p3;
			this.p4 = p4;
			this.p5 = p5;
			this.p6 = p6;
		}

		global::Com.Quarobex.Ibscanultimate.IBScanDevice p0;
		public global::Com.Quarobex.Ibscanultimate.IBScanDevice P0 {
			get { return p0; }
		}

		global::Com.Quarobex.Ibscanultimate.IBScanException p1;
		public global::Com.Quarobex.Ibscanultimate.IBScanException P1 {
			get { return p1; }
		}

		global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData p2;
		public global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData P2 {
			get { return p2; }
		}

		global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType p3;
		public global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType P3 {
			get { return p3; }
		}

		/// <summary>
		/// Stored as the raw int from the callback, with no range check or conversion.
		/// </summary>
		int p4;
		public int P4 {
			get { return p4; }
		}

		global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData[] p5;
		public global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData[] P5 {
			get { return p5; }
		}

		global::Com.Quarobex.Ibscanultimate.IBScanDevice.SegmentPosition[] p6;
		public global::Com.Quarobex.Ibscanultimate.IBScanDevice.SegmentPosition[] P6 {
			get { return p6; }
		}
	}

	/// <summary>
	/// Arguments of IBScanDevice.DevicePlatenStateChanged: the parameters of IBScanDeviceListener.DevicePlatenStateChanged, in order.
	/// </summary>
	public partial class DevicePlatenStateChangedEventArgs : global::System.EventArgs {

		public DevicePlatenStateChangedEventArgs (global::Com.Quarobex.Ibscanultimate.IBScanDevice p0, global::Com.Quarobex.Ibscanultimate.IBScanDevice.PlatenState p1)
		{
			this.p0 = p0;
			this.p1 = p1;
		}

		global::Com.Quarobex.Ibscanultimate.IBScanDevice p0;
		public global::Com.Quarobex.Ibscanultimate.IBScanDevice P0 {
			get { return p0; }
		}

		global::Com.Quarobex.Ibscanultimate.IBScanDevice.PlatenState p1;
		public global::Com.Quarobex.Ibscanultimate.IBScanDevice.PlatenState P1 {
			get { return p1; }
		}
	}

	/// <summary>
	/// Arguments of IBScanDevice.DevicePressedKeyButtons: the parameters of IBScanDeviceListener.DevicePressedKeyButtons, in order.
	/// </summary>
	public partial class DevicePressedKeyButtonsEventArgs : global::System.EventArgs {

		/// <summary>
		/// The int is kept exactly as the callback passed it. No decoding into separate buttons
		/// happens here.
		/// </summary>
		public DevicePressedKeyButtonsEventArgs (global::Com.Quarobex.Ibscanultimate.IBScanDevice p0, int p1)
		{
			this.p0 = p0;
			this.p1 = p1;
		}

		global::Com.Quarobex.Ibscanultimate.IBScanDevice p0;
		public global::Com.Quarobex.Ibscanultimate.IBScanDevice P0 {
			get { return p0; }
		}

		int p1;
		public int P1 {
			get { return p1; }
		}
	}

	/// <summary>
	/// Arguments of IBScanDevice.DeviceWarningReceived: the parameters of IBScanDeviceListener.DeviceWarningReceived, in order.
	/// </summary>
	public partial class DeviceWarningReceivedEventArgs : global::System.EventArgs {

		/// <summary>
		/// The exception object is delivered as an argument, not thrown. Handlers read it through
		/// P1.
		/// </summary>
		public DeviceWarningReceivedEventArgs (global::Com.Quarobex.Ibscanultimate.IBScanDevice p0, global::Com.Quarobex.Ibscanultimate.IBScanException p1)
		{
			this.p0 = p0;
			this.p1 = p1;
		}

		global::Com.Quarobex.Ibscanultimate.IBScanDevice p0;
		public global::Com.Quarobex.Ibscanultimate.IBScanDevice P0 {
			get { return p0; }
		}

		global::Com.Quarobex.Ibscanultimate.IBScanException p1;
		public global::Com.Quarobex.Ibscanultimate.IBScanException P1 {
			get { return p1; }
		}
	}

	/// <summary>
	/// The Java listener behind the C# events of IBScanDevice: one instance per device, created
	/// when the first event handler is added and registered with SetScanDeviceListener. Each
	/// listener call raises the matching handler with the device as sender.
	/// </summary>
	[global::Android.Runtime.Register ("mono/com/quarobex/ibscanultimate/IBScanDeviceListenerImplementor")]
	internal sealed partial class IBScanDeviceListenerImplementor : global::Java.Lang.Object, IBScanDeviceListener {

		/// <summary>
		/// Set once in the constructor and passed as the first argument of every handler call. It
		/// is not taken from the callback's device parameter.
		/// </summary>
		object sender;

		/// <summary>
		/// Builds the Java peer through the no-argument constructor signature "()V".
		/// TransferLocalRef hands the local JNI reference returned by StartCreateInstance to the
		/// base object, which then owns it.
		/// </summary>
		public IBScanDeviceListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/quarobex/ibscanultimate/IBScanDeviceListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			// Runs the Java constructor on the handle the base call just created. It has to come
			// after the base call, because the handle only exists from then on. The sender is
			// stored only after the peer is complete.
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

#pragma warning disable 0649
		/// <summary>
		/// Nothing in this class assigns the field, which is why the unassigned-field warning is
		/// silenced around it. Delegates are combined into it and removed from outside.
		/// </summary>
		public EventHandler<DeviceAcquisitionBegunEventArgs> DeviceAcquisitionBegunHandler;
#pragma warning restore 0649

		public void DeviceAcquisitionBegun (global::Com.Quarobex.Ibscanultimate.IBScanDevice p0, global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType p1)
		{
			// Copies the delegate into a local first. If the last handler is removed on another
			// thread between the null check and the call, the call still uses the old non-null
			// delegate instead of throwing NullReferenceException.
			var __h = DeviceAcquisitionBegunHandler;
			if (__h != null)
				__h (sender, new DeviceAcquisitionBegunEventArgs (p0, p1));
		}

#pragma warning disable 0649
		public EventHandler<DeviceAcquisitionCompletedEventArgs> DeviceAcquisitionCompletedHandler;
#pragma warning restore 0649

		/// <summary>
		/// Same pattern as DeviceAcquisitionBegun. With no handler attached the callback is
		/// dropped: nothing is queued or kept for later handlers.
		/// </summary>
		public void DeviceAcquisitionCompleted (global::Com.Quarobex.Ibscanultimate.IBScanDevice p0, global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType p1)
		{
			var __h = DeviceAcquisitionCompletedHandler;
			if (__h != null)
				__h (sender, new DeviceAcquisitionCompletedEventArgs (p0, p1));
		}

#pragma warning disable 0649
		public EventHandler<DeviceCommunicationBrokenEventArgs> DeviceCommunicationBrokenHandler;
#pragma warning restore 0649

		/// <summary>
		/// Only the device is forwarded. The handler gets the stored sender plus this device in P0.
		/// </summary>
		public void DeviceCommunicationBroken (global::Com.Quarobex.Ibscanultimate.IBScanDevice p0)
		{
			var __h = DeviceCommunicationBrokenHandler;
			if (__h != null)
				__h (sender, new DeviceCommunicationBrokenEventArgs (p0));
		}

#pragma warning disable 0649
		public EventHandler<DeviceFingerCountChangedEventArgs> DeviceFingerCountChangedHandler;
#pragma warning restore 0649

		public void DeviceFingerCountChanged (global::Com.Quarobex.Ibscanultimate.IBScanDevice p0, global::Com.Quarobex.Ibscanultimate.IBScanDevice.FingerCountState p1)
		{
			var __h = DeviceFingerCountChangedHandler;
			if (__h != null)
				__h (sender, new DeviceFingerCountChangedEventArgs (p0, p1));
		}

#pragma warning disable 0649
		public EventHandler<DeviceFingerQualityChangedEventArgs> DeviceFingerQualityChangedHandler;
#pragma warning restore 0649

		/// <summary>
		/// The array reaches the handler without a copy, through
		/// DeviceFingerQualityChangedEventArgs.P1.
		/// </summary>
		public void DeviceFingerQualityChanged (global::Com.Quarobex.Ibscanultimate.IBScanDevice p0, global::Com.Quarobex.Ibscanultimate.IBScanDevice.FingerQualityState[] p1)
		{
			var __h = DeviceFingerQualityChangedHandler;
			if (__h != null)
				__h (sender, new DeviceFingerQualityChangedEventArgs (p0, p1));
		}

#pragma warning disable 0649
		public EventHandler<DeviceImagePreviewAvailableEventArgs> DeviceImagePreviewAvailableHandler;
#pragma warning restore 0649

		/// <summary>
		/// One arguments object is built per callback, and only when a handler is attached. Each
		/// preview image therefore costs no allocation while nobody listens.
		/// </summary>
		public void DeviceImagePreviewAvailable (global::Com.Quarobex.Ibscanultimate.IBScanDevice p0, global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData p1)
		{
			var __h = DeviceImagePreviewAvailableHandler;
			if (__h != null)
				__h (sender, new DeviceImagePreviewAvailableEventArgs (p0, p1));
		}

#pragma warning disable 0649
		public EventHandler<DeviceImageResultAvailableEventArgs> DeviceImageResultAvailableHandler;
#pragma warning restore 0649

		/// <summary>
		/// Parameter order is preserved into P0 to P3. Reordering here would silently shift what
		/// each property holds.
		/// </summary>
		public void DeviceImageResultAvailable (global::Com.Quarobex.Ibscanultimate.IBScanDevice p0, global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData p1, global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType p2, global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData[] p3)
		{
			var __h = DeviceImageResultAvailableHandler;
			if (__h != null)
				__h (sender, new DeviceImageResultAvailableEventArgs (p0, p1, p2, p3));
		}

#pragma warning disable 0649
		public EventHandler<DeviceImageResultExtendedAvailableEventArgs> DeviceImageResultExtendedAvailableHandler;
#pragma warning restore 0649

		/// <summary>
		/// All seven callback arguments go straight into the constructor in the same order. None is
		/// checked or converted, so a null image or array reaches handlers unchanged.
		/// </summary>
		public void DeviceImageResultExtendedAvailable (global::Com.Quarobex.Ibscanultimate.IBScanDevice p0, global::Com.Quarobex.Ibscanultimate.IBScanException p1, global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData p2, global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageType p3, int p4, global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData[] p5, global::Com.Quarobex.Ibscanultimate.IBScanDevice.SegmentPosition[] p6)
		{
			var __h = DeviceImageResultExtendedAvailableHandler;
			if (__h != null)
				__h (sender, new DeviceImageResultExtendedAvailableEventArgs (p0, p1, p2, p3, p4, p5, p6));
		}

#pragma warning disable 0649
		public EventHandler<DevicePlatenStateChangedEventArgs> DevicePlatenStateChangedHandler;
#pragma warning restore 0649

		/// <summary>
		/// A multicast handler runs its targets in the order they were added. If one throws, the
		/// later ones are not called and the exception propagates back into this callback.
		/// </summary>
		public void DevicePlatenStateChanged (global::Com.Quarobex.Ibscanultimate.IBScanDevice p0, global::Com.Quarobex.Ibscanultimate.IBScanDevice.PlatenState p1)
		{
			var __h = DevicePlatenStateChangedHandler;
			if (__h != null)
				__h (sender, new DevicePlatenStateChangedEventArgs (p0, p1));
		}

#pragma warning disable 0649
		public EventHandler<DevicePressedKeyButtonsEventArgs> DevicePressedKeyButtonsHandler;
#pragma warning restore 0649

		/// <summary>
		/// The int is forwarded as P1 without interpretation.
		/// </summary>
		public void DevicePressedKeyButtons (global::Com.Quarobex.Ibscanultimate.IBScanDevice p0, int p1)
		{
			var __h = DevicePressedKeyButtonsHandler;
			if (__h != null)
				__h (sender, new DevicePressedKeyButtonsEventArgs (p0, p1));
		}

#pragma warning disable 0649
		public EventHandler<DeviceWarningReceivedEventArgs> DeviceWarningReceivedHandler;
#pragma warning restore 0649

		/// <summary>
		/// Last of the eleven callbacks, all built the same way: read the field, test for null,
		/// invoke with the stored sender.
		/// </summary>
		public void DeviceWarningReceived (global::Com.Quarobex.Ibscanultimate.IBScanDevice p0, global::Com.Quarobex.Ibscanultimate.IBScanException p1)
		{
			var __h = DeviceWarningReceivedHandler;
			if (__h != null)
				__h (sender, new DeviceWarningReceivedEventArgs (p0, p1));
		}

		/// <summary>
		/// True when no event has a handler left, so the device's Java listener can be cleared.
		/// </summary>
		internal static bool __IsEmpty (IBScanDeviceListenerImplementor value)
		{
			// Checks the eleven handler fields with short-circuit AND, so the first non-null field
			// ends the check with false. For example, with only DeviceWarningReceivedHandler set
			// the result is false, and once that handler is removed it is true. The argument must
			// not be null, since its fields are read directly.
			return value.DeviceAcquisitionBegunHandler == null && value.DeviceAcquisitionCompletedHandler == null && value.DeviceCommunicationBrokenHandler == null && value.DeviceFingerCountChangedHandler == null && value.DeviceFingerQualityChangedHandler == null && value.DeviceImagePreviewAvailableHandler == null && value.DeviceImageResultAvailableHandler == null && value.DeviceImageResultExtendedAvailableHandler == null && value.DevicePlatenStateChangedHandler == null && value.DevicePressedKeyButtonsHandler == null && value.DeviceWarningReceivedHandler == null;
		}
	}
}
