/*
 * Exposes two static Java string-formatting methods to C# through JNI, plus constructors that bind
 * a managed object to a Java BluetoothLeUtils instance. Every call goes through the single static
 * _members table, which finds Java methods by name joined to a JNI signature. Each ToString
 * overload packs its one argument into a stack-allocated argument array, invokes the static Java
 * method and converts the returned local reference into a managed string.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace UK.CO.Calbevo.Thermalib.Ble {

	/// <java-name>
	/// uk/co/calbevo/thermalib/ble/BluetoothLeUtils
	/// </java-name>
	[global::Android.Runtime.Register ("uk/co/calbevo/thermalib/ble/BluetoothLeUtils", DoNotGenerateAcw=true)]
	public class BluetoothLeUtils : global::Java.Lang.Object {
		/// <summary>
		/// Returns the JNI class handle held by _members, so other bindings can name the Java class
		/// without a fresh lookup.
		/// </summary>
		internal static new global::System.IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when a Java object already exists: wraps the given reference, and transfer decides
		/// whether this wrapper takes ownership of it.
		/// </summary>
		protected BluetoothLeUtils (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='uk.co.calbevo.thermalib.ble']/class[@name='BluetoothLeUtils']/constructor[@name='BluetoothLeUtils' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe BluetoothLeUtils () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle here means this object is already the peer of an existing Java
			// instance, so a second Java object must not be created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The first call creates the Java object for the runtime type and this wrapper
				// takes over its local reference; FinishCreateInstance completes construction on
				// that handle, so the two calls must stay in this order.
				SetHandle (_members.InstanceMethods.StartCreateInstance ("()V", GetType (), null).Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// One shared lookup table for the Java class; each key such as
		/// "toString.(Landroid/util/SparseArray;)Ljava/lang/String;" is the Java method name, a
		/// dot, then its JNI signature.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("uk/co/calbevo/thermalib/ble/BluetoothLeUtils", typeof (BluetoothLeUtils));

		// Metadata.xml XPath method reference: path="/api/package[@name='uk.co.calbevo.thermalib.ble']/class[@name='BluetoothLeUtils']/method[@name='toString' and count(parameter)=1 and parameter[1][@type='android.util.SparseArray']]"
		[Register ("toString", "(Landroid/util/SparseArray;)Ljava/lang/String;", "")]
		public static unsafe string ToString (global::Android.Util.SparseArray array)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (array);
				// The JNI signature string picks which Java toString runs, so changing it here
				// would silently call the Map overload instead.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("toString.(Landroid/util/SparseArray;)Ljava/lang/String;", __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the managed array alive until the Java call has returned, so its Java peer
				// cannot be collected in the middle of the call.
				GC.KeepAlive (array);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='uk.co.calbevo.thermalib.ble']/class[@name='BluetoothLeUtils']/method[@name='toString' and count(parameter)=1 and parameter[1][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;']]"
		[Register ("toString", "(Ljava/util/Map;)Ljava/lang/String;", "")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
		public static unsafe string ToString (global::System.Collections.IDictionary map)
		{
			// The dictionary is turned into a Java map local reference owned by this method, which
			// is why it is released in finally and not left to the garbage collector.
			IntPtr native_map = global::Android.Runtime.JavaDictionary.ToLocalJniHandle (map);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_map);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("toString.(Ljava/util/Map;)Ljava/lang/String;", __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs even when the Java call throws, so repeated calls do not use up JNI local
				// reference slots.
				JNIEnv.DeleteLocalRef (native_map);
				GC.KeepAlive (map);
			}
		}

	}
}
