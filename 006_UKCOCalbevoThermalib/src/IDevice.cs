/*
 * Exposes the Java class uk/co/calbevo/thermalib/Device to C# as a bound interface of properties
 * and methods. Each accessor or method carries a Register attribute with three parts: the Java
 * member name, its JNI signature, and a connector string. The connector names a static handler on
 * IDeviceInvoker in the ObvaTor.Droid.ThermaLibBinding assembly. Property getters and setters are
 * registered one by one, so a read/write property maps to two Java methods. Nested Java types
 * written with '$', such as Device$Unit, appear here under flattened names such as DeviceUnit.
 */
using System;
using Android.Runtime;
using System.Collections.Generic;
using Java.Interop;

namespace UK.CO.Calbevo.Thermalib {

	/// <java-name>
	/// uk/co/calbevo/thermalib/Device
	/// </java-name>
	[Register ("uk/co/calbevo/thermalib/Device", "", "UK.CO.Calbevo.Thermalib.IDeviceInvoker")]
	public interface IDevice : IJavaObject {

		/// <summary>
		/// The getter and setter are bound separately by their Java names and JNI signatures, "()I"
		/// and "(I)V". The handler strings name IDeviceInvoker in the
		/// ObvaTor.Droid.ThermaLibBinding assembly, so renaming that type or assembly breaks
		/// runtime dispatch even though this interface still compiles.
		/// </summary>
		int AutoOffInterval {
			/// <java-name>
			/// getAutoOffInterval
			/// </java-name>
			[Register ("getAutoOffInterval", "()I", "GetGetAutoOffIntervalHandler:UK.CO.Calbevo.Thermalib.IDeviceInvoker, ObvaTor.Droid.ThermaLibBinding")] get;
			/// <java-name>
			/// setAutoOffInterval
			/// </java-name>
			[Register ("setAutoOffInterval", "(I)V", "GetSetAutoOffInterval_IHandler:UK.CO.Calbevo.Thermalib.IDeviceInvoker, ObvaTor.Droid.ThermaLibBinding")] set;
		}

		/// <summary>
		/// Read-only: only getBatteryLevel is registered, so assigning to this property does not
		/// compile. The value crosses as a plain Java int (JNI "I").
		/// </summary>
		int BatteryLevel {
			/// <java-name>
			/// getBatteryLevel
			/// </java-name>
			[Register ("getBatteryLevel", "()I", "GetGetBatteryLevelHandler:UK.CO.Calbevo.Thermalib.IDeviceInvoker, ObvaTor.Droid.ThermaLibBinding")] get;
		}

		/// <summary>
		/// The JNI return type Device$BatteryWarningLevel is a type nested inside Java's Device
		/// class, bound here as DeviceBatteryWarningLevel. Changing either name means editing the
		/// signature string to match.
		/// </summary>
		DeviceBatteryWarningLevel BatteryWarningLevel {
			/// <java-name>
			/// getBatteryWarningLevel
			/// </java-name>
			[Register ("getBatteryWarningLevel", "()Luk/co/calbevo/thermalib/Device$BatteryWarningLevel;", "GetGetBatteryWarningLevelHandler:UK.CO.Calbevo.Thermalib.IDeviceInvoker, ObvaTor.Droid.ThermaLibBinding")] get;
		}

		/// <summary>
		/// Returns the nested Java type Device$ConnectionState, bound as DeviceConnectionState. The
		/// interface exposes no setter; RequestConnection and RequestDisconnection are separate
		/// bound methods below.
		/// </summary>
		DeviceConnectionState ConnectionState {
			/// <java-name>
			/// getConnectionState
			/// </java-name>
			[Register ("getConnectionState", "()Luk/co/calbevo/thermalib/Device$ConnectionState;", "GetGetConnectionStateHandler:UK.CO.Calbevo.Thermalib.IDeviceInvoker, ObvaTor.Droid.ThermaLibBinding")] get;
		}

		/// <summary>
		/// The Java getter returns java.lang.String ("Ljava/lang/String;"), which the binding
		/// surfaces as a managed string.
		/// </summary>
		string DeviceAddress {
			/// <java-name>
			/// getDeviceAddress
			/// </java-name>
			[Register ("getDeviceAddress", "()Ljava/lang/String;", "GetGetDeviceAddressHandler:UK.CO.Calbevo.Thermalib.IDeviceInvoker, ObvaTor.Droid.ThermaLibBinding")] get;
		}

		/// <summary>
		/// Read-only string property bound to getDeviceName with the same String signature as
		/// DeviceAddress.
		/// </summary>
		string DeviceName {
			/// <java-name>
			/// getDeviceName
			/// </java-name>
			[Register ("getDeviceName", "()Ljava/lang/String;", "GetGetDeviceNameHandler:UK.CO.Calbevo.Thermalib.IDeviceInvoker, ObvaTor.Droid.ThermaLibBinding")] get;
		}

		/// <summary>
		/// The returned type maps to the Java class uk/co/calbevo/thermalib/DeviceType. This
		/// property is read-only.
		/// </summary>
		DeviceType DeviceType {
			/// <java-name>
			/// getDeviceType
			/// </java-name>
			[Register ("getDeviceType", "()Luk/co/calbevo/thermalib/DeviceType;", "GetGetDeviceTypeHandler:UK.CO.Calbevo.Thermalib.IDeviceInvoker, ObvaTor.Droid.ThermaLibBinding")] get;
		}

		/// <summary>
		/// Read/write float bound with "()F" for the getter and "(F)V" for the setter. The setter's
		/// handler name ends in _F, after its float parameter.
		/// </summary>
		float Emissivity {
			/// <java-name>
			/// getEmissivity
			/// </java-name>
			[Register ("getEmissivity", "()F", "GetGetEmissivityHandler:UK.CO.Calbevo.Thermalib.IDeviceInvoker, ObvaTor.Droid.ThermaLibBinding")] get;
			/// <java-name>
			/// setEmissivity
			/// </java-name>
			[Register ("setEmissivity", "(F)V", "GetSetEmissivity_FHandler:UK.CO.Calbevo.Thermalib.IDeviceInvoker, ObvaTor.Droid.ThermaLibBinding")] set;
		}

		/// <summary>
		/// A raw Java int with no enum type in this binding. HasFeature, below, also takes a plain
		/// int.
		/// </summary>
		int Features {
			/// <java-name>
			/// getFeatures
			/// </java-name>
			[Register ("getFeatures", "()I", "GetGetFeaturesHandler:UK.CO.Calbevo.Thermalib.IDeviceInvoker, ObvaTor.Droid.ThermaLibBinding")] get;
		}

		/// <summary>
		/// Read-only string; FirmwareRevision, HardwareRevision and SoftwareRevision are each bound
		/// to their own Java getter.
		/// </summary>
		string FirmwareRevision {
			/// <java-name>
			/// getFirmwareRevision
			/// </java-name>
			[Register ("getFirmwareRevision", "()Ljava/lang/String;", "GetGetFirmwareRevisionHandler:UK.CO.Calbevo.Thermalib.IDeviceInvoker, ObvaTor.Droid.ThermaLibBinding")] get;
		}

		/// <summary>
		/// Bound to getHardwareRevision with the "()Ljava/lang/String;" signature; it has no
		/// setter.
		/// </summary>
		string HardwareRevision {
			/// <java-name>
			/// getHardwareRevision
			/// </java-name>
			[Register ("getHardwareRevision", "()Ljava/lang/String;", "GetGetHardwareRevisionHandler:UK.CO.Calbevo.Thermalib.IDeviceInvoker, ObvaTor.Droid.ThermaLibBinding")] get;
		}

		/// <summary>
		/// Read-only float ("()F"), paired with LowAutoScaleValue below. Neither property has a
		/// registered setter.
		/// </summary>
		float HighAutoScaleValue {
			/// <java-name>
			/// getHighAutoScaleValue
			/// </java-name>
			[Register ("getHighAutoScaleValue", "()F", "GetGetHighAutoScaleValueHandler:UK.CO.Calbevo.Thermalib.IDeviceInvoker, ObvaTor.Droid.ThermaLibBinding")] get;
		}

		/// <summary>
		/// A string getter separate from DeviceAddress and SerialNumber. Each is bound to its own
		/// Java method.
		/// </summary>
		string Identifier {
			/// <java-name>
			/// getIdentifier
			/// </java-name>
			[Register ("getIdentifier", "()Ljava/lang/String;", "GetGetIdentifierHandler:UK.CO.Calbevo.Thermalib.IDeviceInvoker, ObvaTor.Droid.ThermaLibBinding")] get;
		}

		/// <summary>
		/// The Java method is isConnected, with no "get" prefix, so its handler is
		/// GetIsConnectedHandler rather than GetGet…. JNI "Z" maps to bool.
		/// </summary>
		bool IsConnected {
			/// <java-name>
			/// isConnected
			/// </java-name>
			[Register ("isConnected", "()Z", "GetIsConnectedHandler:UK.CO.Calbevo.Thermalib.IDeviceInvoker, ObvaTor.Droid.ThermaLibBinding")] get;
		}

		/// <summary>
		/// Follows the same isX naming as IsConnected: a boolean ("()Z") getter whose handler is
		/// GetIsReadyHandler.
		/// </summary>
		bool IsReady {
			/// <java-name>
			/// isReady
			/// </java-name>
			[Register ("isReady", "()Z", "GetIsReadyHandler:UK.CO.Calbevo.Thermalib.IDeviceInvoker, ObvaTor.Droid.ThermaLibBinding")] get;
		}

		/// <summary>
		/// Read-only float, the lower counterpart of HighAutoScaleValue, bound to
		/// getLowAutoScaleValue.
		/// </summary>
		float LowAutoScaleValue {
			/// <java-name>
			/// getLowAutoScaleValue
			/// </java-name>
			[Register ("getLowAutoScaleValue", "()F", "GetGetLowAutoScaleValueHandler:UK.CO.Calbevo.Thermalib.IDeviceInvoker, ObvaTor.Droid.ThermaLibBinding")] get;
		}

		/// <summary>
		/// Read-only string bound to getManufacturerName.
		/// </summary>
		string ManufacturerName {
			/// <java-name>
			/// getManufacturerName
			/// </java-name>
			[Register ("getManufacturerName", "()Ljava/lang/String;", "GetGetManufacturerNameHandler:UK.CO.Calbevo.Thermalib.IDeviceInvoker, ObvaTor.Droid.ThermaLibBinding")] get;
		}

		/// <summary>
		/// Read-only int. GetSensor and IsSensorEnabled below also take int arguments, but this
		/// interface does not bind them to this value.
		/// </summary>
		int MaxSensorCount {
			/// <java-name>
			/// getMaxSensorCount
			/// </java-name>
			[Register ("getMaxSensorCount", "()I", "GetGetMaxSensorCountHandler:UK.CO.Calbevo.Thermalib.IDeviceInvoker, ObvaTor.Droid.ThermaLibBinding")] get;
		}

		/// <summary>
		/// Read/write int. The setter's JNI signature "(I)V" and its handler suffix _I both encode
		/// the single int parameter, so a change of parameter type must update both.
		/// </summary>
		int MeasurementInterval {
			/// <java-name>
			/// getMeasurementInterval
			/// </java-name>
			[Register ("getMeasurementInterval", "()I", "GetGetMeasurementIntervalHandler:UK.CO.Calbevo.Thermalib.IDeviceInvoker, ObvaTor.Droid.ThermaLibBinding")] get;
			/// <java-name>
			/// setMeasurementInterval
			/// </java-name>
			[Register ("setMeasurementInterval", "(I)V", "GetSetMeasurementInterval_IHandler:UK.CO.Calbevo.Thermalib.IDeviceInvoker, ObvaTor.Droid.ThermaLibBinding")] set;
		}

		/// <summary>
		/// Read-only string bound to getModelNumber.
		/// </summary>
		string ModelNumber {
			/// <java-name>
			/// getModelNumber
			/// </java-name>
			[Register ("getModelNumber", "()Ljava/lang/String;", "GetGetModelNumberHandler:UK.CO.Calbevo.Thermalib.IDeviceInvoker, ObvaTor.Droid.ThermaLibBinding")] get;
		}

		/// <summary>
		/// JNI "J" is a Java long, a 64-bit signed value that maps to C# long. It is the only
		/// long-typed member of this interface.
		/// </summary>
		long NextTransmissionTime {
			/// <java-name>
			/// getNextTransmissionTime
			/// </java-name>
			[Register ("getNextTransmissionTime", "()J", "GetGetNextTransmissionTimeHandler:UK.CO.Calbevo.Thermalib.IDeviceInvoker, ObvaTor.Droid.ThermaLibBinding")] get;
		}

		/// <summary>
		/// Read/write int, registered like MeasurementInterval and TransmissionInterval:
		/// getPollInterval "()I" and setPollInterval "(I)V".
		/// </summary>
		int PollInterval {
			/// <java-name>
			/// getPollInterval
			/// </java-name>
			[Register ("getPollInterval", "()I", "GetGetPollIntervalHandler:UK.CO.Calbevo.Thermalib.IDeviceInvoker, ObvaTor.Droid.ThermaLibBinding")] get;
			/// <java-name>
			/// setPollInterval
			/// </java-name>
			[Register ("setPollInterval", "(I)V", "GetSetPollInterval_IHandler:UK.CO.Calbevo.Thermalib.IDeviceInvoker, ObvaTor.Droid.ThermaLibBinding")] set;
		}

		/// <summary>
		/// A string, not a numeric type, since the Java getter returns java.lang.String.
		/// </summary>
		string ProtocolVersion {
			/// <java-name>
			/// getProtocolVersion
			/// </java-name>
			[Register ("getProtocolVersion", "()Ljava/lang/String;", "GetGetProtocolVersionHandler:UK.CO.Calbevo.Thermalib.IDeviceInvoker, ObvaTor.Droid.ThermaLibBinding")] get;
		}

		/// <summary>
		/// The Java return type uk/co/calbevo/thermalib/RemoteSettings is surfaced as the bound
		/// interface IRemoteSettings. Read-only here.
		/// </summary>
		IRemoteSettings RemoteSettings {
			/// <java-name>
			/// getRemoteSettings
			/// </java-name>
			[Register ("getRemoteSettings", "()Luk/co/calbevo/thermalib/RemoteSettings;", "GetGetRemoteSettingsHandler:UK.CO.Calbevo.Thermalib.IDeviceInvoker, ObvaTor.Droid.ThermaLibBinding")] get;
		}

		/// <summary>
		/// Read-only int. The interface gives no setter; the separate UpdateRssi method is bound at
		/// the end of the interface.
		/// </summary>
		int Rssi {
			/// <java-name>
			/// getRssi
			/// </java-name>
			[Register ("getRssi", "()I", "GetGetRssiHandler:UK.CO.Calbevo.Thermalib.IDeviceInvoker, ObvaTor.Droid.ThermaLibBinding")] get;
		}

		/// <summary>
		/// The JNI signature says only java.util.List, because Java generics are erased. The
		/// ISensor element type comes from this C# declaration alone and not from the signature.
		/// </summary>
		IList<ISensor> Sensors {
			/// <java-name>
			/// getSensors
			/// </java-name>
			[Register ("getSensors", "()Ljava/util/List;", "GetGetSensorsHandler:UK.CO.Calbevo.Thermalib.IDeviceInvoker, ObvaTor.Droid.ThermaLibBinding")] get;
		}

		/// <summary>
		/// Read-only string bound to getSerialNumber.
		/// </summary>
		string SerialNumber {
			/// <java-name>
			/// getSerialNumber
			/// </java-name>
			[Register ("getSerialNumber", "()Ljava/lang/String;", "GetGetSerialNumberHandler:UK.CO.Calbevo.Thermalib.IDeviceInvoker, ObvaTor.Droid.ThermaLibBinding")] get;
		}

		/// <summary>
		/// Read-only string bound to getSoftwareRevision.
		/// </summary>
		string SoftwareRevision {
			/// <java-name>
			/// getSoftwareRevision
			/// </java-name>
			[Register ("getSoftwareRevision", "()Ljava/lang/String;", "GetGetSoftwareRevisionHandler:UK.CO.Calbevo.Thermalib.IDeviceInvoker, ObvaTor.Droid.ThermaLibBinding")] get;
		}

		/// <summary>
		/// Read/write int. Its handler names, GetGetTransmissionIntervalHandler and
		/// GetSetTransmissionInterval_IHandler, must stay in step with the Java method names.
		/// </summary>
		int TransmissionInterval {
			/// <java-name>
			/// getTransmissionInterval
			/// </java-name>
			[Register ("getTransmissionInterval", "()I", "GetGetTransmissionIntervalHandler:UK.CO.Calbevo.Thermalib.IDeviceInvoker, ObvaTor.Droid.ThermaLibBinding")] get;
			/// <java-name>
			/// setTransmissionInterval
			/// </java-name>
			[Register ("setTransmissionInterval", "(I)V", "GetSetTransmissionInterval_IHandler:UK.CO.Calbevo.Thermalib.IDeviceInvoker, ObvaTor.Droid.ThermaLibBinding")] set;
		}

		/// <summary>
		/// Returned as a plain Java int ("()I") with no enum mapping in this binding, and
		/// read-only.
		/// </summary>
		int TransportType {
			/// <java-name>
			/// getTransportType
			/// </java-name>
			[Register ("getTransportType", "()I", "GetGetTransportTypeHandler:UK.CO.Calbevo.Thermalib.IDeviceInvoker, ObvaTor.Droid.ThermaLibBinding")] get;
		}

		/// <summary>
		/// Bound to the nested Java type Device$Unit as DeviceUnit. The setter's handler name
		/// spells out the full parameter type with '/' and '$' replaced by '_'. The same DeviceUnit
		/// type is returned by GetDisplayedUnitForGenericSensorType and passed to
		/// SetDisplayedUnitForGenericSensorType below.
		/// </summary>
		DeviceUnit Unit {
			/// <java-name>
			/// getUnit
			/// </java-name>
			[Register ("getUnit", "()Luk/co/calbevo/thermalib/Device$Unit;", "GetGetUnitHandler:UK.CO.Calbevo.Thermalib.IDeviceInvoker, ObvaTor.Droid.ThermaLibBinding")] get;
			/// <java-name>
			/// setUnit
			/// </java-name>
			[Register ("setUnit", "(Luk/co/calbevo/thermalib/Device$Unit;)V", "GetSetUnit_Luk_co_calbevo_thermalib_Device_Unit_Handler:UK.CO.Calbevo.Thermalib.IDeviceInvoker, ObvaTor.Droid.ThermaLibBinding")] set;
		}

		/// <java-name>
		/// description
		/// </java-name>
		[Register ("description", "()Ljava/lang/String;", "GetDescriptionHandler:UK.CO.Calbevo.Thermalib.IDeviceInvoker, ObvaTor.Droid.ThermaLibBinding")]
		string Description ();

		/// <java-name>
		/// getDisplayedUnitForGenericSensorType
		/// </java-name>
		[Register ("getDisplayedUnitForGenericSensorType", "(Luk/co/calbevo/thermalib/Sensor$GenericType;)Luk/co/calbevo/thermalib/Device$Unit;", "GetGetDisplayedUnitForGenericSensorType_Luk_co_calbevo_thermalib_Sensor_GenericType_Handler:UK.CO.Calbevo.Thermalib.IDeviceInvoker, ObvaTor.Droid.ThermaLibBinding")]
		DeviceUnit GetDisplayedUnitForGenericSensorType (SensorGenericType p0);

		/// <java-name>
		/// getSensor
		/// </java-name>
		[Register ("getSensor", "(I)Luk/co/calbevo/thermalib/Sensor;", "GetGetSensor_IHandler:UK.CO.Calbevo.Thermalib.IDeviceInvoker, ObvaTor.Droid.ThermaLibBinding")]
		ISensor GetSensor (int p0);

		/// <java-name>
		/// hasFeature
		/// </java-name>
		[Register ("hasFeature", "(I)Z", "GetHasFeature_IHandler:UK.CO.Calbevo.Thermalib.IDeviceInvoker, ObvaTor.Droid.ThermaLibBinding")]
		bool HasFeature (int p0);

		/// <java-name>
		/// inCurrentUnits
		/// </java-name>
		[global::System.Obsolete ("deprecated")]
		[Register ("inCurrentUnits", "(F)F", "GetInCurrentUnits_FHandler:UK.CO.Calbevo.Thermalib.IDeviceInvoker, ObvaTor.Droid.ThermaLibBinding")]
		float InCurrentUnits (float p0);

		/// <java-name>
		/// isSensorEnabled
		/// </java-name>
		[Register ("isSensorEnabled", "(I)Z", "GetIsSensorEnabled_IHandler:UK.CO.Calbevo.Thermalib.IDeviceInvoker, ObvaTor.Droid.ThermaLibBinding")]
		bool IsSensorEnabled (int p0);

		/// <java-name>
		/// refresh
		/// </java-name>
		[Register ("refresh", "()V", "GetRefreshHandler:UK.CO.Calbevo.Thermalib.IDeviceInvoker, ObvaTor.Droid.ThermaLibBinding")]
		void Refresh ();

		/// <java-name>
		/// requestConnection
		/// </java-name>
		[Register ("requestConnection", "()V", "GetRequestConnectionHandler:UK.CO.Calbevo.Thermalib.IDeviceInvoker, ObvaTor.Droid.ThermaLibBinding")]
		void RequestConnection ();

		/// <java-name>
		/// requestDisconnection
		/// </java-name>
		[Register ("requestDisconnection", "()V", "GetRequestDisconnectionHandler:UK.CO.Calbevo.Thermalib.IDeviceInvoker, ObvaTor.Droid.ThermaLibBinding")]
		void RequestDisconnection ();

		/// <java-name>
		/// sendCommand
		/// </java-name>
		[Register ("sendCommand", "(I[B)V", "GetSendCommand_IarrayBHandler:UK.CO.Calbevo.Thermalib.IDeviceInvoker, ObvaTor.Droid.ThermaLibBinding")]
		void SendCommand (int p0, byte[] p1);

		/// <java-name>
		/// setDisplayedUnitForGenericSensorType
		/// </java-name>
		[Register ("setDisplayedUnitForGenericSensorType", "(Luk/co/calbevo/thermalib/Sensor$GenericType;Luk/co/calbevo/thermalib/Device$Unit;)V", "GetSetDisplayedUnitForGenericSensorType_Luk_co_calbevo_thermalib_Sensor_GenericType_Luk_co_calbevo_thermalib_Device_Unit_Handler:UK.CO.Calbevo.Thermalib.IDeviceInvoker, ObvaTor.Droid.ThermaLibBinding")]
		void SetDisplayedUnitForGenericSensorType (SensorGenericType p0, DeviceUnit p1);

		/// <java-name>
		/// updateRssi
		/// </java-name>
		[Register ("updateRssi", "()V", "GetUpdateRssiHandler:UK.CO.Calbevo.Thermalib.IDeviceInvoker, ObvaTor.Droid.ThermaLibBinding")]
		void UpdateRssi ();

	}
}
