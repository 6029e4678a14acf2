/*
 * Declares the C# face of a Java sensor object: its reading and units, alarm limits and flags,
 * trim value, name and a link back to its device. Each accessor and method carries a Register
 * attribute giving the Java method name, its JNI signature and a handler on ISensorInvoker in the
 * FieldForce.Droid.ThermaLibBinding assembly. Properties that can be changed register their get
 * and set separately, so reads and writes reach different Java methods. The enumeration-like types
 * it returns (DeviceUnit, SensorGenericType, SensorRange, SensorState, SensorType,
 * SensorLimitTrimUnit) are bindings of Java classes nested in Device and Sensor.
 */
using System;
using Android.Runtime;

namespace UK.CO.Calbevo.Thermalib
{
    /// <summary>
    /// Binds the Java interface uk/co/calbevo/thermalib/Sensor; the invoker named in the third
    /// argument must exist for the runtime to wrap Java sensor objects.
    /// </summary>
    [global::Android.Runtime.RegisterAttribute("uk/co/calbevo/thermalib/Sensor", "", "UK.CO.Calbevo.Thermalib.ISensorInvoker")]
    public interface ISensor : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
    {

        global::UK.CO.Calbevo.Thermalib.IDevice Device {
            // Returns the device this sensor belongs to, typed as the IDevice binding interface. A
            // caller can therefore walk from a sensor back to its device.
            [global::Android.Runtime.Register ("getDevice", "()Luk/co/calbevo/thermalib/Device;", "GetGetDeviceHandler:UK.CO.Calbevo.Thermalib.ISensorInvoker, FieldForce.Droid.ThermaLibBinding")]
            get;
        }

        global::UK.CO.Calbevo.Thermalib.DeviceUnit DisplayUnit {
            [global::Android.Runtime.Register ("getDisplayUnit", "()Luk/co/calbevo/thermalib/Device$Unit;", "GetGetDisplayUnitHandler:UK.CO.Calbevo.Thermalib.ISensorInvoker, FieldForce.Droid.ThermaLibBinding")]
            get;
        }

        bool Enabled {
            [global::Android.Runtime.Register ("isEnabled", "()Z", "GetIsEnabledHandler:UK.CO.Calbevo.Thermalib.ISensorInvoker, FieldForce.Droid.ThermaLibBinding")]
            get;

            // The setter has its own Register entry: setEnabled with (Z)V, which takes a boolean
            // and returns nothing. Editing one accessor's attribute leaves the other accessor's
            // binding untouched.
            [global::Android.Runtime.Register ("setEnabled", "(Z)V", "GetSetEnabled_ZHandler:UK.CO.Calbevo.Thermalib.ISensorInvoker, FieldForce.Droid.ThermaLibBinding")]
            set;
        }

        global::UK.CO.Calbevo.Thermalib.SensorGenericType GenericType {
            [global::Android.Runtime.Register ("getGenericType", "()Luk/co/calbevo/thermalib/Sensor$GenericType;", "GetGetGenericTypeHandler:UK.CO.Calbevo.Thermalib.ISensorInvoker, FieldForce.Droid.ThermaLibBinding")]
            get;
        }

        float HighAlarm {
            [global::Android.Runtime.Register ("getHighAlarm", "()F", "GetGetHighAlarmHandler:UK.CO.Calbevo.Thermalib.ISensorInvoker, FieldForce.Droid.ThermaLibBinding")]
            get;

            // Setting HighAlarm calls setHighAlarm with a Java float. The interface has no enable
            // call; IsHighAlarmEnabled is read-only, and DisableHighAlarm is the shown way to
            // switch the alarm off.
            [global::Android.Runtime.Register ("setHighAlarm", "(F)V", "GetSetHighAlarm_FHandler:UK.CO.Calbevo.Thermalib.ISensorInvoker, FieldForce.Droid.ThermaLibBinding")]
            set;
        }

        int Index {
            [global::Android.Runtime.Register ("getIndex", "()I", "GetGetIndexHandler:UK.CO.Calbevo.Thermalib.ISensorInvoker, FieldForce.Droid.ThermaLibBinding")]
            get;
        }

        bool IsFault {
            [global::Android.Runtime.Register ("isFault", "()Z", "GetIsFaultHandler:UK.CO.Calbevo.Thermalib.ISensorInvoker, FieldForce.Droid.ThermaLibBinding")]
            get;
        }

        bool IsHighAlarmBreached {
            // Each alarm side has three separate boolean getters: breached, enabled and signalled.
            // Each flag is read through its own Java call rather than from one combined result.
            [global::Android.Runtime.Register ("isHighAlarmBreached", "()Z", "GetIsHighAlarmBreachedHandler:UK.CO.Calbevo.Thermalib.ISensorInvoker, FieldForce.Droid.ThermaLibBinding")]
            get;
        }

        bool IsHighAlarmEnabled {
            [global::Android.Runtime.Register ("isHighAlarmEnabled", "()Z", "GetIsHighAlarmEnabledHandler:UK.CO.Calbevo.Thermalib.ISensorInvoker, FieldForce.Droid.ThermaLibBinding")]
            get;
        }

        bool IsHighAlarmSignalled {
            [global::Android.Runtime.Register ("isHighAlarmSignalled", "()Z", "GetIsHighAlarmSignalledHandler:UK.CO.Calbevo.Thermalib.ISensorInvoker, FieldForce.Droid.ThermaLibBinding")]
            get;
        }

        bool IsLowAlarmBreached {
            [global::Android.Runtime.Register ("isLowAlarmBreached", "()Z", "GetIsLowAlarmBreachedHandler:UK.CO.Calbevo.Thermalib.ISensorInvoker, FieldForce.Droid.ThermaLibBinding")]
            get;
        }

        bool IsLowAlarmEnabled {
            [global::Android.Runtime.Register ("isLowAlarmEnabled", "()Z", "GetIsLowAlarmEnabledHandler:UK.CO.Calbevo.Thermalib.ISensorInvoker, FieldForce.Droid.ThermaLibBinding")]
            get;
        }

        bool IsLowAlarmSignalled {
            [global::Android.Runtime.Register ("isLowAlarmSignalled", "()Z", "GetIsLowAlarmSignalledHandler:UK.CO.Calbevo.Thermalib.ISensorInvoker, FieldForce.Droid.ThermaLibBinding")]
            get;
        }

        global::UK.CO.Calbevo.Thermalib.SensorLimitTrimUnit LimitTrimUnit {
            // The alarm limits and the trim value are plain floats with no unit attached.
            // LimitTrimUnit is a separate getter that returns the Sensor$LimitTrimUnit type.
            [global::Android.Runtime.Register ("getLimitTrimUnit", "()Luk/co/calbevo/thermalib/Sensor$LimitTrimUnit;", "GetGetLimitTrimUnitHandler:UK.CO.Calbevo.Thermalib.ISensorInvoker, FieldForce.Droid.ThermaLibBinding")]
            get;
        }

        float LowAlarm {
            [global::Android.Runtime.Register ("getLowAlarm", "()F", "GetGetLowAlarmHandler:UK.CO.Calbevo.Thermalib.ISensorInvoker, FieldForce.Droid.ThermaLibBinding")]
            get;

            [global::Android.Runtime.Register ("setLowAlarm", "(F)V", "GetSetLowAlarm_FHandler:UK.CO.Calbevo.Thermalib.ISensorInvoker, FieldForce.Droid.ThermaLibBinding")]
            set;
        }

        string Name {
            [global::Android.Runtime.Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler:UK.CO.Calbevo.Thermalib.ISensorInvoker, FieldForce.Droid.ThermaLibBinding")]
            get;
        }

        global::UK.CO.Calbevo.Thermalib.SensorRange Range {
            [global::Android.Runtime.Register ("getRange", "()Luk/co/calbevo/thermalib/Sensor$Range;", "GetGetRangeHandler:UK.CO.Calbevo.Thermalib.ISensorInvoker, FieldForce.Droid.ThermaLibBinding")]
            get;
        }

        float Reading {
            [global::Android.Runtime.Register ("getReading", "()F", "GetGetReadingHandler:UK.CO.Calbevo.Thermalib.ISensorInvoker, FieldForce.Droid.ThermaLibBinding")]
            get;
        }

        string ReadingAsDisplayed {
            // The text comes from its own Java getter returning java.lang.String. It is not built
            // in C# from the float Reading.
            [global::Android.Runtime.Register ("getReadingAsDisplayed", "()Ljava/lang/String;", "GetGetReadingAsDisplayedHandler:UK.CO.Calbevo.Thermalib.ISensorInvoker, FieldForce.Droid.ThermaLibBinding")]
            get;
        }

        long ReadingTimestamp {
            // J means a Java long. The value arrives as a raw long, with no conversion to a date
            // or DateTime in this interface.
            [global::Android.Runtime.Register ("getReadingTimestamp", "()J", "GetGetReadingTimestampHandler:UK.CO.Calbevo.Thermalib.ISensorInvoker, FieldForce.Droid.ThermaLibBinding")]
            get;
        }

        global::UK.CO.Calbevo.Thermalib.DeviceUnit ReadingUnit {
            // ReadingUnit and DisplayUnit are read through different Java getters, so code should
            // not infer one from the other. Both return the same DeviceUnit type.
            [global::Android.Runtime.Register ("getReadingUnit", "()Luk/co/calbevo/thermalib/Device$Unit;", "GetGetReadingUnitHandler:UK.CO.Calbevo.Thermalib.ISensorInvoker, FieldForce.Droid.ThermaLibBinding")]
            get;
        }

        global::UK.CO.Calbevo.Thermalib.SensorState State {
            [global::Android.Runtime.Register ("getState", "()Luk/co/calbevo/thermalib/Sensor$State;", "GetGetStateHandler:UK.CO.Calbevo.Thermalib.ISensorInvoker, FieldForce.Droid.ThermaLibBinding")]
            get;
        }

        float TrimValue {
            [global::Android.Runtime.Register ("getTrimValue", "()F", "GetGetTrimValueHandler:UK.CO.Calbevo.Thermalib.ISensorInvoker, FieldForce.Droid.ThermaLibBinding")]
            get;

            // Writes go through setTrimValue with (F)V, which takes one Java float and returns
            // nothing.
            [global::Android.Runtime.Register ("setTrimValue", "(F)V", "GetSetTrimValue_FHandler:UK.CO.Calbevo.Thermalib.ISensorInvoker, FieldForce.Droid.ThermaLibBinding")]
            set;
        }

        global::UK.CO.Calbevo.Thermalib.SensorType Type {
            [global::Android.Runtime.Register ("getType", "()Luk/co/calbevo/thermalib/Sensor$Type;", "GetGetTypeHandler:UK.CO.Calbevo.Thermalib.ISensorInvoker, FieldForce.Droid.ThermaLibBinding")]
            get;
        }

        [global::Android.Runtime.Register ("disableHighAlarm", "()V", "GetDisableHighAlarmHandler:UK.CO.Calbevo.Thermalib.ISensorInvoker, FieldForce.Droid.ThermaLibBinding")]
        void DisableHighAlarm ();

        [global::Android.Runtime.Register ("disableLowAlarm", "()V", "GetDisableLowAlarmHandler:UK.CO.Calbevo.Thermalib.ISensorInvoker, FieldForce.Droid.ThermaLibBinding")]
        void DisableLowAlarm ();

        /// <summary>
        /// Despite the Get prefix this returns void and takes a DateStamp argument, per the
        /// "(Luk/co/calbevo/thermalib/Device$DateStamp;)V" signature, so the result arrives through
        /// the object passed in.
        /// </summary>
        [global::Android.Runtime.Register ("getTrimSetDate", "(Luk/co/calbevo/thermalib/Device$DateStamp;)V", "GetGetTrimSetDate_Luk_co_calbevo_thermalib_Device_DateStamp_Handler:UK.CO.Calbevo.Thermalib.ISensorInvoker, FieldForce.Droid.ThermaLibBinding")]
        void GetTrimSetDate (global::UK.CO.Calbevo.Thermalib.DeviceDateStamp p0);

        /// <summary>
        /// The signature (F)F takes one float and returns one float. Both are primitives passed by
        /// value across the call.
        /// </summary>
        [global::Android.Runtime.Register ("inCurrentUnits", "(F)F", "GetInCurrentUnits_FHandler:UK.CO.Calbevo.Thermalib.ISensorInvoker, FieldForce.Droid.ThermaLibBinding")]
        float InCurrentUnits (float p0);

        /// <summary>
        /// Unlike the void setters here, setName ends in Z and returns a Java boolean, handed back
        /// as the C# bool result. That is why naming is a method rather than a setter on Name,
        /// which is read-only.
        /// </summary>
        [global::Android.Runtime.Register ("setName", "(Ljava/lang/String;)Z", "GetSetName_Ljava_lang_String_Handler:UK.CO.Calbevo.Thermalib.ISensorInvoker, FieldForce.Droid.ThermaLibBinding")]
        bool SetName (string p0);

        /// <summary>
        /// Obsolete makes the C# compiler warn at every call site. The Java method is still bound,
        /// taking a Device$DateStamp and returning nothing.
        /// </summary>
        [global::System.Obsolete ("deprecated")]
        [global::Android.Runtime.Register ("setTrimSetDate", "(Luk/co/calbevo/thermalib/Device$DateStamp;)V", "GetSetTrimSetDate_Luk_co_calbevo_thermalib_Device_DateStamp_Handler:UK.CO.Calbevo.Thermalib.ISensorInvoker, FieldForce.Droid.ThermaLibBinding")]
        void SetTrimSetDate (global::UK.CO.Calbevo.Thermalib.DeviceDateStamp p0);
    }
}
