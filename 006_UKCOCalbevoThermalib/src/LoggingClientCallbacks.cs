/*
 * Binds a Java callback class to a managed type, so that Java can call into overridable C# methods
 * and C# can call the Java implementations; the type can also be handed anywhere an
 * IClientCallbacks is expected. Each callback is built from four pieces: a static delegate field,
 * a static getter (named as the connector in the method's Register attribute) that fills the field
 * on first use, a static n_ method that the JVM calls, and the virtual method. The n_ method turns
 * JNI handles into managed objects and calls the virtual method. The virtual method turns its
 * arguments back into JNI values and invokes the Java method by name and signature. Every Java
 * call goes through the shared _members table, and each string local reference that a virtual
 * method creates is deleted in its finally block.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace UK.CO.Calbevo.Thermalib
{
	// Metadata.xml XPath class reference: path="/api/package[@name='uk.co.calbevo.thermalib']/class[@name='LoggingClientCallbacks']"
	[global::Android.Runtime.Register ("uk/co/calbevo/thermalib/LoggingClientCallbacks", DoNotGenerateAcw=true)]
	public class LoggingClientCallbacks : global::Java.Lang.Object, global::UK.CO.Calbevo.Thermalib.ThermaLib.IClientCallbacks {
		/// <summary>
		/// Holds the JNI class lookup and the method tables for the Java class named here; the
		/// constructor, the class handle properties and each virtual method use it, so the JNI name
		/// must match the Java class exactly or every lookup fails.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("uk/co/calbevo/thermalib/LoggingClientCallbacks", typeof (LoggingClientCallbacks));

		/// <summary>
		/// Returns the raw JNI handle of the Java class, the same value ThresholdClass returns, for
		/// code in this assembly that needs the class rather than an instance.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Hands the base Java.Lang.Object the member table for this Java class, so base
			// operations resolve against it rather than against java.lang.Object.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// Reports the Java class handle that this bound type corresponds to; the base class
			// uses it together with ThresholdType to tell this bound type apart from managed
			// subclasses.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			// Reports the managed type registered with _members, which is LoggingClientCallbacks
			// itself, not the runtime type of a subclass instance.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object instead of creating one; transfer decides whether this
		/// wrapper takes ownership of the javaReference it is given or leaves that reference with
		/// the caller.
		/// </summary>
		protected LoggingClientCallbacks (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='uk.co.calbevo.thermalib']/class[@name='LoggingClientCallbacks']/constructor[@name='LoggingClientCallbacks' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe LoggingClientCallbacks () : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// If a handle is already attached by the time this body runs, the Java object exists
			// and creating a second one would orphan it, so the constructor stops here.
			if (Handle != IntPtr.Zero)
				return;

			// "()V" is the JNI signature of the Java no-argument constructor returning void; it
			// selects which Java constructor StartCreateInstance runs.
			const string __id = "()V";
			try {
				// Passing GetType() rather than the declared type lets the runtime pick the Java
				// class that matches the actual managed subclass being constructed; the null
				// argument list matches the empty signature.
				var __o = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
				// The new Java object comes back as a local reference; TransferLocalRef makes this
				// wrapper take it over, so the wrapper ends up holding the object and the local
				// reference is not leaked.
				SetHandle (__o.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				// Completes the construction that StartCreateInstance began, now that this wrapper
				// owns the handle; the two calls must run in this order with the same __id.
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Caches the marshalling delegate for the two-argument inform; the static field keeps the
		/// delegate reachable for as long as native code may call through it, so it is not garbage
		/// collected.
		/// </summary>
		static Delegate cb_inform_Luk_co_calbevo_thermalib_Device_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// The connector named in Inform's Register attribute; the runtime calls it when
		/// registering native methods and installs the returned delegate as the Java method's
		/// native implementation.
		/// </summary>
		static Delegate GetInform_Luk_co_calbevo_thermalib_Device_Ljava_lang_String_Handler ()
		{
			// The delegate is built on the first request and reused afterwards. Its type
			// _JniMarshal_PPLL_V matches the n_ method below: two pointers (env, this), two
			// references (device, what) and a void return.
			if (cb_inform_Luk_co_calbevo_thermalib_Device_Ljava_lang_String_ == null)
				cb_inform_Luk_co_calbevo_thermalib_Device_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_Inform_Luk_co_calbevo_thermalib_Device_Ljava_lang_String_);
			return cb_inform_Luk_co_calbevo_thermalib_Device_Ljava_lang_String_;
		}

		/// <summary>
		/// Entry point from Java: receives raw JNI handles, turns them into managed values and
		/// dispatches to the virtual Inform, so a managed override receives the call.
		/// </summary>
		static void n_Inform_Luk_co_calbevo_thermalib_Device_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_device, IntPtr native_what)
		{
			// Finds the managed peer for the Java object that the JVM called on; DoNotTransfer
			// leaves the argument references with the JVM, which owns them for the length of this
			// native call.
			var __this = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.LoggingClientCallbacks> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Wraps the device handle as an IDevice without taking ownership of the reference.
			global::UK.CO.Calbevo.Thermalib.IDevice device = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.IDevice> (native_device, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Copies the Java string into a managed string; the Java reference stays with the JVM.
			string what = JNIEnv.GetString (native_what, JniHandleOwnership.DoNotTransfer);
			__this.Inform (device, what);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='uk.co.calbevo.thermalib']/class[@name='LoggingClientCallbacks']/method[@name='inform' and count(parameter)=2 and parameter[1][@type='uk.co.calbevo.thermalib.Device'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("inform", "(Luk/co/calbevo/thermalib/Device;Ljava/lang/String;)V", "GetInform_Luk_co_calbevo_thermalib_Device_Ljava_lang_String_Handler")]
		protected virtual unsafe void Inform (global::UK.CO.Calbevo.Thermalib.IDevice device, string what)
		{
			// Method key for _members: the Java name, a dot, then the JNI signature, here a Device
			// object and a String returning void. Overloads share a name, so the signature part is
			// what tells them apart.
			const string __id = "inform.(Luk/co/calbevo/thermalib/Device;Ljava/lang/String;)V";
			// Creates a Java string local reference from what; it is deleted in the finally block
			// below.
			IntPtr native_what = JNIEnv.NewString (what);
			try {
				// stackalloc puts the argument array on this method's stack, so it needs no
				// freeing and dies at return; its length, two here, must equal the parameter count
				// in __id.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null device is sent as a Java null (IntPtr.Zero); otherwise its existing
				// handle is passed as is. Any non-null IDevice must derive from Java.Lang.Object,
				// or the cast throws InvalidCastException before Java is called.
				__args [0] = new JniArgumentValue (device == null ? IntPtr.Zero : ((global::Java.Lang.Object) device).Handle);
				__args [1] = new JniArgumentValue (native_what);
				// Invokes the Java method named and typed by __id on this object's Java peer, with
				// the packed arguments in signature order.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Releases the temporary string reference even when the call throws, so repeated
				// calls do not use up the JVM's local reference table.
				JNIEnv.DeleteLocalRef (native_what);
				// The device's handle was borrowed without a new reference, so the wrapper is kept
				// reachable until the Java call has returned; otherwise the collector could
				// finalize it while Java is still using the handle.
				GC.KeepAlive (device);
			}
		}

		/// <summary>
		/// Delegate cache for the three-argument inform overload. Its field and getter names carry
		/// the signature, so the two overloads register separately.
		/// </summary>
		static Delegate cb_inform_Luk_co_calbevo_thermalib_Device_Ljava_lang_String_J;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the Inform overload that takes a timestamp. _JniMarshal_PPLLJ_V adds the J
		/// (Java long) that the two-argument form lacks.
		/// </summary>
		static Delegate GetInform_Luk_co_calbevo_thermalib_Device_Ljava_lang_String_JHandler ()
		{
			if (cb_inform_Luk_co_calbevo_thermalib_Device_Ljava_lang_String_J == null)
				cb_inform_Luk_co_calbevo_thermalib_Device_Ljava_lang_String_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLJ_V) n_Inform_Luk_co_calbevo_thermalib_Device_Ljava_lang_String_J);
			return cb_inform_Luk_co_calbevo_thermalib_Device_Ljava_lang_String_J;
		}

		/// <summary>
		/// Entry point from Java for the timestamp overload; the long arrives by value and needs no
		/// conversion.
		/// </summary>
		static void n_Inform_Luk_co_calbevo_thermalib_Device_Ljava_lang_String_J (IntPtr jnienv, IntPtr native__this, IntPtr native_device, IntPtr native_what, long timestamp)
		{
			var __this = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.LoggingClientCallbacks> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::UK.CO.Calbevo.Thermalib.IDevice device = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.IDevice> (native_device, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string what = JNIEnv.GetString (native_what, JniHandleOwnership.DoNotTransfer);
			// Overload resolution on the three managed arguments sends this to the timestamp
			// version of Inform, not the two-argument one.
			__this.Inform (device, what, timestamp);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='uk.co.calbevo.thermalib']/class[@name='LoggingClientCallbacks']/method[@name='inform' and count(parameter)=3 and parameter[1][@type='uk.co.calbevo.thermalib.Device'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='long']]"
		[global::Android.Runtime.Register ("inform", "(Luk/co/calbevo/thermalib/Device;Ljava/lang/String;J)V", "GetInform_Luk_co_calbevo_thermalib_Device_Ljava_lang_String_JHandler")]
		protected virtual unsafe void Inform (global::UK.CO.Calbevo.Thermalib.IDevice device, string what, long timestamp)
		{
			// Same Java name as the two-argument key but with a trailing J in the signature; the
			// whole key must match, or _members resolves the other overload or none.
			const string __id = "inform.(Luk/co/calbevo/thermalib/Device;Ljava/lang/String;J)V";
			IntPtr native_what = JNIEnv.NewString (what);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (device == null ? IntPtr.Zero : ((global::Java.Lang.Object) device).Handle);
				__args [1] = new JniArgumentValue (native_what);
				// The timestamp is passed unchanged as a 64-bit Java long; no unit conversion
				// happens on either side.
				__args [2] = new JniArgumentValue (timestamp);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_what);
				GC.KeepAlive (device);
			}
		}

		/// <summary>
		/// Delegate cache for makeLogString, the only callback here that returns a value; its
		/// delegate type _JniMarshal_PPLLJ_L ends in L because the result is an object reference.
		/// </summary>
		static Delegate cb_makeLogString_Luk_co_calbevo_thermalib_Device_Ljava_lang_String_J;
#pragma warning disable 0169
		static Delegate GetMakeLogString_Luk_co_calbevo_thermalib_Device_Ljava_lang_String_JHandler ()
		{
			if (cb_makeLogString_Luk_co_calbevo_thermalib_Device_Ljava_lang_String_J == null)
				cb_makeLogString_Luk_co_calbevo_thermalib_Device_Ljava_lang_String_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLJ_L) n_MakeLogString_Luk_co_calbevo_thermalib_Device_Ljava_lang_String_J);
			return cb_makeLogString_Luk_co_calbevo_thermalib_Device_Ljava_lang_String_J;
		}

		/// <summary>
		/// Entry point from Java that must hand back a java.lang.String, so it returns an IntPtr
		/// rather than void.
		/// </summary>
		static IntPtr n_MakeLogString_Luk_co_calbevo_thermalib_Device_Ljava_lang_String_J (IntPtr jnienv, IntPtr native__this, IntPtr native_device, IntPtr native_what, long timestamp)
		{
			var __this = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.LoggingClientCallbacks> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::UK.CO.Calbevo.Thermalib.IDevice device = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.IDevice> (native_device, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string what = JNIEnv.GetString (native_what, JniHandleOwnership.DoNotTransfer);
			// The managed result becomes a new Java string local reference that is returned to the
			// JVM as the method's result, which is why it is not deleted here.
			IntPtr __ret = JNIEnv.NewString (__this.MakeLogString (device, what, timestamp));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='uk.co.calbevo.thermalib']/class[@name='LoggingClientCallbacks']/method[@name='makeLogString' and count(parameter)=3 and parameter[1][@type='uk.co.calbevo.thermalib.Device'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='long']]"
		[global::Android.Runtime.Register ("makeLogString", "(Luk/co/calbevo/thermalib/Device;Ljava/lang/String;J)Ljava/lang/String;", "GetMakeLogString_Luk_co_calbevo_thermalib_Device_Ljava_lang_String_JHandler")]
		protected virtual unsafe string MakeLogString (global::UK.CO.Calbevo.Thermalib.IDevice device, string what, long timestamp)
		{
			// The signature ends in Ljava/lang/String; so the lookup selects the String-returning
			// method and the call below must use the object-returning invoke.
			const string __id = "makeLogString.(Luk/co/calbevo/thermalib/Device;Ljava/lang/String;J)Ljava/lang/String;";
			IntPtr native_what = JNIEnv.NewString (what);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (device == null ? IntPtr.Zero : ((global::Java.Lang.Object) device).Handle);
				__args [1] = new JniArgumentValue (native_what);
				__args [2] = new JniArgumentValue (timestamp);
				// InvokeVirtualObjectMethod is used instead of the void form because the Java
				// method returns a reference; the result is a local reference that this method now
				// owns.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// TransferLocalRef lets GetString take over the returned local reference and
				// release it after copying the text into a managed string.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Only the argument string is deleted here; the result reference was already
				// handed to GetString above.
				JNIEnv.DeleteLocalRef (native_what);
				GC.KeepAlive (device);
			}
		}

		/// <summary>
		/// Delegate cache for onBatteryLevelReceived. _JniMarshal_PPLIJ_V decodes as env, this, the
		/// device reference (L), levelPercent (I, a Java int) and timestamp (J), returning void.
		/// </summary>
		static Delegate cb_onBatteryLevelReceived_Luk_co_calbevo_thermalib_Device_IJ;
#pragma warning disable 0169
		static Delegate GetOnBatteryLevelReceived_Luk_co_calbevo_thermalib_Device_IJHandler ()
		{
			if (cb_onBatteryLevelReceived_Luk_co_calbevo_thermalib_Device_IJ == null)
				cb_onBatteryLevelReceived_Luk_co_calbevo_thermalib_Device_IJ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIJ_V) n_OnBatteryLevelReceived_Luk_co_calbevo_thermalib_Device_IJ);
			return cb_onBatteryLevelReceived_Luk_co_calbevo_thermalib_Device_IJ;
		}

		/// <summary>
		/// Entry point from Java; the int and long arrive as plain values, so only the device needs
		/// converting.
		/// </summary>
		static void n_OnBatteryLevelReceived_Luk_co_calbevo_thermalib_Device_IJ (IntPtr jnienv, IntPtr native__this, IntPtr native_device, int levelPercent, long timestamp)
		{
			var __this = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.LoggingClientCallbacks> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::UK.CO.Calbevo.Thermalib.IDevice device = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.IDevice> (native_device, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.OnBatteryLevelReceived (device, levelPercent, timestamp);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='uk.co.calbevo.thermalib']/class[@name='LoggingClientCallbacks']/method[@name='onBatteryLevelReceived' and count(parameter)=3 and parameter[1][@type='uk.co.calbevo.thermalib.Device'] and parameter[2][@type='int'] and parameter[3][@type='long']]"
		[global::Android.Runtime.Register ("onBatteryLevelReceived", "(Luk/co/calbevo/thermalib/Device;IJ)V", "GetOnBatteryLevelReceived_Luk_co_calbevo_thermalib_Device_IJHandler")]
		public virtual unsafe void OnBatteryLevelReceived (global::UK.CO.Calbevo.Thermalib.IDevice device, int levelPercent, long timestamp)
		{
			const string __id = "onBatteryLevelReceived.(Luk/co/calbevo/thermalib/Device;IJ)V";
			// No Java string is created for this callback, so the finally block only has to keep
			// the device alive.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (device == null ? IntPtr.Zero : ((global::Java.Lang.Object) device).Handle);
				// levelPercent is passed as a 32-bit Java int; it is not range-checked here, so
				// any int, negative or above 100, reaches Java unchanged.
				__args [1] = new JniArgumentValue (levelPercent);
				__args [2] = new JniArgumentValue (timestamp);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (device);
			}
		}

		/// <summary>
		/// Delegate cache for onDeviceAccessRequestComplete. The Z in _JniMarshal_PPLZL_V is the
		/// JNI boolean between the device and the error-message references.
		/// </summary>
		static Delegate cb_onDeviceAccessRequestComplete_Luk_co_calbevo_thermalib_Device_ZLjava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnDeviceAccessRequestComplete_Luk_co_calbevo_thermalib_Device_ZLjava_lang_String_Handler ()
		{
			if (cb_onDeviceAccessRequestComplete_Luk_co_calbevo_thermalib_Device_ZLjava_lang_String_ == null)
				cb_onDeviceAccessRequestComplete_Luk_co_calbevo_thermalib_Device_ZLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZL_V) n_OnDeviceAccessRequestComplete_Luk_co_calbevo_thermalib_Device_ZLjava_lang_String_);
			return cb_onDeviceAccessRequestComplete_Luk_co_calbevo_thermalib_Device_ZLjava_lang_String_;
		}

		/// <summary>
		/// The JNI boolean arrives already marshalled to a C# bool, so only the two references need
		/// converting.
		/// </summary>
		static void n_OnDeviceAccessRequestComplete_Luk_co_calbevo_thermalib_Device_ZLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_device, bool succeeded, IntPtr native_errorMessage)
		{
			var __this = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.LoggingClientCallbacks> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::UK.CO.Calbevo.Thermalib.IDevice device = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.IDevice> (native_device, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// errorMessage is copied into a managed string; the Java reference is left to the JVM.
			string errorMessage = JNIEnv.GetString (native_errorMessage, JniHandleOwnership.DoNotTransfer);
			__this.OnDeviceAccessRequestComplete (device, succeeded, errorMessage);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='uk.co.calbevo.thermalib']/class[@name='LoggingClientCallbacks']/method[@name='onDeviceAccessRequestComplete' and count(parameter)=3 and parameter[1][@type='uk.co.calbevo.thermalib.Device'] and parameter[2][@type='boolean'] and parameter[3][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("onDeviceAccessRequestComplete", "(Luk/co/calbevo/thermalib/Device;ZLjava/lang/String;)V", "GetOnDeviceAccessRequestComplete_Luk_co_calbevo_thermalib_Device_ZLjava_lang_String_Handler")]
		public virtual unsafe void OnDeviceAccessRequestComplete (global::UK.CO.Calbevo.Thermalib.IDevice device, bool succeeded, string errorMessage)
		{
			const string __id = "onDeviceAccessRequestComplete.(Luk/co/calbevo/thermalib/Device;ZLjava/lang/String;)V";
			// The error message becomes a Java string local reference before the try block, and
			// that block deletes it however the call ends.
			IntPtr native_errorMessage = JNIEnv.NewString (errorMessage);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (device == null ? IntPtr.Zero : ((global::Java.Lang.Object) device).Handle);
				// The C# bool is packed as a JNI boolean to match the Z in the signature.
				__args [1] = new JniArgumentValue (succeeded);
				__args [2] = new JniArgumentValue (native_errorMessage);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_errorMessage);
				GC.KeepAlive (device);
			}
		}

		/// <summary>
		/// Delegate cache for onDeviceConnectionStateChanged. It shares the _JniMarshal_PPLLJ_V
		/// shape with the timestamp Inform, because a connection state object and a string are both
		/// plain references at the JNI level.
		/// </summary>
		static Delegate cb_onDeviceConnectionStateChanged_Luk_co_calbevo_thermalib_Device_Luk_co_calbevo_thermalib_Device_ConnectionState_J;
#pragma warning disable 0169
		static Delegate GetOnDeviceConnectionStateChanged_Luk_co_calbevo_thermalib_Device_Luk_co_calbevo_thermalib_Device_ConnectionState_JHandler ()
		{
			if (cb_onDeviceConnectionStateChanged_Luk_co_calbevo_thermalib_Device_Luk_co_calbevo_thermalib_Device_ConnectionState_J == null)
				cb_onDeviceConnectionStateChanged_Luk_co_calbevo_thermalib_Device_Luk_co_calbevo_thermalib_Device_ConnectionState_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLJ_V) n_OnDeviceConnectionStateChanged_Luk_co_calbevo_thermalib_Device_Luk_co_calbevo_thermalib_Device_ConnectionState_J);
			return cb_onDeviceConnectionStateChanged_Luk_co_calbevo_thermalib_Device_Luk_co_calbevo_thermalib_Device_ConnectionState_J;
		}

		static void n_OnDeviceConnectionStateChanged_Luk_co_calbevo_thermalib_Device_Luk_co_calbevo_thermalib_Device_ConnectionState_J (IntPtr jnienv, IntPtr native__this, IntPtr native_device, IntPtr native_newState, long timestamp)
		{
			var __this = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.LoggingClientCallbacks> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::UK.CO.Calbevo.Thermalib.IDevice device = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.IDevice> (native_device, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// The new state arrives as a Java object and is wrapped through GetObject as a
			// DeviceConnectionState, so it is an object wrapper compared by reference, not a C#
			// enum value.
			global::UK.CO.Calbevo.Thermalib.DeviceConnectionState newState = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.DeviceConnectionState> (native_newState, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.OnDeviceConnectionStateChanged (device, newState, timestamp);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='uk.co.calbevo.thermalib']/class[@name='LoggingClientCallbacks']/method[@name='onDeviceConnectionStateChanged' and count(parameter)=3 and parameter[1][@type='uk.co.calbevo.thermalib.Device'] and parameter[2][@type='uk.co.calbevo.thermalib.Device.ConnectionState'] and parameter[3][@type='long']]"
		[global::Android.Runtime.Register ("onDeviceConnectionStateChanged", "(Luk/co/calbevo/thermalib/Device;Luk/co/calbevo/thermalib/Device$ConnectionState;J)V", "GetOnDeviceConnectionStateChanged_Luk_co_calbevo_thermalib_Device_Luk_co_calbevo_thermalib_Device_ConnectionState_JHandler")]
		public virtual unsafe void OnDeviceConnectionStateChanged (global::UK.CO.Calbevo.Thermalib.IDevice device, global::UK.CO.Calbevo.Thermalib.DeviceConnectionState newState, long timestamp)
		{
			// The nested Java type Device$ConnectionState appears in the signature with a dollar
			// sign, which is how JNI names inner classes.
			const string __id = "onDeviceConnectionStateChanged.(Luk/co/calbevo/thermalib/Device;Luk/co/calbevo/thermalib/Device$ConnectionState;J)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (device == null ? IntPtr.Zero : ((global::Java.Lang.Object) device).Handle);
				// A null state is passed as a Java null; a non-null one must derive from
				// Java.Lang.Object, just as the device must.
				__args [1] = new JniArgumentValue (newState == null ? IntPtr.Zero : ((global::Java.Lang.Object) newState).Handle);
				__args [2] = new JniArgumentValue (timestamp);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (device);
				// Both wrappers lent their handles to the call, so both are kept reachable until
				// it returns.
				GC.KeepAlive (newState);
			}
		}

		/// <summary>
		/// Delegate cache for onDeviceDeleted. _JniMarshal_PPLI_V has a single reference (the
		/// address string) followed by an int.
		/// </summary>
		static Delegate cb_onDeviceDeleted_Ljava_lang_String_I;
#pragma warning disable 0169
		static Delegate GetOnDeviceDeleted_Ljava_lang_String_IHandler ()
		{
			if (cb_onDeviceDeleted_Ljava_lang_String_I == null)
				cb_onDeviceDeleted_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_OnDeviceDeleted_Ljava_lang_String_I);
			return cb_onDeviceDeleted_Ljava_lang_String_I;
		}

		/// <summary>
		/// Unlike most callbacks here, this one carries no Device object, only an address string
		/// and an int transport type.
		/// </summary>
		static void n_OnDeviceDeleted_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_deviceAddress, int transportType)
		{
			var __this = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.LoggingClientCallbacks> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string deviceAddress = JNIEnv.GetString (native_deviceAddress, JniHandleOwnership.DoNotTransfer);
			// The transport type is passed through as a raw int; no mapping to a managed enum
			// happens here.
			__this.OnDeviceDeleted (deviceAddress, transportType);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='uk.co.calbevo.thermalib']/class[@name='LoggingClientCallbacks']/method[@name='onDeviceDeleted' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("onDeviceDeleted", "(Ljava/lang/String;I)V", "GetOnDeviceDeleted_Ljava_lang_String_IHandler")]
		public virtual unsafe void OnDeviceDeleted (string deviceAddress, int transportType)
		{
			const string __id = "onDeviceDeleted.(Ljava/lang/String;I)V";
			// The address becomes a Java string local reference, which the finally block releases.
			IntPtr native_deviceAddress = JNIEnv.NewString (deviceAddress);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_deviceAddress);
				__args [1] = new JniArgumentValue (transportType);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// No managed wrapper was lent to Java in this call, so there is nothing to keep
				// alive, only the string to delete.
				JNIEnv.DeleteLocalRef (native_deviceAddress);
			}
		}

		/// <summary>
		/// Delegate cache for onDeviceNotificationReceived. In the field name "arrayB" stands for
		/// the JNI byte array [B, and in _JniMarshal_PPLILJ_V the array is the second L.
		/// </summary>
		static Delegate cb_onDeviceNotificationReceived_Luk_co_calbevo_thermalib_Device_IarrayBJ;
#pragma warning disable 0169
		static Delegate GetOnDeviceNotificationReceived_Luk_co_calbevo_thermalib_Device_IarrayBJHandler ()
		{
			if (cb_onDeviceNotificationReceived_Luk_co_calbevo_thermalib_Device_IarrayBJ == null)
				cb_onDeviceNotificationReceived_Luk_co_calbevo_thermalib_Device_IarrayBJ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLILJ_V) n_OnDeviceNotificationReceived_Luk_co_calbevo_thermalib_Device_IarrayBJ);
			return cb_onDeviceNotificationReceived_Luk_co_calbevo_thermalib_Device_IarrayBJ;
		}

		/// <summary>
		/// Entry point from Java; this is the one callback in the type with an array argument,
		/// which the JVM passes as a reference to a Java byte[].
		/// </summary>
		static void n_OnDeviceNotificationReceived_Luk_co_calbevo_thermalib_Device_IarrayBJ (IntPtr jnienv, IntPtr native__this, IntPtr native_device, int notificationType, IntPtr native_payload, long timestamp)
		{
			var __this = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.LoggingClientCallbacks> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::UK.CO.Calbevo.Thermalib.IDevice device = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.IDevice> (native_device, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Copies the Java byte array into a new managed byte[]; the override works on this
			// copy, and the Java array stays owned by the JVM.
			byte[] payload = (byte[]) JNIEnv.GetArray (native_payload, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.OnDeviceNotificationReceived (device, notificationType, payload, timestamp);
			// After the override returns, the managed bytes are written back into the Java array,
			// so edits the override made are seen by the Java caller; this is skipped when payload
			// came back null.
			if (payload != null)
				JNIEnv.CopyArray (payload, native_payload);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='uk.co.calbevo.thermalib']/class[@name='LoggingClientCallbacks']/method[@name='onDeviceNotificationReceived' and count(parameter)=4 and parameter[1][@type='uk.co.calbevo.thermalib.Device'] and parameter[2][@type='int'] and parameter[3][@type='byte[]'] and parameter[4][@type='long']]"
		[global::Android.Runtime.Register ("onDeviceNotificationReceived", "(Luk/co/calbevo/thermalib/Device;I[BJ)V", "GetOnDeviceNotificationReceived_Luk_co_calbevo_thermalib_Device_IarrayBJHandler")]
		public virtual unsafe void OnDeviceNotificationReceived (global::UK.CO.Calbevo.Thermalib.IDevice device, int notificationType, byte[] payload, long timestamp)
		{
			const string __id = "onDeviceNotificationReceived.(Luk/co/calbevo/thermalib/Device;I[BJ)V";
			// NewArray copies payload into a new Java byte array, so Java works on that copy and
			// not on the managed array directly.
			IntPtr native_payload = JNIEnv.NewArray (payload);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (device == null ? IntPtr.Zero : ((global::Java.Lang.Object) device).Handle);
				__args [1] = new JniArgumentValue (notificationType);
				// The array reference goes in third position to match [B in the signature (I[BJ):
				// int, byte array, long.
				__args [2] = new JniArgumentValue (native_payload);
				__args [3] = new JniArgumentValue (timestamp);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Copy-back and deletion run only for a non-null payload; with a null payload
				// there is no managed array to receive data.
				if (payload != null) {
					// Copies the Java array's contents back into payload, so any changes Java made
					// are visible to the managed caller; this must happen before DeleteLocalRef
					// below, because the handle is invalid once deleted.
					JNIEnv.CopyArray (native_payload, payload);
					JNIEnv.DeleteLocalRef (native_payload);
				}
				GC.KeepAlive (device);
				// Also keeps the managed array reachable until the copy-back is done.
				GC.KeepAlive (payload);
			}
		}

		/// <summary>
		/// Delegate cache for onDeviceReady; _JniMarshal_PPLJ_V is just env, this, the device
		/// reference and a long.
		/// </summary>
		static Delegate cb_onDeviceReady_Luk_co_calbevo_thermalib_Device_J;
#pragma warning disable 0169
		static Delegate GetOnDeviceReady_Luk_co_calbevo_thermalib_Device_JHandler ()
		{
			if (cb_onDeviceReady_Luk_co_calbevo_thermalib_Device_J == null)
				cb_onDeviceReady_Luk_co_calbevo_thermalib_Device_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLJ_V) n_OnDeviceReady_Luk_co_calbevo_thermalib_Device_J);
			return cb_onDeviceReady_Luk_co_calbevo_thermalib_Device_J;
		}

		/// <summary>
		/// Entry point from Java; only the device handle needs converting before dispatch.
		/// </summary>
		static void n_OnDeviceReady_Luk_co_calbevo_thermalib_Device_J (IntPtr jnienv, IntPtr native__this, IntPtr native_device, long timestamp)
		{
			var __this = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.LoggingClientCallbacks> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::UK.CO.Calbevo.Thermalib.IDevice device = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.IDevice> (native_device, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.OnDeviceReady (device, timestamp);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='uk.co.calbevo.thermalib']/class[@name='LoggingClientCallbacks']/method[@name='onDeviceReady' and count(parameter)=2 and parameter[1][@type='uk.co.calbevo.thermalib.Device'] and parameter[2][@type='long']]"
		[global::Android.Runtime.Register ("onDeviceReady", "(Luk/co/calbevo/thermalib/Device;J)V", "GetOnDeviceReady_Luk_co_calbevo_thermalib_Device_JHandler")]
		public virtual unsafe void OnDeviceReady (global::UK.CO.Calbevo.Thermalib.IDevice device, long timestamp)
		{
			// The key differs from onDeviceUpdated's only by name, so the name part of __id is
			// what keeps these two calls apart.
			const string __id = "onDeviceReady.(Luk/co/calbevo/thermalib/Device;J)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (device == null ? IntPtr.Zero : ((global::Java.Lang.Object) device).Handle);
				__args [1] = new JniArgumentValue (timestamp);
				// With no strings created, this invoke and the device keep-alive in finally are
				// the whole call.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (device);
			}
		}

		/// <summary>
		/// Delegate cache for onDeviceRevokeRequestComplete; same (device, boolean, String) shape
		/// as the access-request callback, but with its own field and connector.
		/// </summary>
		static Delegate cb_onDeviceRevokeRequestComplete_Luk_co_calbevo_thermalib_Device_ZLjava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnDeviceRevokeRequestComplete_Luk_co_calbevo_thermalib_Device_ZLjava_lang_String_Handler ()
		{
			if (cb_onDeviceRevokeRequestComplete_Luk_co_calbevo_thermalib_Device_ZLjava_lang_String_ == null)
				cb_onDeviceRevokeRequestComplete_Luk_co_calbevo_thermalib_Device_ZLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZL_V) n_OnDeviceRevokeRequestComplete_Luk_co_calbevo_thermalib_Device_ZLjava_lang_String_);
			return cb_onDeviceRevokeRequestComplete_Luk_co_calbevo_thermalib_Device_ZLjava_lang_String_;
		}

		/// <summary>
		/// Entry point from Java, mirroring the access-request path: the device is wrapped, the
		/// bool is taken as is and the message is copied.
		/// </summary>
		static void n_OnDeviceRevokeRequestComplete_Luk_co_calbevo_thermalib_Device_ZLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_device, bool succeeded, IntPtr native_errorMessage)
		{
			var __this = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.LoggingClientCallbacks> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::UK.CO.Calbevo.Thermalib.IDevice device = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.IDevice> (native_device, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string errorMessage = JNIEnv.GetString (native_errorMessage, JniHandleOwnership.DoNotTransfer);
			__this.OnDeviceRevokeRequestComplete (device, succeeded, errorMessage);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='uk.co.calbevo.thermalib']/class[@name='LoggingClientCallbacks']/method[@name='onDeviceRevokeRequestComplete' and count(parameter)=3 and parameter[1][@type='uk.co.calbevo.thermalib.Device'] and parameter[2][@type='boolean'] and parameter[3][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("onDeviceRevokeRequestComplete", "(Luk/co/calbevo/thermalib/Device;ZLjava/lang/String;)V", "GetOnDeviceRevokeRequestComplete_Luk_co_calbevo_thermalib_Device_ZLjava_lang_String_Handler")]
		public virtual unsafe void OnDeviceRevokeRequestComplete (global::UK.CO.Calbevo.Thermalib.IDevice device, bool succeeded, string errorMessage)
		{
			const string __id = "onDeviceRevokeRequestComplete.(Luk/co/calbevo/thermalib/Device;ZLjava/lang/String;)V";
			// The error message is turned into a local reference that the finally block deletes.
			IntPtr native_errorMessage = JNIEnv.NewString (errorMessage);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (device == null ? IntPtr.Zero : ((global::Java.Lang.Object) device).Handle);
				// succeeded becomes the JNI boolean between the two references, matching the Z in
				// the signature.
				__args [1] = new JniArgumentValue (succeeded);
				__args [2] = new JniArgumentValue (native_errorMessage);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_errorMessage);
				GC.KeepAlive (device);
			}
		}

		/// <summary>
		/// Delegate cache for onDeviceUpdated; it uses the same delegate type as onDeviceReady,
		/// since the shapes match.
		/// </summary>
		static Delegate cb_onDeviceUpdated_Luk_co_calbevo_thermalib_Device_J;
#pragma warning disable 0169
		static Delegate GetOnDeviceUpdated_Luk_co_calbevo_thermalib_Device_JHandler ()
		{
			if (cb_onDeviceUpdated_Luk_co_calbevo_thermalib_Device_J == null)
				cb_onDeviceUpdated_Luk_co_calbevo_thermalib_Device_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLJ_V) n_OnDeviceUpdated_Luk_co_calbevo_thermalib_Device_J);
			return cb_onDeviceUpdated_Luk_co_calbevo_thermalib_Device_J;
		}

		/// <summary>
		/// Entry point from Java for the device-plus-timestamp update.
		/// </summary>
		static void n_OnDeviceUpdated_Luk_co_calbevo_thermalib_Device_J (IntPtr jnienv, IntPtr native__this, IntPtr native_device, long timestamp)
		{
			var __this = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.LoggingClientCallbacks> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::UK.CO.Calbevo.Thermalib.IDevice device = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.IDevice> (native_device, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.OnDeviceUpdated (device, timestamp);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='uk.co.calbevo.thermalib']/class[@name='LoggingClientCallbacks']/method[@name='onDeviceUpdated' and count(parameter)=2 and parameter[1][@type='uk.co.calbevo.thermalib.Device'] and parameter[2][@type='long']]"
		[global::Android.Runtime.Register ("onDeviceUpdated", "(Luk/co/calbevo/thermalib/Device;J)V", "GetOnDeviceUpdated_Luk_co_calbevo_thermalib_Device_JHandler")]
		public virtual unsafe void OnDeviceUpdated (global::UK.CO.Calbevo.Thermalib.IDevice device, long timestamp)
		{
			// The method name in the key must match the Java method exactly; the signature alone
			// does not set this call apart from the others with the same (Device, long) shape.
			const string __id = "onDeviceUpdated.(Luk/co/calbevo/thermalib/Device;J)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (device == null ? IntPtr.Zero : ((global::Java.Lang.Object) device).Handle);
				__args [1] = new JniArgumentValue (timestamp);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (device);
			}
		}

		/// <summary>
		/// Delegate cache for onMessage, with the same device, string and long shape as the
		/// timestamp Inform.
		/// </summary>
		static Delegate cb_onMessage_Luk_co_calbevo_thermalib_Device_Ljava_lang_String_J;
#pragma warning disable 0169
		static Delegate GetOnMessage_Luk_co_calbevo_thermalib_Device_Ljava_lang_String_JHandler ()
		{
			if (cb_onMessage_Luk_co_calbevo_thermalib_Device_Ljava_lang_String_J == null)
				cb_onMessage_Luk_co_calbevo_thermalib_Device_Ljava_lang_String_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLJ_V) n_OnMessage_Luk_co_calbevo_thermalib_Device_Ljava_lang_String_J);
			return cb_onMessage_Luk_co_calbevo_thermalib_Device_Ljava_lang_String_J;
		}

		/// <summary>
		/// Entry point from Java; msg is copied into a managed string before dispatch.
		/// </summary>
		static void n_OnMessage_Luk_co_calbevo_thermalib_Device_Ljava_lang_String_J (IntPtr jnienv, IntPtr native__this, IntPtr native_device, IntPtr native_msg, long timestamp)
		{
			var __this = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.LoggingClientCallbacks> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::UK.CO.Calbevo.Thermalib.IDevice device = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.IDevice> (native_device, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string msg = JNIEnv.GetString (native_msg, JniHandleOwnership.DoNotTransfer);
			// Unlike Inform, OnMessage is public, so outside code as well as subclasses can call
			// it.
			__this.OnMessage (device, msg, timestamp);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='uk.co.calbevo.thermalib']/class[@name='LoggingClientCallbacks']/method[@name='onMessage' and count(parameter)=3 and parameter[1][@type='uk.co.calbevo.thermalib.Device'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='long']]"
		[global::Android.Runtime.Register ("onMessage", "(Luk/co/calbevo/thermalib/Device;Ljava/lang/String;J)V", "GetOnMessage_Luk_co_calbevo_thermalib_Device_Ljava_lang_String_JHandler")]
		public virtual unsafe void OnMessage (global::UK.CO.Calbevo.Thermalib.IDevice device, string msg, long timestamp)
		{
			const string __id = "onMessage.(Luk/co/calbevo/thermalib/Device;Ljava/lang/String;J)V";
			// The message becomes a Java string local reference that the finally block deletes.
			IntPtr native_msg = JNIEnv.NewString (msg);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (device == null ? IntPtr.Zero : ((global::Java.Lang.Object) device).Handle);
				__args [1] = new JniArgumentValue (native_msg);
				__args [2] = new JniArgumentValue (timestamp);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_msg);
				GC.KeepAlive (device);
			}
		}

		/// <summary>
		/// Delegate cache for onNewDevice; the (Device, long) shape is shared with onDeviceReady
		/// and onDeviceUpdated.
		/// </summary>
		static Delegate cb_onNewDevice_Luk_co_calbevo_thermalib_Device_J;
#pragma warning disable 0169
		static Delegate GetOnNewDevice_Luk_co_calbevo_thermalib_Device_JHandler ()
		{
			if (cb_onNewDevice_Luk_co_calbevo_thermalib_Device_J == null)
				cb_onNewDevice_Luk_co_calbevo_thermalib_Device_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLJ_V) n_OnNewDevice_Luk_co_calbevo_thermalib_Device_J);
			return cb_onNewDevice_Luk_co_calbevo_thermalib_Device_J;
		}

		/// <summary>
		/// Entry point from Java; it wraps the device handle without taking ownership and forwards
		/// it with the timestamp.
		/// </summary>
		static void n_OnNewDevice_Luk_co_calbevo_thermalib_Device_J (IntPtr jnienv, IntPtr native__this, IntPtr native_device, long timestamp)
		{
			var __this = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.LoggingClientCallbacks> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::UK.CO.Calbevo.Thermalib.IDevice device = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.IDevice> (native_device, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.OnNewDevice (device, timestamp);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='uk.co.calbevo.thermalib']/class[@name='LoggingClientCallbacks']/method[@name='onNewDevice' and count(parameter)=2 and parameter[1][@type='uk.co.calbevo.thermalib.Device'] and parameter[2][@type='long']]"
		[global::Android.Runtime.Register ("onNewDevice", "(Luk/co/calbevo/thermalib/Device;J)V", "GetOnNewDevice_Luk_co_calbevo_thermalib_Device_JHandler")]
		public virtual unsafe void OnNewDevice (global::UK.CO.Calbevo.Thermalib.IDevice device, long timestamp)
		{
			// Key for onNewDevice; the JNI signature (L…Device;J)V means a Device object and a
			// long, returning void.
			const string __id = "onNewDevice.(Luk/co/calbevo/thermalib/Device;J)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (device == null ? IntPtr.Zero : ((global::Java.Lang.Object) device).Handle);
				__args [1] = new JniArgumentValue (timestamp);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (device);
			}
		}

		/// <summary>
		/// Delegate cache for onRefreshComplete; _JniMarshal_PPLZJ_V holds the device reference, a
		/// boolean and a long.
		/// </summary>
		static Delegate cb_onRefreshComplete_Luk_co_calbevo_thermalib_Device_ZJ;
#pragma warning disable 0169
		static Delegate GetOnRefreshComplete_Luk_co_calbevo_thermalib_Device_ZJHandler ()
		{
			if (cb_onRefreshComplete_Luk_co_calbevo_thermalib_Device_ZJ == null)
				cb_onRefreshComplete_Luk_co_calbevo_thermalib_Device_ZJ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZJ_V) n_OnRefreshComplete_Luk_co_calbevo_thermalib_Device_ZJ);
			return cb_onRefreshComplete_Luk_co_calbevo_thermalib_Device_ZJ;
		}

		/// <summary>
		/// userRefresh arrives as a C# bool already converted from the JNI boolean.
		/// </summary>
		static void n_OnRefreshComplete_Luk_co_calbevo_thermalib_Device_ZJ (IntPtr jnienv, IntPtr native__this, IntPtr native_device, bool userRefresh, long timestamp)
		{
			var __this = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.LoggingClientCallbacks> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::UK.CO.Calbevo.Thermalib.IDevice device = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.IDevice> (native_device, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.OnRefreshComplete (device, userRefresh, timestamp);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='uk.co.calbevo.thermalib']/class[@name='LoggingClientCallbacks']/method[@name='onRefreshComplete' and count(parameter)=3 and parameter[1][@type='uk.co.calbevo.thermalib.Device'] and parameter[2][@type='boolean'] and parameter[3][@type='long']]"
		[global::Android.Runtime.Register ("onRefreshComplete", "(Luk/co/calbevo/thermalib/Device;ZJ)V", "GetOnRefreshComplete_Luk_co_calbevo_thermalib_Device_ZJHandler")]
		public virtual unsafe void OnRefreshComplete (global::UK.CO.Calbevo.Thermalib.IDevice device, bool userRefresh, long timestamp)
		{
			const string __id = "onRefreshComplete.(Luk/co/calbevo/thermalib/Device;ZJ)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (device == null ? IntPtr.Zero : ((global::Java.Lang.Object) device).Handle);
				// The flag is packed as a JNI boolean, in the middle position that the signature
				// ZJ requires.
				__args [1] = new JniArgumentValue (userRefresh);
				__args [2] = new JniArgumentValue (timestamp);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (device);
			}
		}

		/// <summary>
		/// Delegate cache for onRemoteSettingsReceived, the simplest shape here: _JniMarshal_PPL_V
		/// has just the device reference after env and this.
		/// </summary>
		static Delegate cb_onRemoteSettingsReceived_Luk_co_calbevo_thermalib_Device_;
#pragma warning disable 0169
		static Delegate GetOnRemoteSettingsReceived_Luk_co_calbevo_thermalib_Device_Handler ()
		{
			if (cb_onRemoteSettingsReceived_Luk_co_calbevo_thermalib_Device_ == null)
				cb_onRemoteSettingsReceived_Luk_co_calbevo_thermalib_Device_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnRemoteSettingsReceived_Luk_co_calbevo_thermalib_Device_);
			return cb_onRemoteSettingsReceived_Luk_co_calbevo_thermalib_Device_;
		}

		/// <summary>
		/// Entry point from Java carrying only a device, with no timestamp.
		/// </summary>
		static void n_OnRemoteSettingsReceived_Luk_co_calbevo_thermalib_Device_ (IntPtr jnienv, IntPtr native__this, IntPtr native_device)
		{
			var __this = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.LoggingClientCallbacks> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::UK.CO.Calbevo.Thermalib.IDevice device = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.IDevice> (native_device, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.OnRemoteSettingsReceived (device);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='uk.co.calbevo.thermalib']/class[@name='LoggingClientCallbacks']/method[@name='onRemoteSettingsReceived' and count(parameter)=1 and parameter[1][@type='uk.co.calbevo.thermalib.Device']]"
		[global::Android.Runtime.Register ("onRemoteSettingsReceived", "(Luk/co/calbevo/thermalib/Device;)V", "GetOnRemoteSettingsReceived_Luk_co_calbevo_thermalib_Device_Handler")]
		public virtual unsafe void OnRemoteSettingsReceived (global::UK.CO.Calbevo.Thermalib.IDevice device)
		{
			const string __id = "onRemoteSettingsReceived.(Luk/co/calbevo/thermalib/Device;)V";
			try {
				// A one-element argument array, matching the single Device parameter in the
				// signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (device == null ? IntPtr.Zero : ((global::Java.Lang.Object) device).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (device);
			}
		}

		/// <summary>
		/// Delegate cache for onRequestServiceComplete. In _JniMarshal_PPIZLL_V an int and a
		/// boolean come before two string references, and no device is involved.
		/// </summary>
		static Delegate cb_onRequestServiceComplete_IZLjava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnRequestServiceComplete_IZLjava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_onRequestServiceComplete_IZLjava_lang_String_Ljava_lang_String_ == null)
				cb_onRequestServiceComplete_IZLjava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIZLL_V) n_OnRequestServiceComplete_IZLjava_lang_String_Ljava_lang_String_);
			return cb_onRequestServiceComplete_IZLjava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Entry point from Java where the first argument is the transport int rather than a
		/// device, followed by the flag and two strings.
		/// </summary>
		static void n_OnRequestServiceComplete_IZLjava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, int transport, bool succeeded, IntPtr native_errorMessage, IntPtr native_appKey)
		{
			var __this = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.LoggingClientCallbacks> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string errorMessage = JNIEnv.GetString (native_errorMessage, JniHandleOwnership.DoNotTransfer);
			// appKey is copied into a managed string in the same way as errorMessage.
			string appKey = JNIEnv.GetString (native_appKey, JniHandleOwnership.DoNotTransfer);
			__this.OnRequestServiceComplete (transport, succeeded, errorMessage, appKey);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='uk.co.calbevo.thermalib']/class[@name='LoggingClientCallbacks']/method[@name='onRequestServiceComplete' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='boolean'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("onRequestServiceComplete", "(IZLjava/lang/String;Ljava/lang/String;)V", "GetOnRequestServiceComplete_IZLjava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void OnRequestServiceComplete (int transport, bool succeeded, string errorMessage, string appKey)
		{
			const string __id = "onRequestServiceComplete.(IZLjava/lang/String;Ljava/lang/String;)V";
			IntPtr native_errorMessage = JNIEnv.NewString (errorMessage);
			// Both strings become local references before the try block, and that block deletes
			// both after the call.
			IntPtr native_appKey = JNIEnv.NewString (appKey);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				// The argument order follows the signature
				// (IZLjava/lang/String;Ljava/lang/String;): transport, succeeded, errorMessage,
				// appKey.
				__args [0] = new JniArgumentValue (transport);
				__args [1] = new JniArgumentValue (succeeded);
				__args [2] = new JniArgumentValue (native_errorMessage);
				__args [3] = new JniArgumentValue (native_appKey);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_errorMessage);
				// The second string reference is released as well; missing either delete would
				// leak one local reference per call.
				JNIEnv.DeleteLocalRef (native_appKey);
			}
		}

		/// <summary>
		/// Delegate cache for onRssiUpdated; _JniMarshal_PPLI_V is the same delegate type that
		/// onDeviceDeleted uses, though there the reference is a string and here it is a device.
		/// </summary>
		static Delegate cb_onRssiUpdated_Luk_co_calbevo_thermalib_Device_I;
#pragma warning disable 0169
		static Delegate GetOnRssiUpdated_Luk_co_calbevo_thermalib_Device_IHandler ()
		{
			if (cb_onRssiUpdated_Luk_co_calbevo_thermalib_Device_I == null)
				cb_onRssiUpdated_Luk_co_calbevo_thermalib_Device_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_OnRssiUpdated_Luk_co_calbevo_thermalib_Device_I);
			return cb_onRssiUpdated_Luk_co_calbevo_thermalib_Device_I;
		}

		/// <summary>
		/// Entry point from Java with a device and an int signal value and no timestamp.
		/// </summary>
		static void n_OnRssiUpdated_Luk_co_calbevo_thermalib_Device_I (IntPtr jnienv, IntPtr native__this, IntPtr native_device, int rssi)
		{
			var __this = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.LoggingClientCallbacks> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::UK.CO.Calbevo.Thermalib.IDevice device = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.IDevice> (native_device, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.OnRssiUpdated (device, rssi);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='uk.co.calbevo.thermalib']/class[@name='LoggingClientCallbacks']/method[@name='onRssiUpdated' and count(parameter)=2 and parameter[1][@type='uk.co.calbevo.thermalib.Device'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("onRssiUpdated", "(Luk/co/calbevo/thermalib/Device;I)V", "GetOnRssiUpdated_Luk_co_calbevo_thermalib_Device_IHandler")]
		public virtual unsafe void OnRssiUpdated (global::UK.CO.Calbevo.Thermalib.IDevice device, int rssi)
		{
			const string __id = "onRssiUpdated.(Luk/co/calbevo/thermalib/Device;I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (device == null ? IntPtr.Zero : ((global::Java.Lang.Object) device).Handle);
				// rssi is passed as a plain Java int with no range check, so negative values go
				// through unchanged.
				__args [1] = new JniArgumentValue (rssi);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (device);
			}
		}

		/// <summary>
		/// Delegate cache for the two-int onScanComplete overload; its name ends in _II to keep it
		/// separate from the four-argument overload.
		/// </summary>
		static Delegate cb_onScanComplete_II;
#pragma warning disable 0169
		static Delegate GetOnScanComplete_IIHandler ()
		{
			if (cb_onScanComplete_II == null)
				cb_onScanComplete_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_V) n_OnScanComplete_II);
			return cb_onScanComplete_II;
		}

		/// <summary>
		/// Entry point from Java for the int-only overload; there are no references to convert
		/// besides the peer.
		/// </summary>
		static void n_OnScanComplete_II (IntPtr jnienv, IntPtr native__this, int errorCode, int numDevices)
		{
			var __this = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.LoggingClientCallbacks> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// With two int arguments, overload resolution picks the (int, int) OnScanComplete, not
			// the four-argument version.
			__this.OnScanComplete (errorCode, numDevices);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='uk.co.calbevo.thermalib']/class[@name='LoggingClientCallbacks']/method[@name='onScanComplete' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("onScanComplete", "(II)V", "GetOnScanComplete_IIHandler")]
		public virtual unsafe void OnScanComplete (int errorCode, int numDevices)
		{
			// Key (II)V, for example errorCode 0 and numDevices 3 go to Java as two ints; this
			// signature is what tells it apart from the other onScanComplete.
			const string __id = "onScanComplete.(II)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (errorCode);
				__args [1] = new JniArgumentValue (numDevices);
				// With only int arguments there is no local reference to delete and no wrapper to
				// keep alive.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the four-argument onScanComplete; _JniMarshal_PPILIL_V alternates
		/// int, reference, int, reference: transport, scanResult, numDevices, msg.
		/// </summary>
		static Delegate cb_onScanComplete_ILuk_co_calbevo_thermalib_ThermaLib_ScanResult_ILjava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnScanComplete_ILuk_co_calbevo_thermalib_ThermaLib_ScanResult_ILjava_lang_String_Handler ()
		{
			if (cb_onScanComplete_ILuk_co_calbevo_thermalib_ThermaLib_ScanResult_ILjava_lang_String_ == null)
				cb_onScanComplete_ILuk_co_calbevo_thermalib_ThermaLib_ScanResult_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPILIL_V) n_OnScanComplete_ILuk_co_calbevo_thermalib_ThermaLib_ScanResult_ILjava_lang_String_);
			return cb_onScanComplete_ILuk_co_calbevo_thermalib_ThermaLib_ScanResult_ILjava_lang_String_;
		}

		/// <summary>
		/// Entry point from Java for the overload that carries a ScanResult object and a message.
		/// </summary>
		static void n_OnScanComplete_ILuk_co_calbevo_thermalib_ThermaLib_ScanResult_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int transport, IntPtr native_scanResult, int numDevices, IntPtr native_msg)
		{
			var __this = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.LoggingClientCallbacks> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// The scan result arrives as a Java object and is wrapped as ThermaLib.ScanResult by
			// reference, not turned into a managed enum value.
			global::UK.CO.Calbevo.Thermalib.ThermaLib.ScanResult scanResult = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.ThermaLib.ScanResult> (native_scanResult, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string msg = JNIEnv.GetString (native_msg, JniHandleOwnership.DoNotTransfer);
			__this.OnScanComplete (transport, scanResult, numDevices, msg);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='uk.co.calbevo.thermalib']/class[@name='LoggingClientCallbacks']/method[@name='onScanComplete' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='uk.co.calbevo.thermalib.ThermaLib.ScanResult'] and parameter[3][@type='int'] and parameter[4][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("onScanComplete", "(ILuk/co/calbevo/thermalib/ThermaLib$ScanResult;ILjava/lang/String;)V", "GetOnScanComplete_ILuk_co_calbevo_thermalib_ThermaLib_ScanResult_ILjava_lang_String_Handler")]
		public virtual unsafe void OnScanComplete (int transport, global::UK.CO.Calbevo.Thermalib.ThermaLib.ScanResult scanResult, int numDevices, string msg)
		{
			// ThermaLib$ScanResult in the signature names a nested Java class, written with a
			// dollar sign in JNI form.
			const string __id = "onScanComplete.(ILuk/co/calbevo/thermalib/ThermaLib$ScanResult;ILjava/lang/String;)V";
			IntPtr native_msg = JNIEnv.NewString (msg);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (transport);
				// A null scanResult goes to Java as null; a non-null one must derive from
				// Java.Lang.Object, or the cast throws.
				__args [1] = new JniArgumentValue (scanResult == null ? IntPtr.Zero : ((global::Java.Lang.Object) scanResult).Handle);
				__args [2] = new JniArgumentValue (numDevices);
				__args [3] = new JniArgumentValue (native_msg);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_msg);
				// Here the wrapper kept alive is scanResult, since no device is passed in this
				// overload.
				GC.KeepAlive (scanResult);
			}
		}

		/// <summary>
		/// Delegate cache for the four-argument onUnexpectedDeviceDisconnection;
		/// _JniMarshal_PPLLLJ_V holds three references (device, message, reason) and then a long.
		/// </summary>
		static Delegate cb_onUnexpectedDeviceDisconnection_Luk_co_calbevo_thermalib_Device_Ljava_lang_String_Luk_co_calbevo_thermalib_ThermaLib_ClientCallbacks_DeviceDisconnectionReason_J;
#pragma warning disable 0169
		static Delegate GetOnUnexpectedDeviceDisconnection_Luk_co_calbevo_thermalib_Device_Ljava_lang_String_Luk_co_calbevo_thermalib_ThermaLib_ClientCallbacks_DeviceDisconnectionReason_JHandler ()
		{
			if (cb_onUnexpectedDeviceDisconnection_Luk_co_calbevo_thermalib_Device_Ljava_lang_String_Luk_co_calbevo_thermalib_ThermaLib_ClientCallbacks_DeviceDisconnectionReason_J == null)
				cb_onUnexpectedDeviceDisconnection_Luk_co_calbevo_thermalib_Device_Ljava_lang_String_Luk_co_calbevo_thermalib_ThermaLib_ClientCallbacks_DeviceDisconnectionReason_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLLJ_V) n_OnUnexpectedDeviceDisconnection_Luk_co_calbevo_thermalib_Device_Ljava_lang_String_Luk_co_calbevo_thermalib_ThermaLib_ClientCallbacks_DeviceDisconnectionReason_J);
			return cb_onUnexpectedDeviceDisconnection_Luk_co_calbevo_thermalib_Device_Ljava_lang_String_Luk_co_calbevo_thermalib_ThermaLib_ClientCallbacks_DeviceDisconnectionReason_J;
		}

		/// <summary>
		/// Entry point from Java for the overload with a message and a reason object.
		/// </summary>
		static void n_OnUnexpectedDeviceDisconnection_Luk_co_calbevo_thermalib_Device_Ljava_lang_String_Luk_co_calbevo_thermalib_ThermaLib_ClientCallbacks_DeviceDisconnectionReason_J (IntPtr jnienv, IntPtr native__this, IntPtr native_device, IntPtr native_xMsg, IntPtr native_reason, long timestamp)
		{
			var __this = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.LoggingClientCallbacks> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::UK.CO.Calbevo.Thermalib.IDevice device = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.IDevice> (native_device, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string xMsg = JNIEnv.GetString (native_xMsg, JniHandleOwnership.DoNotTransfer);
			// The reason arrives as a Java object and is wrapped as
			// ClientCallbacksDeviceDisconnectionReason, the managed name for the nested Java type
			// ClientCallbacks$DeviceDisconnectionReason.
			global::UK.CO.Calbevo.Thermalib.ThermaLib.ClientCallbacksDeviceDisconnectionReason reason = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.ThermaLib.ClientCallbacksDeviceDisconnectionReason> (native_reason, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.OnUnexpectedDeviceDisconnection (device, xMsg, reason, timestamp);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='uk.co.calbevo.thermalib']/class[@name='LoggingClientCallbacks']/method[@name='onUnexpectedDeviceDisconnection' and count(parameter)=4 and parameter[1][@type='uk.co.calbevo.thermalib.Device'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='uk.co.calbevo.thermalib.ThermaLib.ClientCallbacks.DeviceDisconnectionReason'] and parameter[4][@type='long']]"
		[global::Android.Runtime.Register ("onUnexpectedDeviceDisconnection", "(Luk/co/calbevo/thermalib/Device;Ljava/lang/String;Luk/co/calbevo/thermalib/ThermaLib$ClientCallbacks$DeviceDisconnectionReason;J)V", "GetOnUnexpectedDeviceDisconnection_Luk_co_calbevo_thermalib_Device_Ljava_lang_String_Luk_co_calbevo_thermalib_ThermaLib_ClientCallbacks_DeviceDisconnectionReason_JHandler")]
		public virtual unsafe void OnUnexpectedDeviceDisconnection (global::UK.CO.Calbevo.Thermalib.IDevice device, string xMsg, global::UK.CO.Calbevo.Thermalib.ThermaLib.ClientCallbacksDeviceDisconnectionReason reason, long timestamp)
		{
			const string __id = "onUnexpectedDeviceDisconnection.(Luk/co/calbevo/thermalib/Device;Ljava/lang/String;Luk/co/calbevo/thermalib/ThermaLib$ClientCallbacks$DeviceDisconnectionReason;J)V";
			IntPtr native_xMsg = JNIEnv.NewString (xMsg);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (device == null ? IntPtr.Zero : ((global::Java.Lang.Object) device).Handle);
				__args [1] = new JniArgumentValue (native_xMsg);
				// A null reason is sent as Java null; otherwise its existing handle is lent for
				// the call.
				__args [2] = new JniArgumentValue (reason == null ? IntPtr.Zero : ((global::Java.Lang.Object) reason).Handle);
				__args [3] = new JniArgumentValue (timestamp);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Releases the message string first, then keeps both lent wrappers alive, so every
				// resource passed to Java outlives the call.
				JNIEnv.DeleteLocalRef (native_xMsg);
				GC.KeepAlive (device);
				GC.KeepAlive (reason);
			}
		}

		/// <summary>
		/// Delegate cache for the two-argument onUnexpectedDeviceDisconnection overload; its
		/// shorter field name keeps it apart from the four-argument version.
		/// </summary>
		static Delegate cb_onUnexpectedDeviceDisconnection_Luk_co_calbevo_thermalib_Device_J;
#pragma warning disable 0169
		static Delegate GetOnUnexpectedDeviceDisconnection_Luk_co_calbevo_thermalib_Device_JHandler ()
		{
			if (cb_onUnexpectedDeviceDisconnection_Luk_co_calbevo_thermalib_Device_J == null)
				cb_onUnexpectedDeviceDisconnection_Luk_co_calbevo_thermalib_Device_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLJ_V) n_OnUnexpectedDeviceDisconnection_Luk_co_calbevo_thermalib_Device_J);
			return cb_onUnexpectedDeviceDisconnection_Luk_co_calbevo_thermalib_Device_J;
		}

		/// <summary>
		/// Entry point from Java for the device-and-timestamp overload.
		/// </summary>
		static void n_OnUnexpectedDeviceDisconnection_Luk_co_calbevo_thermalib_Device_J (IntPtr jnienv, IntPtr native__this, IntPtr native_device, long timestamp)
		{
			var __this = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.LoggingClientCallbacks> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::UK.CO.Calbevo.Thermalib.IDevice device = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.IDevice> (native_device, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Two managed arguments select the (device, timestamp) OnUnexpectedDeviceDisconnection
			// rather than the four-argument overload.
			__this.OnUnexpectedDeviceDisconnection (device, timestamp);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='uk.co.calbevo.thermalib']/class[@name='LoggingClientCallbacks']/method[@name='onUnexpectedDeviceDisconnection' and count(parameter)=2 and parameter[1][@type='uk.co.calbevo.thermalib.Device'] and parameter[2][@type='long']]"
		[global::Android.Runtime.Register ("onUnexpectedDeviceDisconnection", "(Luk/co/calbevo/thermalib/Device;J)V", "GetOnUnexpectedDeviceDisconnection_Luk_co_calbevo_thermalib_Device_JHandler")]
		public virtual unsafe void OnUnexpectedDeviceDisconnection (global::UK.CO.Calbevo.Thermalib.IDevice device, long timestamp)
		{
			// Key with signature (L…Device;J)V; it shares the Java name with the four-argument
			// overload, so only this signature part keeps the two apart in _members.
			const string __id = "onUnexpectedDeviceDisconnection.(Luk/co/calbevo/thermalib/Device;J)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (device == null ? IntPtr.Zero : ((global::Java.Lang.Object) device).Handle);
				__args [1] = new JniArgumentValue (timestamp);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (device);
			}
		}
	}
}
