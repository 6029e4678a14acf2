/*
 * Lets C# code read a Java object's settings through JNI, where that object implements
 * uk.co.calbevo.thermalib.RemoteSettings, and lets Java call back into a managed IRemoteSettings.
 * The constructor checks that the handle is an instance of that Java type. It then keeps a global
 * reference to the object's own runtime class in class_ref. Each public accessor looks up its JNI
 * method ID against class_ref on first use, caches it in its id_ field, and invokes the Java
 * method on the wrapped handle. The static n_ methods, each reached through a Get...Handler
 * delegate factory, work the other way: they resolve the managed peer from a raw JNI pointer and
 * forward to the matching member. Dispose releases the class reference before base disposal.
 */
using Android.Runtime;
using Android.Views;
using System;

namespace UK.CO.Calbevo.Thermalib
{
    [Register("uk/co/calbevo/thermalib/RemoteSettings", DoNotGenerateAcw = true)]
    internal class IRemoteSettingsInvoker : Java.Lang.Object, IRemoteSettings, Android.Runtime.IJavaObject, System.IDisposable, Java.Interop.IJavaPeerable
    {
        /// <summary>
        /// Global JNI reference to the concrete Java class of the wrapped object, set once in the
        /// constructor. Every GetMethodID lookup in this class and ThresholdClass use it. It is
        /// reset to zero in Dispose, so a second Dispose skips DeleteGlobalRef instead of freeing
        /// the same reference twice.
        /// </summary>
        private nint class_ref;

        /// <summary>
        /// Handle of the RemoteSettings type itself as resolved through _members, not of the
        /// object's concrete class; only Validate uses it, for the instance-of check.
        /// </summary>
        private static nint java_class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public override Java.Interop.JniPeerMembers JniPeerMembers
        {
            get
            {
                return _members;
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override nint ThresholdClass
        {
            get
            {
                return this.class_ref;
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override global::System.Type ThresholdType
        {
            get
            {
                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        /// Returns the managed peer for a raw handle; transfer tells the runtime whether it now
        /// owns the reference or must leave it to the caller.
        /// </summary>
        public static UK.CO.Calbevo.Thermalib.IRemoteSettings GetObject(System.IntPtr handle, Android.Runtime.JniHandleOwnership transfer)
        {
            return Java.Lang.Object.GetObject<UK.CO.Calbevo.Thermalib.IRemoteSettings>(handle, transfer);
        }

        /// <summary>
        /// Runs inside the constructor's base-call argument, so a handle of the wrong Java type
        /// throws InvalidCastException before any peer is built. The message names the handle's
        /// actual Java class next to the expected one.
        /// </summary>
        static IntPtr Validate(IntPtr handle)
        {
            if (!Android.Runtime.JNIEnv.IsInstanceOf(handle, java_class_ref))
                throw new InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.",
                        Android.Runtime.JNIEnv.GetClassNameFromInstance(handle), "uk.co.calbevo.thermalib.RemoteSettings"));
            return handle;
        }

        /// <summary>
        /// Deletes the class global reference taken in the constructor, then lets the base class
        /// release the object handle itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (this.class_ref != IntPtr.Zero)
                Android.Runtime.JNIEnv.DeleteGlobalRef(this.class_ref);
            this.class_ref = IntPtr.Zero;
            base.Dispose(disposing);
        }

        /// <summary>
        /// GetObjectClass yields a local reference valid only in the current JNI frame, so it is
        /// promoted to a global one for later calls. The local one is deleted straight away so it
        /// does not occupy a slot in the local reference table. Handle is already set here because
        /// the base constructor ran first.
        /// </summary>
        public IRemoteSettingsInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer)
        {
            IntPtr local_ref = Android.Runtime.JNIEnv.GetObjectClass(((global::Java.Lang.Object)this).Handle);
            this.class_ref = Android.Runtime.JNIEnv.NewGlobalRef(local_ref);
            Android.Runtime.JNIEnv.DeleteLocalRef(local_ref);
        }

        /// <summary>
        /// Each Java method has a pair of fields. The static cb_ delegate is shared by all
        /// instances and built on first request by its handler factory. The instance id_ method ID
        /// stays zero until the matching accessor first runs, and it is resolved against this
        /// instance's class_ref.
        /// </summary>
        static Delegate cb_isAuditEnabled;
        IntPtr id_isAuditEnabled;
        static Delegate cb_getMaxSensorCount;
        IntPtr id_getMaxSensorCount;
        static Delegate cb_getMeasurementInterval;
        IntPtr id_getMeasurementInterval;
        static Delegate cb_getSampleCount;
        IntPtr id_getSampleCount;
        static Delegate cb_getSignalStrength;
        IntPtr id_getSignalStrength;
        static Delegate cb_getStartDate;
        IntPtr id_getStartDate;
        static Delegate cb_getTemperatureDisplayUnit;
        IntPtr id_getTemperatureDisplayUnit;
        static Delegate cb_getTransmissionInterval;
        IntPtr id_getTransmissionInterval;
        static Delegate cb_getSensorAlarmDelay_I;
        IntPtr id_getSensorAlarmDelay_I;
        static Delegate cb_getSensorHighLimit_I;
        IntPtr id_getSensorHighLimit_I;
        static Delegate cb_getSensorLowLimit_I;
        IntPtr id_getSensorLowLimit_I;
        static Delegate cb_getSensorName_I;
        IntPtr id_getSensorName_I;
        static Delegate cb_getSensorTrimDate_I;
        IntPtr id_getSensorTrimDate_I;
        static Delegate cb_getSensorTrimValue_I;
        IntPtr id_getSensorTrimValue_I;
        static Delegate cb_isSensorEnabled_I;
        IntPtr id_isSensorEnabled_I;
        static Delegate cb_isSensorHighAlarmEnabled_I;
        IntPtr id_isSensorHighAlarmEnabled_I;
        static Delegate cb_isSensorLowAlarmEnabled_I;
        IntPtr id_isSensorLowAlarmEnabled_I;
        /// <summary>
        /// Builds the native-callable delegate once and returns the cached one afterwards; the cast
        /// picks the marshalling shape, here no arguments and a boolean result.
        /// </summary>
        static Delegate GetIsAuditEnabledHandler()
        {
            if (cb_isAuditEnabled == null)
                cb_isAuditEnabled = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_Z)n_IsAuditEnabled);
            return cb_isAuditEnabled;
        }

        /// <summary>
        /// Entry point for calls coming from Java. native__this belongs to the caller, hence
        /// DoNotTransfer, and the call is forwarded to the managed object's IsAuditEnabled.
        /// </summary>
        static bool n_IsAuditEnabled(IntPtr jnienv, IntPtr native__this)
        {
            UK.CO.Calbevo.Thermalib.IRemoteSettings __this = global::Java.Lang.Object.GetObject<UK.CO.Calbevo.Thermalib.IRemoteSettings>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsAuditEnabled;
        }

        /// <summary>
        /// Signature "()Z" selects the no-argument Java method returning boolean. If the ID is
        /// still zero it is looked up here, so the first read costs one extra JNI lookup and later
        /// reads reuse it.
        /// </summary>
        public bool IsAuditEnabled
        {
            get
            {
                if (id_isAuditEnabled == IntPtr.Zero)
                    id_isAuditEnabled = Android.Runtime.JNIEnv.GetMethodID(class_ref, "isAuditEnabled", "()Z");
                return Android.Runtime.JNIEnv.CallBooleanMethod(((global::Java.Lang.Object)this).Handle, id_isAuditEnabled);
            }
        }

        static Delegate GetGetMaxSensorCountHandler()
        {
            if (cb_getMaxSensorCount == null)
                cb_getMaxSensorCount = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_I)n_GetMaxSensorCount);
            return cb_getMaxSensorCount;
        }

        static int n_GetMaxSensorCount(IntPtr jnienv, IntPtr native__this)
        {
            UK.CO.Calbevo.Thermalib.IRemoteSettings __this = global::Java.Lang.Object.GetObject<UK.CO.Calbevo.Thermalib.IRemoteSettings>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.MaxSensorCount;
        }

        /// <summary>
        /// "()I" means a Java int result, read with CallIntMethod into a C# int.
        /// </summary>
        public int MaxSensorCount
        {
            get
            {
                if (id_getMaxSensorCount == IntPtr.Zero)
                    id_getMaxSensorCount = Android.Runtime.JNIEnv.GetMethodID(class_ref, "getMaxSensorCount", "()I");
                return Android.Runtime.JNIEnv.CallIntMethod(((global::Java.Lang.Object)this).Handle, id_getMaxSensorCount);
            }
        }

        static Delegate GetGetMeasurementIntervalHandler()
        {
            if (cb_getMeasurementInterval == null)
                cb_getMeasurementInterval = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_I)n_GetMeasurementInterval);
            return cb_getMeasurementInterval;
        }

        static int n_GetMeasurementInterval(IntPtr jnienv, IntPtr native__this)
        {
            UK.CO.Calbevo.Thermalib.IRemoteSettings __this = global::Java.Lang.Object.GetObject<UK.CO.Calbevo.Thermalib.IRemoteSettings>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.MeasurementInterval;
        }

        /// <summary>
        /// Same lazy lookup pattern as MaxSensorCount, for the int-returning
        /// getMeasurementInterval.
        /// </summary>
        public int MeasurementInterval
        {
            get
            {
                if (id_getMeasurementInterval == IntPtr.Zero)
                    id_getMeasurementInterval = Android.Runtime.JNIEnv.GetMethodID(class_ref, "getMeasurementInterval", "()I");
                return Android.Runtime.JNIEnv.CallIntMethod(((global::Java.Lang.Object)this).Handle, id_getMeasurementInterval);
            }
        }

        static Delegate GetGetSampleCountHandler()
        {
            if (cb_getSampleCount == null)
                cb_getSampleCount = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_J)n_GetSampleCount);
            return cb_getSampleCount;
        }

        static long n_GetSampleCount(IntPtr jnienv, IntPtr native__this)
        {
            UK.CO.Calbevo.Thermalib.IRemoteSettings __this = global::Java.Lang.Object.GetObject<UK.CO.Calbevo.Thermalib.IRemoteSettings>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.SampleCount;
        }

        /// <summary>
        /// "()J" denotes a Java long, so CallLongMethod is used and the result is a 64-bit C# long
        /// rather than an int.
        /// </summary>
        public long SampleCount
        {
            get
            {
                if (id_getSampleCount == IntPtr.Zero)
                    id_getSampleCount = Android.Runtime.JNIEnv.GetMethodID(class_ref, "getSampleCount", "()J");
                return Android.Runtime.JNIEnv.CallLongMethod(((global::Java.Lang.Object)this).Handle, id_getSampleCount);
            }
        }

        static Delegate GetGetSignalStrengthHandler()
        {
            if (cb_getSignalStrength == null)
                cb_getSignalStrength = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_I)n_GetSignalStrength);
            return cb_getSignalStrength;
        }

        static int n_GetSignalStrength(IntPtr jnienv, IntPtr native__this)
        {
            UK.CO.Calbevo.Thermalib.IRemoteSettings __this = global::Java.Lang.Object.GetObject<UK.CO.Calbevo.Thermalib.IRemoteSettings>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.SignalStrength;
        }

        /// <summary>
        /// Int getter following the same cached-ID pattern; the value is passed through unchanged.
        /// </summary>
        public int SignalStrength
        {
            get
            {
                if (id_getSignalStrength == IntPtr.Zero)
                    id_getSignalStrength = Android.Runtime.JNIEnv.GetMethodID(class_ref, "getSignalStrength", "()I");
                return Android.Runtime.JNIEnv.CallIntMethod(((global::Java.Lang.Object)this).Handle, id_getSignalStrength);
            }
        }

        static Delegate GetGetStartDateHandler()
        {
            if (cb_getStartDate == null)
                cb_getStartDate = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetStartDate);
            return cb_getStartDate;
        }

        /// <summary>
        /// Turns the managed Date returned by the peer into a fresh local JNI handle, which is what
        /// the Java caller receives as its return value.
        /// </summary>
        static IntPtr n_GetStartDate(IntPtr jnienv, IntPtr native__this)
        {
            UK.CO.Calbevo.Thermalib.IRemoteSettings __this = global::Java.Lang.Object.GetObject<UK.CO.Calbevo.Thermalib.IRemoteSettings>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return global::Android.Runtime.JNIEnv.ToLocalJniHandle(__this.StartDate);
        }

        /// <summary>
        /// CallObjectMethod returns a local reference; TransferLocalRef gives it to the Date
        /// wrapper, which then owns its release, so no explicit DeleteLocalRef is needed here.
        /// </summary>
        public global::Java.Util.Date StartDate
        {
            get
            {
                if (id_getStartDate == IntPtr.Zero)
                    id_getStartDate = Android.Runtime.JNIEnv.GetMethodID(class_ref, "getStartDate", "()Ljava/util/Date;");
                return global::Java.Lang.Object.GetObject<Java.Util.Date>(Android.Runtime.JNIEnv.CallObjectMethod(((global::Java.Lang.Object)this).Handle, id_getStartDate), JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate GetGetTemperatureDisplayUnitHandler()
        {
            if (cb_getTemperatureDisplayUnit == null)
                cb_getTemperatureDisplayUnit = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetTemperatureDisplayUnit);
            return cb_getTemperatureDisplayUnit;
        }

        static IntPtr n_GetTemperatureDisplayUnit(IntPtr jnienv, IntPtr native__this)
        {
            UK.CO.Calbevo.Thermalib.IRemoteSettings __this = global::Java.Lang.Object.GetObject<UK.CO.Calbevo.Thermalib.IRemoteSettings>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return global::Android.Runtime.JNIEnv.ToLocalJniHandle(__this.TemperatureDisplayUnit);
        }

        /// <summary>
        /// The descriptor names the nested Java type Device$Unit, which surfaces in C# as
        /// DeviceUnit; the local reference is handed over to that wrapper just as in StartDate.
        /// </summary>
        public DeviceUnit TemperatureDisplayUnit
        {
            get
            {
                if (id_getTemperatureDisplayUnit == IntPtr.Zero)
                    id_getTemperatureDisplayUnit = Android.Runtime.JNIEnv.GetMethodID(class_ref, "getTemperatureDisplayUnit", "()Luk/co/calbevo/thermalib/Device$Unit;");
                return global::Java.Lang.Object.GetObject<UK.CO.Calbevo.Thermalib.DeviceUnit>(Android.Runtime.JNIEnv.CallObjectMethod(((global::Java.Lang.Object)this).Handle, id_getTemperatureDisplayUnit), JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate GetGetTransmissionIntervalHandler()
        {
            if (cb_getTransmissionInterval == null)
                cb_getTransmissionInterval = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_I)n_GetTransmissionInterval);
            return cb_getTransmissionInterval;
        }

        static int n_GetTransmissionInterval(IntPtr jnienv, IntPtr native__this)
        {
            UK.CO.Calbevo.Thermalib.IRemoteSettings __this = global::Java.Lang.Object.GetObject<UK.CO.Calbevo.Thermalib.IRemoteSettings>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.TransmissionInterval;
        }

        /// <summary>
        /// Int getter with the same cached-ID pattern as the other interval properties.
        /// </summary>
        public int TransmissionInterval
        {
            get
            {
                if (id_getTransmissionInterval == IntPtr.Zero)
                    id_getTransmissionInterval = Android.Runtime.JNIEnv.GetMethodID(class_ref, "getTransmissionInterval", "()I");
                return Android.Runtime.JNIEnv.CallIntMethod(((global::Java.Lang.Object)this).Handle, id_getTransmissionInterval);
            }
        }

        /// <summary>
        /// Cast to the one-int-argument, long-result delegate shape, matching the "(I)J" signature
        /// used by GetSensorAlarmDelay.
        /// </summary>
        static Delegate GetGetSensorAlarmDelay_IHandler()
        {
            if (cb_getSensorAlarmDelay_I == null)
                cb_getSensorAlarmDelay_I = JNINativeWrapper.CreateDelegate((_JniMarshal_PPI_J)n_GetSensorAlarmDelay_I);
            return cb_getSensorAlarmDelay_I;
        }

        /// <summary>
        /// Receives the int argument from Java as p0 and hands it straight to the managed
        /// implementation.
        /// </summary>
        static long n_GetSensorAlarmDelay_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            UK.CO.Calbevo.Thermalib.IRemoteSettings __this = global::Java.Lang.Object.GetObject<UK.CO.Calbevo.Thermalib.IRemoteSettings>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.GetSensorAlarmDelay(p0);
        }

        /// <summary>
        /// The single int argument is packed into a one-element JValue array on the stack, the
        /// argument form the JNI call takes; stackalloc is why the method is unsafe. For example,
        /// GetSensorAlarmDelay(2) sends 2 to getSensorAlarmDelay(int) and returns its Java long.
        /// </summary>
        public unsafe long GetSensorAlarmDelay(int p0)
        {
            if (id_getSensorAlarmDelay_I == IntPtr.Zero)
                id_getSensorAlarmDelay_I = Android.Runtime.JNIEnv.GetMethodID(class_ref, "getSensorAlarmDelay", "(I)J");
            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(p0);
            return Android.Runtime.JNIEnv.CallLongMethod(((global::Java.Lang.Object)this).Handle, id_getSensorAlarmDelay_I, __args);
        }

        static Delegate GetGetSensorHighLimit_IHandler()
        {
            if (cb_getSensorHighLimit_I == null)
                cb_getSensorHighLimit_I = JNINativeWrapper.CreateDelegate((_JniMarshal_PPI_F)n_GetSensorHighLimit_I);
            return cb_getSensorHighLimit_I;
        }

        static float n_GetSensorHighLimit_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            UK.CO.Calbevo.Thermalib.IRemoteSettings __this = global::Java.Lang.Object.GetObject<UK.CO.Calbevo.Thermalib.IRemoteSettings>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.GetSensorHighLimit(p0);
        }

        /// <summary>
        /// "(I)F" selects the int-argument, float-returning Java method, read through
        /// CallFloatMethod.
        /// </summary>
        public unsafe float GetSensorHighLimit(int p0)
        {
            if (id_getSensorHighLimit_I == IntPtr.Zero)
                id_getSensorHighLimit_I = Android.Runtime.JNIEnv.GetMethodID(class_ref, "getSensorHighLimit", "(I)F");
            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(p0);
            return Android.Runtime.JNIEnv.CallFloatMethod(((global::Java.Lang.Object)this).Handle, id_getSensorHighLimit_I, __args);
        }

        static Delegate GetGetSensorLowLimit_IHandler()
        {
            if (cb_getSensorLowLimit_I == null)
                cb_getSensorLowLimit_I = JNINativeWrapper.CreateDelegate((_JniMarshal_PPI_F)n_GetSensorLowLimit_I);
            return cb_getSensorLowLimit_I;
        }

        static float n_GetSensorLowLimit_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            UK.CO.Calbevo.Thermalib.IRemoteSettings __this = global::Java.Lang.Object.GetObject<UK.CO.Calbevo.Thermalib.IRemoteSettings>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.GetSensorLowLimit(p0);
        }

        /// <summary>
        /// Same shape as GetSensorHighLimit, bound to getSensorLowLimit.
        /// </summary>
        public unsafe float GetSensorLowLimit(int p0)
        {
            if (id_getSensorLowLimit_I == IntPtr.Zero)
                id_getSensorLowLimit_I = Android.Runtime.JNIEnv.GetMethodID(class_ref, "getSensorLowLimit", "(I)F");
            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(p0);
            return Android.Runtime.JNIEnv.CallFloatMethod(((global::Java.Lang.Object)this).Handle, id_getSensorLowLimit_I, __args);
        }

        static Delegate GetGetSensorName_IHandler()
        {
            if (cb_getSensorName_I == null)
                cb_getSensorName_I = JNINativeWrapper.CreateDelegate((_JniMarshal_PPI_L)n_GetSensorName_I);
            return cb_getSensorName_I;
        }

        /// <summary>
        /// NewString creates a Java string from the managed result, and its handle is what Java
        /// receives back.
        /// </summary>
        static IntPtr n_GetSensorName_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            UK.CO.Calbevo.Thermalib.IRemoteSettings __this = global::Java.Lang.Object.GetObject<UK.CO.Calbevo.Thermalib.IRemoteSettings>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return Android.Runtime.JNIEnv.NewString(__this.GetSensorName(p0));
        }

        /// <summary>
        /// GetString converts the returned Java String to a managed string; with TransferLocalRef
        /// it also takes over and releases the local reference.
        /// </summary>
        public unsafe string GetSensorName(int p0)
        {
            if (id_getSensorName_I == IntPtr.Zero)
                id_getSensorName_I = Android.Runtime.JNIEnv.GetMethodID(class_ref, "getSensorName", "(I)Ljava/lang/String;");
            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(p0);
            return Android.Runtime.JNIEnv.GetString(Android.Runtime.JNIEnv.CallObjectMethod(((global::Java.Lang.Object)this).Handle, id_getSensorName_I, __args), JniHandleOwnership.TransferLocalRef);
        }

        static Delegate GetGetSensorTrimDate_IHandler()
        {
            if (cb_getSensorTrimDate_I == null)
                cb_getSensorTrimDate_I = JNINativeWrapper.CreateDelegate((_JniMarshal_PPI_L)n_GetSensorTrimDate_I);
            return cb_getSensorTrimDate_I;
        }

        /// <summary>
        /// Converts the managed Date into a new local handle for the Java caller, as n_GetStartDate
        /// does.
        /// </summary>
        static IntPtr n_GetSensorTrimDate_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            UK.CO.Calbevo.Thermalib.IRemoteSettings __this = global::Java.Lang.Object.GetObject<UK.CO.Calbevo.Thermalib.IRemoteSettings>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return global::Android.Runtime.JNIEnv.ToLocalJniHandle(__this.GetSensorTrimDate(p0));
        }

        /// <summary>
        /// Indexed variant of StartDate: the int is sent as the only argument, and the returned
        /// local reference is owned by the Date wrapper.
        /// </summary>
        public unsafe global::Java.Util.Date GetSensorTrimDate(int p0)
        {
            if (id_getSensorTrimDate_I == IntPtr.Zero)
                id_getSensorTrimDate_I = Android.Runtime.JNIEnv.GetMethodID(class_ref, "getSensorTrimDate", "(I)Ljava/util/Date;");
            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(p0);
            return global::Java.Lang.Object.GetObject<Java.Util.Date>(Android.Runtime.JNIEnv.CallObjectMethod(((global::Java.Lang.Object)this).Handle, id_getSensorTrimDate_I, __args), JniHandleOwnership.TransferLocalRef);
        }

        static Delegate GetGetSensorTrimValue_IHandler()
        {
            if (cb_getSensorTrimValue_I == null)
                cb_getSensorTrimValue_I = JNINativeWrapper.CreateDelegate((_JniMarshal_PPI_F)n_GetSensorTrimValue_I);
            return cb_getSensorTrimValue_I;
        }

        static float n_GetSensorTrimValue_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            UK.CO.Calbevo.Thermalib.IRemoteSettings __this = global::Java.Lang.Object.GetObject<UK.CO.Calbevo.Thermalib.IRemoteSettings>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.GetSensorTrimValue(p0);
        }

        /// <summary>
        /// Float-returning indexed getter, read with CallFloatMethod like the limit methods.
        /// </summary>
        public unsafe float GetSensorTrimValue(int p0)
        {
            if (id_getSensorTrimValue_I == IntPtr.Zero)
                id_getSensorTrimValue_I = Android.Runtime.JNIEnv.GetMethodID(class_ref, "getSensorTrimValue", "(I)F");
            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(p0);
            return Android.Runtime.JNIEnv.CallFloatMethod(((global::Java.Lang.Object)this).Handle, id_getSensorTrimValue_I, __args);
        }

        static Delegate GetIsSensorEnabled_IHandler()
        {
            if (cb_isSensorEnabled_I == null)
                cb_isSensorEnabled_I = JNINativeWrapper.CreateDelegate((_JniMarshal_PPI_Z)n_IsSensorEnabled_I);
            return cb_isSensorEnabled_I;
        }

        static bool n_IsSensorEnabled_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            UK.CO.Calbevo.Thermalib.IRemoteSettings __this = global::Java.Lang.Object.GetObject<UK.CO.Calbevo.Thermalib.IRemoteSettings>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsSensorEnabled(p0);
        }

        /// <summary>
        /// "(I)Z": one int argument and a boolean result, read with CallBooleanMethod.
        /// </summary>
        public unsafe bool IsSensorEnabled(int p0)
        {
            if (id_isSensorEnabled_I == IntPtr.Zero)
                id_isSensorEnabled_I = Android.Runtime.JNIEnv.GetMethodID(class_ref, "isSensorEnabled", "(I)Z");
            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(p0);
            return Android.Runtime.JNIEnv.CallBooleanMethod(((global::Java.Lang.Object)this).Handle, id_isSensorEnabled_I, __args);
        }

        static Delegate GetIsSensorHighAlarmEnabled_IHandler()
        {
            if (cb_isSensorHighAlarmEnabled_I == null)
                cb_isSensorHighAlarmEnabled_I = JNINativeWrapper.CreateDelegate((_JniMarshal_PPI_Z)n_IsSensorHighAlarmEnabled_I);
            return cb_isSensorHighAlarmEnabled_I;
        }

        static bool n_IsSensorHighAlarmEnabled_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            UK.CO.Calbevo.Thermalib.IRemoteSettings __this = global::Java.Lang.Object.GetObject<UK.CO.Calbevo.Thermalib.IRemoteSettings>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsSensorHighAlarmEnabled(p0);
        }

        /// <summary>
        /// Same boolean pattern as IsSensorEnabled, bound to isSensorHighAlarmEnabled.
        /// </summary>
        public unsafe bool IsSensorHighAlarmEnabled(int p0)
        {
            if (id_isSensorHighAlarmEnabled_I == IntPtr.Zero)
                id_isSensorHighAlarmEnabled_I = Android.Runtime.JNIEnv.GetMethodID(class_ref, "isSensorHighAlarmEnabled", "(I)Z");
            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(p0);
            return Android.Runtime.JNIEnv.CallBooleanMethod(((global::Java.Lang.Object)this).Handle, id_isSensorHighAlarmEnabled_I, __args);
        }

        static Delegate GetIsSensorLowAlarmEnabled_IHandler()
        {
            if (cb_isSensorLowAlarmEnabled_I == null)
                cb_isSensorLowAlarmEnabled_I = JNINativeWrapper.CreateDelegate((_JniMarshal_PPI_Z)n_IsSensorLowAlarmEnabled_I);
            return cb_isSensorLowAlarmEnabled_I;
        }

        static bool n_IsSensorLowAlarmEnabled_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            UK.CO.Calbevo.Thermalib.IRemoteSettings __this = global::Java.Lang.Object.GetObject<UK.CO.Calbevo.Thermalib.IRemoteSettings>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsSensorLowAlarmEnabled(p0);
        }

        /// <summary>
        /// Same boolean pattern, bound to isSensorLowAlarmEnabled.
        /// </summary>
        public unsafe bool IsSensorLowAlarmEnabled(int p0)
        {
            if (id_isSensorLowAlarmEnabled_I == IntPtr.Zero)
                id_isSensorLowAlarmEnabled_I = Android.Runtime.JNIEnv.GetMethodID(class_ref, "isSensorLowAlarmEnabled", "(I)Z");
            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(p0);
            return Android.Runtime.JNIEnv.CallBooleanMethod(((global::Java.Lang.Object)this).Handle, id_isSensorLowAlarmEnabled_I, __args);
        }

        /// <summary>
        /// Links the Java type name to this managed type. It is created at type initialisation and
        /// read by JniPeerMembers, ThresholdType and java_class_ref.
        /// </summary>
        static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers("uk/co/calbevo/thermalib/RemoteSettings", typeof(IRemoteSettingsInvoker));
    }
}
