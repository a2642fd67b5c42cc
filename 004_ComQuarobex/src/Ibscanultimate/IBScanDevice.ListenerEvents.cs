/*
 * Exposes the Java scan-device listener callbacks as seven C# events on IBScanDevice. All seven
 * share one listener implementor, tracked through the weak_implementor_SetScanDeviceListener
 * reference. The first handler added to any event creates the implementor and registers it with
 * SetScanDeviceListener, and later handlers attach to that same object. Removing a handler
 * detaches it, and once the implementor has no handlers left, SetScanDeviceListener(null)
 * unregisters it. For example, adding warning and platen handlers registers one listener; removing
 * the warning handler keeps it registered, and removing the platen handler then unregisters it.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Quarobex.Ibscanultimate;

namespace Com.Quarobex.Ibscanultimate {

    // Metadata.xml XPath class reference: path="/api/package[@name='com.quarobex.ibscanultimate']/class[@name='IBScanDevice']"
    public partial class IBScanDevice : Java.Lang.Object {

		/// <summary>
		/// Adding a handler creates and registers the shared implementor only if none is alive;
		/// otherwise it just adds the handler to the existing implementor.
		/// </summary>
		public event EventHandler<DeviceFingerQualityChangedEventArgs> DeviceFingerQualityChanged {
			add {
				EventHelper.AddEventHandler<IBScanDeviceListener, IBScanDeviceListenerImplementor> (
						ref weak_implementor_SetScanDeviceListener,
						__CreateIBScanDeviceListenerImplementor,
						SetScanDeviceListener,
						__h => __h.DeviceFingerQualityChangedHandler += value);
			}
			// After the handler is detached, an implementor left with no handlers for any event is
			// unregistered and dropped, so a later add starts a fresh one.
			remove {
				EventHelper.RemoveEventHandler<IBScanDeviceListener, IBScanDeviceListenerImplementor> (
						ref weak_implementor_SetScanDeviceListener,
						IBScanDeviceListenerImplementor.__IsEmpty,
						__v => SetScanDeviceListener (null),
						__h => __h.DeviceFingerQualityChangedHandler -= value);
			}
		}

		/// <summary>
		/// Subscribing here while another event already has a handler reuses the registered
		/// implementor and does not call SetScanDeviceListener again.
		/// </summary>
		public event EventHandler<DeviceImagePreviewAvailableEventArgs> DeviceImagePreviewAvailable {
			add {
				EventHelper.AddEventHandler<IBScanDeviceListener, IBScanDeviceListenerImplementor> (
						ref weak_implementor_SetScanDeviceListener,
						__CreateIBScanDeviceListenerImplementor,
						SetScanDeviceListener,
						__h => __h.DeviceImagePreviewAvailableHandler += value);
			}
			// Removing the last preview handler unregisters the listener only if every other event
			// on the implementor is also empty.
			remove {
				EventHelper.RemoveEventHandler<IBScanDeviceListener, IBScanDeviceListenerImplementor> (
						ref weak_implementor_SetScanDeviceListener,
						IBScanDeviceListenerImplementor.__IsEmpty,
						__v => SetScanDeviceListener (null),
						__h => __h.DeviceImagePreviewAvailableHandler -= value);
			}
		}

		/// <summary>
		/// Shares the same implementor and weak reference field as the other events.
		/// </summary>
		public event EventHandler<DeviceImageResultAvailableEventArgs> DeviceImageResultAvailable {
			add {
				EventHelper.AddEventHandler<IBScanDeviceListener, IBScanDeviceListenerImplementor> (
						ref weak_implementor_SetScanDeviceListener,
						__CreateIBScanDeviceListenerImplementor,
						SetScanDeviceListener,
						__h => __h.DeviceImageResultAvailableHandler += value);
			}
			// The __IsEmpty check covers all of the implementor's handlers, not just result
			// handlers.
			remove {
				EventHelper.RemoveEventHandler<IBScanDeviceListener, IBScanDeviceListenerImplementor> (
						ref weak_implementor_SetScanDeviceListener,
						IBScanDeviceListenerImplementor.__IsEmpty,
						__v => SetScanDeviceListener (null),
						__h => __h.DeviceImageResultAvailableHandler -= value);
			}
		}

		/// <summary>
		/// Attaches to the same single registration used by the basic result event.
		/// </summary>
		public event EventHandler<DeviceImageResultExtendedAvailableEventArgs> DeviceImageResultExtendedAvailable {
			add {
				EventHelper.AddEventHandler<IBScanDeviceListener, IBScanDeviceListenerImplementor> (
						ref weak_implementor_SetScanDeviceListener,
						__CreateIBScanDeviceListenerImplementor,
						SetScanDeviceListener,
						__h => __h.DeviceImageResultExtendedAvailableHandler += value);
			}
			remove {
				EventHelper.RemoveEventHandler<IBScanDeviceListener, IBScanDeviceListenerImplementor> (
						ref weak_implementor_SetScanDeviceListener,
						IBScanDeviceListenerImplementor.__IsEmpty,
						__v => SetScanDeviceListener (null),
						__h => __h.DeviceImageResultExtendedAvailableHandler -= value);
			}
		}

		/// <summary>
		/// Handlers for this event join the shared implementor in the same way.
		/// </summary>
		public event EventHandler<DevicePlatenStateChangedEventArgs> DevicePlatenStateChanged {
			add {
				EventHelper.AddEventHandler<IBScanDeviceListener, IBScanDeviceListenerImplementor> (
						ref weak_implementor_SetScanDeviceListener,
						__CreateIBScanDeviceListenerImplementor,
						SetScanDeviceListener,
						__h => __h.DevicePlatenStateChangedHandler += value);
			}
			remove {
				EventHelper.RemoveEventHandler<IBScanDeviceListener, IBScanDeviceListenerImplementor> (
						ref weak_implementor_SetScanDeviceListener,
						IBScanDeviceListenerImplementor.__IsEmpty,
						__v => SetScanDeviceListener (null),
						__h => __h.DevicePlatenStateChangedHandler -= value);
			}
		}

		/// <summary>
		/// Uses the same create-once, register-once path as the other events.
		/// </summary>
		public event EventHandler<DevicePressedKeyButtonsEventArgs> DevicePressedKeyButtons {
			add {
				EventHelper.AddEventHandler<IBScanDeviceListener, IBScanDeviceListenerImplementor> (
						ref weak_implementor_SetScanDeviceListener,
						__CreateIBScanDeviceListenerImplementor,
						SetScanDeviceListener,
						__h => __h.DevicePressedKeyButtonsHandler += value);
			}
			remove {
				EventHelper.RemoveEventHandler<IBScanDeviceListener, IBScanDeviceListenerImplementor> (
						ref weak_implementor_SetScanDeviceListener,
						IBScanDeviceListenerImplementor.__IsEmpty,
						__v => SetScanDeviceListener (null),
						__h => __h.DevicePressedKeyButtonsHandler -= value);
			}
		}

		/// <summary>
		/// Like the rest, this event registers the listener only when no live implementor exists
		/// yet.
		/// </summary>
		public event EventHandler<DeviceWarningReceivedEventArgs> DeviceWarningReceived {
			add {
				EventHelper.AddEventHandler<IBScanDeviceListener, IBScanDeviceListenerImplementor> (
						ref weak_implementor_SetScanDeviceListener,
						__CreateIBScanDeviceListenerImplementor,
						SetScanDeviceListener,
						__h => __h.DeviceWarningReceivedHandler += value);
			}
			// Unregisters only when this was the last handler left on the shared implementor.
			remove {
				EventHelper.RemoveEventHandler<IBScanDeviceListener, IBScanDeviceListenerImplementor> (
						ref weak_implementor_SetScanDeviceListener,
						IBScanDeviceListenerImplementor.__IsEmpty,
						__v => SetScanDeviceListener (null),
						__h => __h.DeviceWarningReceivedHandler -= value);
			}
		}

		/// <summary>
		/// Factory passed to every add accessor. It is called only when no live implementor exists,
		/// and it passes this device to the new implementor.
		/// </summary>
		IBScanDeviceListenerImplementor __CreateIBScanDeviceListenerImplementor ()
		{
			return new IBScanDeviceListenerImplementor (this);
		}
	}
}
