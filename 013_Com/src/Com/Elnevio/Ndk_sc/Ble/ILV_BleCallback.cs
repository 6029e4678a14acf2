/*
 * Binds a Java callback interface for BLE device events to C#. Each method's Register attribute
 * pairs a Java method name and JNI signature with a static handler getter on the invoker type.
 * Java invocations are routed through that invoker into whatever C# object implements this
 * interface.
 */
using Android.Runtime;

namespace Com.Elnevio.Ndk_sc.Ble {
	/// <summary>
	/// The Java interface name here and the Invoker type name must both match what the Java library
	/// and the Invoker class use. The Java side calls back through the ILV_BleCallbackInvoker in
	/// assembly BRIDANIA.Droid.
	/// </summary>
	[Register ("com/elnevio/ndk_sc/ble/LV_BleCallback", "", "Com.Elnevio.Ndk_sc.Ble.ILV_BleCallbackInvoker")]
	public interface ILV_BleCallback : IJavaObject {

		/// <summary>
		/// The JNI signature "(L...LV_BluetoothLeDevice;)V" means one object argument and a void
		/// return. The handler name encodes that same parameter list, so changing the C# parameters
		/// requires updating both strings.
		/// </summary>
		[Register ("onDeviceConnected", "(Lcom/elnevio/ndk_sc/base/LV_BluetoothLeDevice;)V", "GetOnDeviceConnected_Lcom_elnevio_ndk_sc_base_LV_BluetoothLeDevice_Handler:Com.Elnevio.Ndk_sc.Ble.ILV_BleCallbackInvoker, BRIDANIA.Droid")]
		void OnDeviceConnected (Com.Elnevio.Ndk_sc.Base.LV_BluetoothLeDevice p0);

		[Register ("onDeviceDisconnected", "(Lcom/elnevio/ndk_sc/base/LV_BluetoothLeDevice;)V", "GetOnDeviceDisconnected_Lcom_elnevio_ndk_sc_base_LV_BluetoothLeDevice_Handler:Com.Elnevio.Ndk_sc.Ble.ILV_BleCallbackInvoker, BRIDANIA.Droid")]
		void OnDeviceDisconnected (Com.Elnevio.Ndk_sc.Base.LV_BluetoothLeDevice p0);

		[Register ("onDeviceFound", "(Lcom/elnevio/ndk_sc/base/LV_BluetoothLeDevice;)V", "GetOnDeviceFound_Lcom_elnevio_ndk_sc_base_LV_BluetoothLeDevice_Handler:Com.Elnevio.Ndk_sc.Ble.ILV_BleCallbackInvoker, BRIDANIA.Droid")]
		void OnDeviceFound (Com.Elnevio.Ndk_sc.Base.LV_BluetoothLeDevice p0);

		/// <summary>
		/// The trailing "I" in the signature and the "_IHandler" suffix stand for the extra Java
		/// int passed as p1.
		/// </summary>
		[Register ("onDeviceServicesDiscoveredFailure", "(Lcom/elnevio/ndk_sc/base/LV_BluetoothLeDevice;I)V", "GetOnDeviceServicesDiscoveredFailure_Lcom_elnevio_ndk_sc_base_LV_BluetoothLeDevice_IHandler:Com.Elnevio.Ndk_sc.Ble.ILV_BleCallbackInvoker, BRIDANIA.Droid")]
		void OnDeviceServicesDiscoveredFailure (Com.Elnevio.Ndk_sc.Base.LV_BluetoothLeDevice p0, int p1);

		/// <summary>
		/// The arguments arrive as device, LV_BLEError, then int. The C# parameter order p0 to p2
		/// must match the signature's order.
		/// </summary>
		[Register ("onDoorOpenFail", "(Lcom/elnevio/ndk_sc/base/LV_BluetoothLeDevice;Lcom/elnevio/ndk_sc/ble/LV_BLEError;I)V", "GetOnDoorOpenFail_Lcom_elnevio_ndk_sc_base_LV_BluetoothLeDevice_Lcom_elnevio_ndk_sc_ble_LV_BLEError_IHandler:Com.Elnevio.Ndk_sc.Ble.ILV_BleCallbackInvoker, BRIDANIA.Droid")]
		void OnDoorOpenFail (Com.Elnevio.Ndk_sc.Base.LV_BluetoothLeDevice p0, Com.Elnevio.Ndk_sc.Ble.LV_BLEError p1, int p2);

		[Register ("onDoorOpened", "(Lcom/elnevio/ndk_sc/base/LV_BluetoothLeDevice;Lcom/elnevio/ndk_sc/LV_KeyOpenRecord;)V", "GetOnDoorOpened_Lcom_elnevio_ndk_sc_base_LV_BluetoothLeDevice_Lcom_elnevio_ndk_sc_LV_KeyOpenRecord_Handler:Com.Elnevio.Ndk_sc.Ble.ILV_BleCallbackInvoker, BRIDANIA.Droid")]
		void OnDoorOpened (Com.Elnevio.Ndk_sc.Base.LV_BluetoothLeDevice p0, Com.Elnevio.Ndk_sc.LV_KeyOpenRecord p1);

		/// <summary>
		/// "()V" takes no arguments, so the handler name carries no encoded parameter list.
		/// </summary>
		[Register ("onScanTimeOut", "()V", "GetOnScanTimeOutHandler:Com.Elnevio.Ndk_sc.Ble.ILV_BleCallbackInvoker, BRIDANIA.Droid")]
		void OnScanTimeOut ();
	}
}
