/*
 * Exposes the Java enum Sensor$GenericType as a sealed Java.Lang.Enum subclass with one static
 * property per constant. Each constant property and both static methods go through _members,
 * naming the Java field or method by a name-plus-signature string. Every property access performs
 * a fresh JNI static field read and wraps the resulting reference.
 */
using Android.Runtime;
using Android.Views;
using Java.Interop;
using System;

namespace UK.CO.Calbevo.Thermalib
{
    [Register("uk/co/calbevo/thermalib/Sensor$GenericType", DoNotGenerateAcw = true)]
    public sealed class SensorGenericType : Java.Lang.Enum
    {
        /// <summary>
        /// The key has the form "NAME.descriptor". The static field's local reference is handed to
        /// the wrapper by TransferLocalRef, so the wrapper is responsible for releasing it.
        /// </summary>
        [Register("ACIDITY")]
        public static SensorGenericType Acidity
        {
            get
            {
                return global::Java.Lang.Object.GetObject<SensorGenericType>(_members.StaticFields.GetObjectValue("ACIDITY.Luk/co/calbevo/thermalib/Sensor$GenericType;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("HUMIDITY")]
        public static SensorGenericType Humidity
        {
            get
            {
                return global::Java.Lang.Object.GetObject<SensorGenericType>(_members.StaticFields.GetObjectValue("HUMIDITY.Luk/co/calbevo/thermalib/Sensor$GenericType;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("TEMPERATURE")]
        public static SensorGenericType Temperature
        {
            get
            {
                return global::Java.Lang.Object.GetObject<SensorGenericType>(_members.StaticFields.GetObjectValue("TEMPERATURE.Luk/co/calbevo/thermalib/Sensor$GenericType;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("UNKNOWN")]
        public static SensorGenericType Unknown
        {
            get
            {
                return global::Java.Lang.Object.GetObject<SensorGenericType>(_members.StaticFields.GetObjectValue("UNKNOWN.Luk/co/calbevo/thermalib/Sensor$GenericType;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Handle of the enum's Java class as resolved by _members, the same value ThresholdClass
        /// returns.
        /// </summary>
        internal static nint class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override Java.Interop.JniPeerMembers JniPeerMembers
        {
            get
            {
                return _members;
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override nint ThresholdClass
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType
        {
            get
            {
                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        /// Internal, so outside code can only obtain instances by wrapping references that already
        /// exist on the Java side.
        /// </summary>
        internal SensorGenericType(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// The name becomes a Java string local reference, which the finally block deletes whether
        /// the call returns or throws. A name that matches no constant makes Java's valueOf throw
        /// instead of returning a value.
        /// </summary>
        [Register("valueOf", "(Ljava/lang/String;)Luk/co/calbevo/thermalib/Sensor$GenericType;", "")]
        public static unsafe SensorGenericType ValueOf(string name)
        {
            IntPtr native_name = Android.Runtime.JNIEnv.NewString(name);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_name);
                JniObjectReference __rm = _members.StaticMethods.InvokeObjectMethod("valueOf.(Ljava/lang/String;)Luk/co/calbevo/thermalib/Sensor$GenericType;", __args);
                return global::Java.Lang.Object.GetObject<SensorGenericType>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                Android.Runtime.JNIEnv.DeleteLocalRef(native_name);
            }
        }

        /// <summary>
        /// Passes null because values() takes no arguments. GetArray turns the returned Java array
        /// into a managed SensorGenericType[] and takes over its local reference.
        /// </summary>
        [Register("values", "()[Luk/co/calbevo/thermalib/Sensor$GenericType;", "")]
        public static unsafe SensorGenericType[] Values()
        {
            JniObjectReference __rm = _members.StaticMethods.InvokeObjectMethod("values.()[Luk/co/calbevo/thermalib/Sensor$GenericType;", null);
            return (SensorGenericType[])Android.Runtime.JNIEnv.GetArray(__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof(SensorGenericType));
        }

        /// <summary>
        /// Ties the Java name Sensor$GenericType to this managed type for every field and method
        /// lookup above.
        /// </summary>
        static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers("uk/co/calbevo/thermalib/Sensor$GenericType", typeof(SensorGenericType));
    }
}
