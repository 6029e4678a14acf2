/*
 * Lets C# call a Java class's instance methods (Init with a Context and callback, SetScanTimeout,
 * StartScan, StopScan, OpenDoor, GttClose) and its static Bluetooth checks. Calls flow both ways.
 * Each public virtual method calls into Java through the shared _members table. When Java invokes
 * one of these methods on an object backed by a managed subclass, the runtime asks the Get…Handler
 * named in the Register attribute for a cached delegate, and that delegate's n_ method finds the
 * managed peer and calls the virtual C# method. Any required order among Init, scanning and
 * OpenDoor is enforced, if at all, by the Java class and not checked here.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace Com.Elnevio.Ndk_sc.Ble {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.elnevio.ndk_sc.ble']/class[@name='LV_BLELock']"
	[global::Android.Runtime.Register ("com/elnevio/ndk_sc/ble/LV_BLELock", DoNotGenerateAcw=true)]
	public class LV_BLELock : global::Java.Lang.Object {
		/// <summary>
		/// Each cb_ field caches the delegate for one overridable Java method. It stays null until
		/// its Get…Handler first runs and is then returned on every later request.
		/// </summary>
		static Delegate cb_OpenDoor_Lcom_elnevio_ndk_sc_base_LV_BluetoothLeDevice_Lcom_elnevio_ndk_sc_LV_PhoneKey_Ljava_lang_String_;
		static Delegate cb_gttClose;
		static Delegate cb_init_Landroid_content_Context_Lcom_elnevio_ndk_sc_ble_LV_BleCallback_;
		static Delegate cb_setScanTimeout_I;
		static Delegate cb_startScan;
		static Delegate cb_stopScan;
		/// <summary>
		/// This is the raw JNI class handle owned by _members, so callers must not delete it.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Unfortunately this cannot be changed as it will affect consumers")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Unfortunately this cannot be changed as it will affect consumers")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// The runtime compares an instance's runtime type with ThresholdType to decide whether
		/// calls into Java should dispatch virtually or go straight to this class's Java
		/// implementation.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Unfortunately this cannot be changed as it will affect consumers")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime uses this constructor to wrap an existing Java object. Managed subclasses
		/// must keep a matching constructor so the runtime can build their peer when Java hands
		/// back such an object.
		/// </summary>
		protected LV_BLELock (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// This table is shared by every member of the class. It is keyed by the Java class path
		/// and this managed type and caches method IDs after first lookup.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/elnevio/ndk_sc/ble/LV_BLELock", typeof (LV_BLELock));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.elnevio.ndk_sc.ble']/class[@name='LV_BLELock']/constructor[@name='LV_BLELock' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe LV_BLELock () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// ()V identifies the Java constructor that takes no arguments.
			const string __id = "()V";

			// A non-zero Handle means this peer is being created for a Java object that already
			// exists, such as one Java constructed for a managed subclass. Returning here avoids
			// creating a second Java object.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				// StartCreateInstance receives the runtime type, so for a managed subclass it
				// targets the Java class registered for that subclass. SetHandle then binds the
				// new local reference to this peer and takes ownership of it. FinishCreateInstance
				// completes construction, and it runs after SetHandle because it acts on this
				// peer's handle.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Returns the delegate the runtime registers as the native body of OpenDoor for Java
		/// objects backed by managed subclasses. The delegate is built on the first call and reused
		/// afterwards.
		/// </summary>
		static Delegate GetOpenDoor_Lcom_elnevio_ndk_sc_base_LV_BluetoothLeDevice_Lcom_elnevio_ndk_sc_LV_PhoneKey_Ljava_lang_String_Handler ()
		{
			// JNINativeWrapper.CreateDelegate wraps the n_ method so that a managed exception is
			// handled by the runtime instead of unwinding through JNI frames.
			if (cb_OpenDoor_Lcom_elnevio_ndk_sc_base_LV_BluetoothLeDevice_Lcom_elnevio_ndk_sc_LV_PhoneKey_Ljava_lang_String_ == null)
				cb_OpenDoor_Lcom_elnevio_ndk_sc_base_LV_BluetoothLeDevice_Lcom_elnevio_ndk_sc_LV_PhoneKey_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_OpenDoor_Lcom_elnevio_ndk_sc_base_LV_BluetoothLeDevice_Lcom_elnevio_ndk_sc_LV_PhoneKey_Ljava_lang_String_);
			return cb_OpenDoor_Lcom_elnevio_ndk_sc_base_LV_BluetoothLeDevice_Lcom_elnevio_ndk_sc_LV_PhoneKey_Ljava_lang_String_;
		}

		/// <summary>
		/// Java reaches this method when OpenDoor runs on an object backed by a managed subclass.
		/// Each argument is resolved with DoNotTransfer because JNI owns the incoming references,
		/// and the virtual call then runs the managed override.
		/// </summary>
		static void n_OpenDoor_Lcom_elnevio_ndk_sc_base_LV_BluetoothLeDevice_Lcom_elnevio_ndk_sc_LV_PhoneKey_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			LV_BLELock __this = global::Java.Lang.Object.GetObject<LV_BLELock> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Elnevio.Ndk_sc.Base.LV_BluetoothLeDevice p0 = global::Java.Lang.Object.GetObject<global::Com.Elnevio.Ndk_sc.Base.LV_BluetoothLeDevice> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Elnevio.Ndk_sc.LV_PhoneKey p1 = global::Java.Lang.Object.GetObject<global::Com.Elnevio.Ndk_sc.LV_PhoneKey> (native_p1, JniHandleOwnership.DoNotTransfer);
			// The Java string is copied into a new managed string, and the incoming reference is
			// left for JNI to release.
			string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.OpenDoor (p0, p1, p2);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnevio.ndk_sc.ble']/class[@name='LV_BLELock']/method[@name='OpenDoor' and count(parameter)=3 and parameter[1][@type='com.elnevio.ndk_sc.base.LV_BluetoothLeDevice'] and parameter[2][@type='com.elnevio.ndk_sc.LV_PhoneKey'] and parameter[3][@type='java.lang.String']]"
		[Register ("OpenDoor", "(Lcom/elnevio/ndk_sc/base/LV_BluetoothLeDevice;Lcom/elnevio/ndk_sc/LV_PhoneKey;Ljava/lang/String;)V", "GetOpenDoor_Lcom_elnevio_ndk_sc_base_LV_BluetoothLeDevice_Lcom_elnevio_ndk_sc_LV_PhoneKey_Ljava_lang_String_Handler")]
		public virtual unsafe void OpenDoor (global::Com.Elnevio.Ndk_sc.Base.LV_BluetoothLeDevice p0, global::Com.Elnevio.Ndk_sc.LV_PhoneKey p1, string p2)
		{
			// The string is converted before the argument buffer is built, so the finally block
			// can delete its local reference even if the Java call throws.
			IntPtr native_p2 = JNIEnv.NewString (p2);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// A null p0 or p1 is passed to Java as a null reference (IntPtr.Zero), and whether
				// that is accepted is left to the Java method.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue (native_p2);
				const string __id = "OpenDoor.(Lcom/elnevio/ndk_sc/base/LV_BluetoothLeDevice;Lcom/elnevio/ndk_sc/LV_PhoneKey;Ljava/lang/String;)V";
				// When this is exactly LV_BLELock, the Java method is called virtually. When this
				// is a managed subclass, the call is non-virtual, so a subclass override that
				// calls base.OpenDoor reaches the Java implementation instead of looping back
				// through n_OpenDoor.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p2);
				// GC.KeepAlive keeps p0 and p1 reachable until the Java call has returned. Without
				// it, the collector could finalize a peer and release its handle while Java is
				// still using it.
				if (p0 != null)
					GC.KeepAlive (p0);
				if (p1 != null)
					GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnevio.ndk_sc.ble']/class[@name='LV_BLELock']/method[@name='enableBluetooth' and count(parameter)=2 and parameter[1][@type='android.app.Activity'] and parameter[2][@type='int']]"
		[Register ("enableBluetooth", "(Landroid/app/Activity;I)V", "")]
		public static unsafe void EnableBluetooth (global::Android.App.Activity p0, int p1)
		{
			// Being static, this method has no handler and cannot be overridden, so it always
			// calls the Java static method directly. The activity handle and p1 are passed
			// unchanged.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (p1);
				const string __id = "enableBluetooth.(Landroid/app/Activity;I)V";
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				if (p0 != null)
					GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Supplies the cached delegate that lets Java's gttClose reach a managed override.
		/// </summary>
		static Delegate GetGttCloseHandler ()
		{
			if (cb_gttClose == null)
				cb_gttClose = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_GttClose);
			return cb_gttClose;
		}

		static void n_GttClose (IntPtr jnienv, IntPtr native__this)
		{
			// The peer is looked up from the incoming this reference without taking ownership, and
			// then the virtual GttClose runs.
			LV_BLELock __this = global::Java.Lang.Object.GetObject<LV_BLELock> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.GttClose ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnevio.ndk_sc.ble']/class[@name='LV_BLELock']/method[@name='gttClose' and count(parameter)=0]"
		[Register ("gttClose", "()V", "GetGttCloseHandler")]
		public virtual unsafe void GttClose ()
		{
			const string __id = "gttClose.()V";
			try {
				// A null argument pointer is passed because gttClose takes no parameters.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Supplies the cached delegate that lets Java's init reach a managed override of Init.
		/// </summary>
		static Delegate GetInit_Landroid_content_Context_Lcom_elnevio_ndk_sc_ble_LV_BleCallback_Handler ()
		{
			if (cb_init_Landroid_content_Context_Lcom_elnevio_ndk_sc_ble_LV_BleCallback_ == null)
				cb_init_Landroid_content_Context_Lcom_elnevio_ndk_sc_ble_LV_BleCallback_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_Init_Landroid_content_Context_Lcom_elnevio_ndk_sc_ble_LV_BleCallback_);
			return cb_init_Landroid_content_Context_Lcom_elnevio_ndk_sc_ble_LV_BleCallback_;
		}

		static void n_Init_Landroid_content_Context_Lcom_elnevio_ndk_sc_ble_LV_BleCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			LV_BLELock __this = global::Java.Lang.Object.GetObject<LV_BLELock> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The callback is resolved as the ILV_BleCallback interface. GetObject returns the
			// existing managed peer if there is one, and otherwise a wrapper around the Java
			// object.
			global::Com.Elnevio.Ndk_sc.Ble.ILV_BleCallback p1 = global::Java.Lang.Object.GetObject<global::Com.Elnevio.Ndk_sc.Ble.ILV_BleCallback> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.Init (p0, p1);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnevio.ndk_sc.ble']/class[@name='LV_BLELock']/method[@name='init' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.elnevio.ndk_sc.ble.LV_BleCallback']]"
		[Register ("init", "(Landroid/content/Context;Lcom/elnevio/ndk_sc/ble/LV_BleCallback;)V", "GetInit_Landroid_content_Context_Lcom_elnevio_ndk_sc_ble_LV_BleCallback_Handler")]
		public virtual unsafe void Init (global::Android.Content.Context p0, global::Com.Elnevio.Ndk_sc.Ble.ILV_BleCallback p1)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The callback's handle is passed as a plain Java reference, and p1 must be a
				// Java-backed object since it is cast to Java.Lang.Object.
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				const string __id = "init.(Landroid/content/Context;Lcom/elnevio/ndk_sc/ble/LV_BleCallback;)V";
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Both arguments are kept alive only for the duration of this call, and Java must
				// hold its own references if it keeps them.
				if (p0 != null)
					GC.KeepAlive (p0);
				if (p1 != null)
					GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnevio.ndk_sc.ble']/class[@name='LV_BLELock']/method[@name='isBleEnable' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("isBleEnable", "(Landroid/content/Context;)Z", "")]
		public static unsafe bool IsBleEnable (global::Android.Content.Context p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				const string __id = "isBleEnable.(Landroid/content/Context;)Z";
				// The Java boolean result is returned unchanged, and the Context is only passed
				// through.
				return _members.StaticMethods.InvokeBooleanMethod (__id, __args);
			} finally {
				if (p0 != null)
					GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnevio.ndk_sc.ble']/class[@name='LV_BLELock']/method[@name='isSupportBle' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("isSupportBle", "(Landroid/content/Context;)Z", "")]
		public static unsafe bool IsSupportBle (global::Android.Content.Context p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				const string __id = "isSupportBle.(Landroid/content/Context;)Z";
				// Like IsBleEnable, this is a static JNI call with no managed override path.
				return _members.StaticMethods.InvokeBooleanMethod (__id, __args);
			} finally {
				if (p0 != null)
					GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Supplies the cached delegate that lets Java's setScanTimeout reach a managed override.
		/// </summary>
		static Delegate GetSetScanTimeout_IHandler ()
		{
			if (cb_setScanTimeout_I == null)
				cb_setScanTimeout_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetScanTimeout_I);
			return cb_setScanTimeout_I;
		}

		static void n_SetScanTimeout_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			LV_BLELock __this = global::Java.Lang.Object.GetObject<LV_BLELock> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetScanTimeout (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnevio.ndk_sc.ble']/class[@name='LV_BLELock']/method[@name='setScanTimeout' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setScanTimeout", "(I)V", "GetSetScanTimeout_IHandler")]
		public virtual unsafe void SetScanTimeout (int p0)
		{
			// The int is passed unchanged as a Java int, and its units and valid range are decided
			// by the Java method.
			const string __id = "setScanTimeout.(I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Supplies the cached delegate that lets Java's startScan reach a managed override.
		/// </summary>
		static Delegate GetStartScanHandler ()
		{
			if (cb_startScan == null)
				cb_startScan = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StartScan);
			return cb_startScan;
		}

		static void n_StartScan (IntPtr jnienv, IntPtr native__this)
		{
			// The peer is resolved without taking ownership, and then the virtual StartScan runs
			// the override.
			LV_BLELock __this = global::Java.Lang.Object.GetObject<LV_BLELock> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StartScan ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnevio.ndk_sc.ble']/class[@name='LV_BLELock']/method[@name='startScan' and count(parameter)=0]"
		[Register ("startScan", "()V", "GetStartScanHandler")]
		public virtual unsafe void StartScan ()
		{
			const string __id = "startScan.()V";
			try {
				// For a managed subclass this call is non-virtual, so base.StartScan in an
				// override reaches the Java code.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Supplies the cached delegate that lets Java's stopScan reach a managed override.
		/// </summary>
		static Delegate GetStopScanHandler ()
		{
			if (cb_stopScan == null)
				cb_stopScan = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StopScan);
			return cb_stopScan;
		}

		static void n_StopScan (IntPtr jnienv, IntPtr native__this)
		{
			LV_BLELock __this = global::Java.Lang.Object.GetObject<LV_BLELock> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StopScan ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnevio.ndk_sc.ble']/class[@name='LV_BLELock']/method[@name='stopScan' and count(parameter)=0]"
		[Register ("stopScan", "()V", "GetStopScanHandler")]
		public virtual unsafe void StopScan ()
		{
			const string __id = "stopScan.()V";
			try {
				// As with StartScan, subclass calls go non-virtually to the Java implementation,
				// which avoids recursion back into n_StopScan.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

	}
}
#pragma warning restore 1591
