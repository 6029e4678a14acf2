/*
 * Declares the C# view of a Java settings object: read-only properties, plus getters that each
 * take one int. A Register attribute ties every member to a Java method name, its JNI signature
 * and a handler on IRemoteSettingsInvoker in the FieldForce.Droid.ThermaLibBinding assembly. A
 * caller reads the properties like ordinary C# members, and each read goes to the matching Java
 * method. The interface holds no state of its own.
 */
using System;
using Android.Runtime;

namespace UK.CO.Calbevo.Thermalib
{
    /// <summary>
    /// Binds the Java interface uk/co/calbevo/thermalib/RemoteSettings; calls from C# go through
    /// IRemoteSettingsInvoker, which is found by the name in the third argument, so renaming that
    /// type breaks the binding at run time.
    /// </summary>
    [global::Android.Runtime.RegisterAttribute("uk/co/calbevo/thermalib/RemoteSettings", "", "UK.CO.Calbevo.Thermalib.IRemoteSettingsInvoker")]
    public interface IRemoteSettings : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
    {

        bool IsAuditEnabled {
            // The Java name isAuditEnabled and the signature ()Z (no arguments, Java boolean
            // result) must match the Java class exactly. The handler name must also match a method
            // on the invoker, or the lookup fails when the property is first used.
            [global::Android.Runtime.Register ("isAuditEnabled", "()Z", "GetIsAuditEnabledHandler:UK.CO.Calbevo.Thermalib.IRemoteSettingsInvoker, FieldForce.Droid.ThermaLibBinding")]
            get;
        }

        int MaxSensorCount {
            [global::Android.Runtime.Register ("getMaxSensorCount", "()I", "GetGetMaxSensorCountHandler:UK.CO.Calbevo.Thermalib.IRemoteSettingsInvoker, FieldForce.Droid.ThermaLibBinding")]
            get;
        }

        int MeasurementInterval {
            [global::Android.Runtime.Register ("getMeasurementInterval", "()I", "GetGetMeasurementIntervalHandler:UK.CO.Calbevo.Thermalib.IRemoteSettingsInvoker, FieldForce.Droid.ThermaLibBinding")]
            get;
        }

        long SampleCount {
            [global::Android.Runtime.Register ("getSampleCount", "()J", "GetGetSampleCountHandler:UK.CO.Calbevo.Thermalib.IRemoteSettingsInvoker, FieldForce.Droid.ThermaLibBinding")]
            get;
        }

        int SignalStrength {
            [global::Android.Runtime.Register ("getSignalStrength", "()I", "GetGetSignalStrengthHandler:UK.CO.Calbevo.Thermalib.IRemoteSettingsInvoker, FieldForce.Droid.ThermaLibBinding")]
            get;
        }

        global::Java.Util.Date StartDate {
            // Returns a Java.Util.Date wrapper rather than a System.DateTime, so callers convert
            // it themselves. The L...; form in the signature marks a Java object reference rather
            // than a primitive.
            [global::Android.Runtime.Register ("getStartDate", "()Ljava/util/Date;", "GetGetStartDateHandler:UK.CO.Calbevo.Thermalib.IRemoteSettingsInvoker, FieldForce.Droid.ThermaLibBinding")]
            get;
        }

        global::UK.CO.Calbevo.Thermalib.DeviceUnit TemperatureDisplayUnit {
            // Device$Unit is the Java class Unit nested inside Device, surfaced in C# as
            // DeviceUnit. ISensor uses the same type for its display and reading units.
            [global::Android.Runtime.Register ("getTemperatureDisplayUnit", "()Luk/co/calbevo/thermalib/Device$Unit;", "GetGetTemperatureDisplayUnitHandler:UK.CO.Calbevo.Thermalib.IRemoteSettingsInvoker, FieldForce.Droid.ThermaLibBinding")]
            get;
        }

        int TransmissionInterval {
            [global::Android.Runtime.Register ("getTransmissionInterval", "()I", "GetGetTransmissionIntervalHandler:UK.CO.Calbevo.Thermalib.IRemoteSettingsInvoker, FieldForce.Droid.ThermaLibBinding")]
            get;
        }

        /// <summary>
        /// Each per-item method from here down takes one int, shown by the (I) in its signature,
        /// and passes it unchanged as the Java argument. The letter after the parentheses fixes the
        /// C# return type: J gives long, F gives float, Z gives bool, and an L...; type gives a
        /// string or Date wrapper.
        /// </summary>
        [global::Android.Runtime.Register ("getSensorAlarmDelay", "(I)J", "GetGetSensorAlarmDelay_IHandler:UK.CO.Calbevo.Thermalib.IRemoteSettingsInvoker, FieldForce.Droid.ThermaLibBinding")]
        long GetSensorAlarmDelay (int p0);

        [global::Android.Runtime.Register ("getSensorHighLimit", "(I)F", "GetGetSensorHighLimit_IHandler:UK.CO.Calbevo.Thermalib.IRemoteSettingsInvoker, FieldForce.Droid.ThermaLibBinding")]
        float GetSensorHighLimit (int p0);

        [global::Android.Runtime.Register ("getSensorLowLimit", "(I)F", "GetGetSensorLowLimit_IHandler:UK.CO.Calbevo.Thermalib.IRemoteSettingsInvoker, FieldForce.Droid.ThermaLibBinding")]
        float GetSensorLowLimit (int p0);

        [global::Android.Runtime.Register ("getSensorName", "(I)Ljava/lang/String;", "GetGetSensorName_IHandler:UK.CO.Calbevo.Thermalib.IRemoteSettingsInvoker, FieldForce.Droid.ThermaLibBinding")]
        string GetSensorName (int p0);

        [global::Android.Runtime.Register ("getSensorTrimDate", "(I)Ljava/util/Date;", "GetGetSensorTrimDate_IHandler:UK.CO.Calbevo.Thermalib.IRemoteSettingsInvoker, FieldForce.Droid.ThermaLibBinding")]
        global::Java.Util.Date GetSensorTrimDate (int p0);

        [global::Android.Runtime.Register ("getSensorTrimValue", "(I)F", "GetGetSensorTrimValue_IHandler:UK.CO.Calbevo.Thermalib.IRemoteSettingsInvoker, FieldForce.Droid.ThermaLibBinding")]
        float GetSensorTrimValue (int p0);

        [global::Android.Runtime.Register ("isSensorEnabled", "(I)Z", "GetIsSensorEnabled_IHandler:UK.CO.Calbevo.Thermalib.IRemoteSettingsInvoker, FieldForce.Droid.ThermaLibBinding")]
        bool IsSensorEnabled (int p0);

        [global::Android.Runtime.Register ("isSensorHighAlarmEnabled", "(I)Z", "GetIsSensorHighAlarmEnabled_IHandler:UK.CO.Calbevo.Thermalib.IRemoteSettingsInvoker, FieldForce.Droid.ThermaLibBinding")]
        bool IsSensorHighAlarmEnabled (int p0);

        [global::Android.Runtime.Register ("isSensorLowAlarmEnabled", "(I)Z", "GetIsSensorLowAlarmEnabled_IHandler:UK.CO.Calbevo.Thermalib.IRemoteSettingsInvoker, FieldForce.Droid.ThermaLibBinding")]
        bool IsSensorLowAlarmEnabled (int p0);
    }
}
