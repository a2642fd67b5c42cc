using System;

namespace Com.Quarobex.Ibscanultimate {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.quarobex.ibscanultimate']/interface[@name='IBScanListener']"
	[global::Android.Runtime.Register ("com/quarobex/ibscanultimate/IBScanListener", "", "Com.Quarobex.Ibscanultimate.IBScanListenerInvoker")]
	public interface IBScanListener : global::Android.Runtime.IJavaObject, IDisposable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/interface[@name='IBScanListener']/method[@name='scanDeviceAttached' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("scanDeviceAttached", "(I)V", "GetScanDeviceAttached_IHandler:Com.Quarobex.Ibscanultimate.IBScanListenerInvoker, DraveFen")]
		void ScanDeviceAttached (int p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/interface[@name='IBScanListener']/method[@name='scanDeviceCountChanged' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("scanDeviceCountChanged", "(I)V", "GetScanDeviceCountChanged_IHandler:Com.Quarobex.Ibscanultimate.IBScanListenerInvoker, DraveFen")]
		void ScanDeviceCountChanged (int p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/interface[@name='IBScanListener']/method[@name='scanDeviceDetached' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("scanDeviceDetached", "(I)V", "GetScanDeviceDetached_IHandler:Com.Quarobex.Ibscanultimate.IBScanListenerInvoker, DraveFen")]
		void ScanDeviceDetached (int p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/interface[@name='IBScanListener']/method[@name='scanDeviceInitProgress' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("scanDeviceInitProgress", "(II)V", "GetScanDeviceInitProgress_IIHandler:Com.Quarobex.Ibscanultimate.IBScanListenerInvoker, DraveFen")]
		void ScanDeviceInitProgress (int p0, int p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/interface[@name='IBScanListener']/method[@name='scanDeviceOpenComplete' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='com.quarobex.ibscanultimate.IBScanDevice'] and parameter[3][@type='com.quarobex.ibscanultimate.IBScanException']]"
		[global::Android.Runtime.Register ("scanDeviceOpenComplete", "(ILcom/quarobex/ibscanultimate/IBScanDevice;Lcom/quarobex/ibscanultimate/IBScanException;)V", "GetScanDeviceOpenComplete_ILcom_quarobex_ibscanultimate_IBScanDevice_Lcom_quarobex_ibscanultimate_IBScanException_Handler:Com.Quarobex.Ibscanultimate.IBScanListenerInvoker, DraveFen")]
		void ScanDeviceOpenComplete (int p0, global::Com.Quarobex.Ibscanultimate.IBScanDevice p1, global::Com.Quarobex.Ibscanultimate.IBScanException p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quarobex.ibscanultimate']/interface[@name='IBScanListener']/method[@name='scanDevicePermissionGranted' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='boolean']]"
		[global::Android.Runtime.Register ("scanDevicePermissionGranted", "(IZ)V", "GetScanDevicePermissionGranted_IZHandler:Com.Quarobex.Ibscanultimate.IBScanListenerInvoker, DraveFen")]
		void ScanDevicePermissionGranted (int p0, bool p1);

	}
}
