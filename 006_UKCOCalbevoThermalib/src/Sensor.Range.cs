/*
 * Wraps the Java class Sensor$Range as a managed object, so C# code can read and write its low and
 * high float fields and call its rangeInUnits method over JNI. Every field and method lookup goes
 * through the shared _members table, using ids made of the Java name, a dot and the JNI signature.
 * Calls run both ways: RangeInUnits calls into Java, and the n_ callback lets Java reach a managed
 * override of RangeInUnits.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace UK.CO.Calbevo.Thermalib {

	[global::Android.Runtime.Register ("uk/co/calbevo/thermalib/Sensor$Range", DoNotGenerateAcw=true)]
	public class SensorRange : global::Java.Lang.Object {

		/// <summary>
		/// One table per type, bound to the Java class name; each accessor below looks up its Java
		/// field or method here by id.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("uk/co/calbevo/thermalib/Sensor$Range", typeof (SensorRange));

		[Register ("high")]
		public float High {
			get {
				// "F" is the JNI descriptor for float. Each get reads the live Java field, so no
				// copy is kept on the managed side.
				const string __id = "high.F";
				return _members.InstanceFields.GetSingleValue (__id, this);
			}
			set {
				const string __id = "high.F";
				// Writes the Java field directly; nothing here checks the value or its order
				// against Low.
				_members.InstanceFields.SetValue (__id, this, value);
			}
		}

		[Register ("low")]
		public float Low {
			get {
				const string __id = "low.F";
				return _members.InstanceFields.GetSingleValue (__id, this);
			}
			set {
				const string __id = "low.F";
				_members.InstanceFields.SetValue (__id, this, value);
			}
		}

		/// <summary>
		/// Raw handle of the Java class, taken from the same _members table.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java object; transfer says whether the wrapper
		/// takes over the given reference.
		/// </summary>
		protected SensorRange (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
		
		/// <summary>
		/// Caches the delegate so it is built only on the first request.
		/// </summary>
		static Delegate cb_rangeInUnits_Luk_co_calbevo_thermalib_Device_Unit_;
#pragma warning disable 0169, 0414
    /// <summary>
    /// Named as the third argument of the Register attribute on RangeInUnits, so the runtime calls
    /// it to get the delegate Java should invoke.
    /// </summary>
    static Delegate GetRangeInUnits_Luk_co_calbevo_thermalib_Device_Unit_Handler ()
    {
        if (cb_rangeInUnits_Luk_co_calbevo_thermalib_Device_Unit_ == null)
            cb_rangeInUnits_Luk_co_calbevo_thermalib_Device_Unit_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_RangeInUnits_Luk_co_calbevo_thermalib_Device_Unit_);
        return cb_rangeInUnits_Luk_co_calbevo_thermalib_Device_Unit_;
    }

    static IntPtr n_RangeInUnits_Luk_co_calbevo_thermalib_Device_Unit_ (IntPtr jnienv, IntPtr native__this, IntPtr native_unit)
    {
        // Java still owns both incoming references, so the wrappers must not take or release them
        // (DoNotTransfer).
        global::UK.CO.Calbevo.Thermalib.SensorRange __this = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.SensorRange> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
        global::UK.CO.Calbevo.Thermalib.DeviceUnit unit = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.DeviceUnit> (native_unit, JniHandleOwnership.DoNotTransfer);
        // Returns a new local reference, because Java expects a handle it can use after this
        // callback returns.
        return JNIEnv.ToLocalJniHandle (__this.RangeInUnits (unit));
    }
#pragma warning restore 0169

		[Register ("rangeInUnits", "(Luk/co/calbevo/thermalib/Device$Unit;)Luk/co/calbevo/thermalib/Sensor$Range;", "GetRangeInUnits_Luk_co_calbevo_thermalib_Device_Unit_Handler")]
		public virtual unsafe global::UK.CO.Calbevo.Thermalib.SensorRange RangeInUnits (global::UK.CO.Calbevo.Thermalib.DeviceUnit unit)
		{
			const string __id = "rangeInUnits.(Luk/co/calbevo/thermalib/Device$Unit;)Luk/co/calbevo/thermalib/Sensor$Range;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null unit is passed to Java as a null reference rather than failing here.
				__args [0] = new JniArgumentValue ((unit == null) ? IntPtr.Zero : ((global::Java.Lang.Object) unit).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// TransferLocalRef makes the wrapper own the local reference that Java returned.
				return global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.SensorRange> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps unit reachable until the Java call ends, so its handle cannot be released
				// while Java is still using it.
				global::System.GC.KeepAlive (unit);
			}
		}
	}
}
