/*
 * Declares the C# face of a Java simulated device. Because it extends IDevice, it carries every
 * device member plus setters for the reported strings, battery level, sensor count and
 * availability. Each member is bound by a Register attribute to a Java method name and JNI
 * signature, with a handler on ISimulatedDeviceInvoker in the FieldForce.Droid.ThermaLibBinding
 * assembly. The invoker type named in the interface attribute must exist for the runtime to wrap
 * Java objects as this interface.
 */
using System;
using Android.Runtime;

namespace UK.CO.Calbevo.Thermalib
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='uk.co.calbevo.thermalib']/interface[@name='SimulatedDevice']"
    [global::Android.Runtime.RegisterAttribute("uk/co/calbevo/thermalib/SimulatedDevice", "", "UK.CO.Calbevo.Thermalib.ISimulatedDeviceInvoker")]
    public interface ISimulatedDevice : global::UK.CO.Calbevo.Thermalib.IDevice, global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
    {

        bool Available {
            // Available is the only property here with both get and set. Each accessor binds to
            // its own Java method: isAvailable with ()Z for reads, and setAvailable with (Z)V for
            // writes.
            [global::Android.Runtime.Register("isAvailable", "()Z", "GetIsAvailableHandler:UK.CO.Calbevo.Thermalib.ISimulatedDeviceInvoker, FieldForce.Droid.ThermaLibBinding")]
            get;
            [global::Android.Runtime.Register("setAvailable", "(Z)V", "GetSetAvailable_ZHandler:UK.CO.Calbevo.Thermalib.ISimulatedDeviceInvoker, FieldForce.Droid.ThermaLibBinding")]
            set;
        }

        /// <summary>
        /// Returns a SimulatedDevice$SensorParameters object for the given int. The nested Java
        /// class is surfaced in C# as SimulatedDeviceSensorParameters.
        /// </summary>
        [global::Android.Runtime.Register("getSensorParameters", "(I)Luk/co/calbevo/thermalib/SimulatedDevice$SensorParameters;", "GetGetSensorParameters_IHandler:UK.CO.Calbevo.Thermalib.ISimulatedDeviceInvoker, FieldForce.Droid.ThermaLibBinding")]
        global::UK.CO.Calbevo.Thermalib.SimulatedDeviceSensorParameters GetSensorParameters(int p0);

        /// <summary>
        /// With signature (I)V, the int is passed unchanged and nothing is returned. No C# result
        /// therefore reports whether the value was accepted.
        /// </summary>
        [global::Android.Runtime.Register("setBatteryLevel", "(I)V", "GetSetBatteryLevel_IHandler:UK.CO.Calbevo.Thermalib.ISimulatedDeviceInvoker, FieldForce.Droid.ThermaLibBinding")]
        void SetBatteryLevel(int p0);

        /// <summary>
        /// All the string setters from here down share the (Ljava/lang/String;)V signature. The C#
        /// string is sent as a java.lang.String and nothing comes back.
        /// </summary>
        [global::Android.Runtime.Register("setDeviceAddress", "(Ljava/lang/String;)V", "GetSetDeviceAddress_Ljava_lang_String_Handler:UK.CO.Calbevo.Thermalib.ISimulatedDeviceInvoker, FieldForce.Droid.ThermaLibBinding")]
        void SetDeviceAddress(string p0);

        [global::Android.Runtime.Register("setDeviceName", "(Ljava/lang/String;)V", "GetSetDeviceName_Ljava_lang_String_Handler:UK.CO.Calbevo.Thermalib.ISimulatedDeviceInvoker, FieldForce.Droid.ThermaLibBinding")]
        void SetDeviceName(string p0);

        [global::Android.Runtime.Register("setFirmwareRevision", "(Ljava/lang/String;)V", "GetSetFirmwareRevision_Ljava_lang_String_Handler:UK.CO.Calbevo.Thermalib.ISimulatedDeviceInvoker, FieldForce.Droid.ThermaLibBinding")]
        void SetFirmwareRevision(string p0);

        [global::Android.Runtime.Register("setHardwareRevision", "(Ljava/lang/String;)V", "GetSetHardwareRevision_Ljava_lang_String_Handler:UK.CO.Calbevo.Thermalib.ISimulatedDeviceInvoker, FieldForce.Droid.ThermaLibBinding")]
        void SetHardwareRevision(string p0);

        [global::Android.Runtime.Register("setManufacturerName", "(Ljava/lang/String;)V", "GetSetManufacturerName_Ljava_lang_String_Handler:UK.CO.Calbevo.Thermalib.ISimulatedDeviceInvoker, FieldForce.Droid.ThermaLibBinding")]
        void SetManufacturerName(string p0);

        /// <summary>
        /// Besides SetBatteryLevel, this is the only other int setter. Its value is sent as a Java
        /// int through the signature (I)V, with no return value.
        /// </summary>
        [global::Android.Runtime.Register("setMaxSensorCount", "(I)V", "GetSetMaxSensorCount_IHandler:UK.CO.Calbevo.Thermalib.ISimulatedDeviceInvoker, FieldForce.Droid.ThermaLibBinding")]
        void SetMaxSensorCount(int p0);

        [global::Android.Runtime.Register("setModelNumber", "(Ljava/lang/String;)V", "GetSetModelNumber_Ljava_lang_String_Handler:UK.CO.Calbevo.Thermalib.ISimulatedDeviceInvoker, FieldForce.Droid.ThermaLibBinding")]
        void SetModelNumber(string p0);

        [global::Android.Runtime.Register("setProtocolVersion", "(Ljava/lang/String;)V", "GetSetProtocolVersion_Ljava_lang_String_Handler:UK.CO.Calbevo.Thermalib.ISimulatedDeviceInvoker, FieldForce.Droid.ThermaLibBinding")]
        void SetProtocolVersion(string p0);

        [global::Android.Runtime.Register("setSerialNumber", "(Ljava/lang/String;)V", "GetSetSerialNumber_Ljava_lang_String_Handler:UK.CO.Calbevo.Thermalib.ISimulatedDeviceInvoker, FieldForce.Droid.ThermaLibBinding")]
        void SetSerialNumber(string p0);

        [global::Android.Runtime.Register("setSoftwareRevision", "(Ljava/lang/String;)V", "GetSetSoftwareRevision_Ljava_lang_String_Handler:UK.CO.Calbevo.Thermalib.ISimulatedDeviceInvoker, FieldForce.Droid.ThermaLibBinding")]
        void SetSoftwareRevision(string p0);
    }
}
