/*
 * Wraps a Java command queue and its nested types so that C# code can call into Java and also
 * override Java methods from C#. Calls from C# go through the per-type static _members tables,
 * which find Java methods by name plus JNI signature. Calls from Java into overridden members
 * enter through the static n_ methods, which the Get...Handler methods hand to the runtime as
 * cached delegates named in each Register attribute. The abstract AsyncCommand, SyncCommand and
 * CommandQueue types each pair with an internal Invoker subclass that forwards abstract methods to
 * Java when the object was made on the Java side, and Status mirrors a Java enum whose constants
 * are read from static fields on every access.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace UK.CO.Calbevo.Thermalib.Util
{
	/// <java-name>
	/// uk/co/calbevo/thermalib/util/CommandQueue
	/// </java-name>
	[global::Android.Runtime.Register ("uk/co/calbevo/thermalib/util/CommandQueue", DoNotGenerateAcw=true)]
	public abstract class CommandQueue : global::Java.Lang.Object {
		/// <summary>
		/// Gives other bindings the JNI class handle for the Java CommandQueue class, taken from
		/// the shared _members table.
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
		/// Wraps an existing Java object; this is the path the runtime takes for objects created on
		/// the Java side, with transfer saying who owns the reference.
		/// </summary>
		protected CommandQueue (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='uk.co.calbevo.thermalib.util']/class[@name='CommandQueue']/constructor[@name='CommandQueue' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public CommandQueue () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a handle is already set, the Java side created this object first and only needed
			// a managed peer, so construction stops here.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// GetType() is passed rather than CommandQueue, so for a C# subclass the Java
				// object created follows that subclass; FinishCreateInstance must run after
				// SetHandle because it works on the handle just stored.
				SetHandle (_members.InstanceMethods.StartCreateInstance ("()V", GetType (), null).Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegates, built on first request and then reused; holding them in statics keeps
		/// the callbacks handed to the runtime reachable for as long as the type is loaded.
		/// </summary>
		static Delegate cb_reset;
		static Delegate cb_size;
		static Delegate cb_submitNext;
#pragma warning disable 0169
		/// <summary>
		/// Named as the connector in the Register attribute on Reset; the runtime asks for it when
		/// a managed subclass overrides Reset, so Java calls to reset() land in n_Reset.
		/// </summary>
		static Delegate GetResetHandler ()
		{
			if (cb_reset == null)
				cb_reset = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Reset);
			return cb_reset;
		}

		/// <summary>
		/// Entry point for Java calling reset() on an object whose managed peer overrides Reset:
		/// finds that peer from the JNI handle, then dispatches virtually to the override.
		/// </summary>
		static void n_Reset (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the reference belongs to the calling Java frame; this method
			// must not release it.
			global::UK.CO.Calbevo.Thermalib.Util.CommandQueue __this = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.Util.CommandQueue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Reset ();
		}

		static Delegate GetSizeHandler ()
		{
			if (cb_size == null)
				cb_size = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_Size);
			return cb_size;
		}

		/// <summary>
		/// The managed Size result is returned as the Java int of size(), with no conversion in
		/// between.
		/// </summary>
		static int n_Size (IntPtr jnienv, IntPtr native__this)
		{
			global::UK.CO.Calbevo.Thermalib.Util.CommandQueue __this = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.Util.CommandQueue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Size ();
		}

		static Delegate GetSubmitNextHandler ()
		{
			if (cb_submitNext == null)
				cb_submitNext = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_SubmitNext);
			return cb_submitNext;
		}

		/// <summary>
		/// Same pattern as n_Reset, for Java calls to submitNext() on an object with a managed
		/// override.
		/// </summary>
		static void n_SubmitNext (IntPtr jnienv, IntPtr native__this)
		{
			global::UK.CO.Calbevo.Thermalib.Util.CommandQueue __this = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.Util.CommandQueue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SubmitNext ();
		}
#pragma warning restore 0169

		/// <java-name>
		/// reset
		/// </java-name>
		[global::Android.Runtime.Register ("reset", "()V", "GetResetHandler")]
		public virtual unsafe void Reset ()
		{
			// Calls Java reset(); when a managed override calls base.Reset(), this goes to the
			// Java implementation instead of looping back into the override.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("reset.()V", this, null);
		}
		/// <java-name>
		/// size
		/// </java-name>
		[global::Android.Runtime.Register ("size", "()I", "GetSizeHandler")]
		public virtual unsafe int Size ()
		{
			// Returns exactly what Java size() returns; nothing about the queue is tracked on the
			// C# side.
			return _members.InstanceMethods.InvokeVirtualInt32Method ("size.()I", this, null);
		}
		/// <java-name>
		/// submitNext
		/// </java-name>
		[global::Android.Runtime.Register ("submitNext", "()V", "GetSubmitNextHandler")]
		public virtual unsafe void SubmitNext ()
		{
			// Forwards to Java submitNext(); any queue state it reads or changes lives in the Java
			// object.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("submitNext.()V", this, null);
		}

		/// <summary>
		/// Lookup table bound to the Java CommandQueue class and to the managed CommandQueue type,
		/// shared by every instance.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("uk/co/calbevo/thermalib/util/CommandQueue", typeof (CommandQueue));

		/// <java-name>
		/// uk/co/calbevo/thermalib/util/CommandQueue$AsyncCommand
		/// </java-name>
		[global::Android.Runtime.Register ("uk/co/calbevo/thermalib/util/CommandQueue$AsyncCommand", DoNotGenerateAcw=true)]
		public abstract class AsyncCommand : global::Java.Lang.Object {
			/// <java-name>
			/// isAsync
			/// </java-name>
			public virtual unsafe bool IsAsync {
				// The Register attribute sits on the getter because Java isAsync() is a method,
				// surfaced here as a property.
				[global::Android.Runtime.Register ("isAsync", "()Z", "GetIsAsyncHandler")]
				get {
					const string __id = "isAsync.()Z";
					// Java isAsync() is queried on every read; the value is never cached, so a
					// Java implementation may return different answers over time.
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				}
			}
			/// <java-name>
			/// execute
			/// </java-name>
			[global::Android.Runtime.Register ("execute", "()Z", "GetExecuteHandler")]
			public abstract bool Execute ();
			/// <java-name>
			/// reportStatus
			/// </java-name>
			[global::Android.Runtime.Register ("reportStatus", "(Luk/co/calbevo/thermalib/util/CommandQueue$Status;)V", "GetReportStatus_Luk_co_calbevo_thermalib_util_CommandQueue_Status_Handler")]
			public abstract void ReportStatus (global::UK.CO.Calbevo.Thermalib.Util.CommandQueue.Status p0);
			/// <summary>
			/// JNI class handle for the nested Java class, whose name uses $ as Java nested class
			/// names do.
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
			/// Used by the runtime, including through AsyncCommandInvoker, to wrap a command that
			/// already exists in Java.
			/// </summary>
			protected AsyncCommand (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static Delegate cb_isAsync;
			static Delegate cb_execute;
			static Delegate cb_reportStatus_Luk_co_calbevo_thermalib_util_CommandQueue_Status_;
#pragma warning disable 0169
			static Delegate GetIsAsyncHandler ()
			{
				if (cb_isAsync == null)
					cb_isAsync = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsAsync);
				return cb_isAsync;
			}

			/// <summary>
			/// Lets Java read isAsync() from a managed subclass that overrides IsAsync.
			/// </summary>
			static bool n_IsAsync (IntPtr jnienv, IntPtr native__this)
			{
				global::UK.CO.Calbevo.Thermalib.Util.CommandQueue.AsyncCommand __this = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.Util.CommandQueue.AsyncCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.IsAsync;
			}

			static Delegate GetExecuteHandler ()
			{
				if (cb_execute == null)
					cb_execute = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_Execute);
				return cb_execute;
			}

			/// <summary>
			/// Java's execute() returns whatever bool the managed Execute override returns; an
			/// exception thrown there propagates back toward the Java caller.
			/// </summary>
			static bool n_Execute (IntPtr jnienv, IntPtr native__this)
			{
				global::UK.CO.Calbevo.Thermalib.Util.CommandQueue.AsyncCommand __this = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.Util.CommandQueue.AsyncCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.Execute ();
			}

			static Delegate GetReportStatus_Luk_co_calbevo_thermalib_util_CommandQueue_Status_Handler ()
			{
				if (cb_reportStatus_Luk_co_calbevo_thermalib_util_CommandQueue_Status_ == null)
					cb_reportStatus_Luk_co_calbevo_thermalib_util_CommandQueue_Status_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_ReportStatus_Luk_co_calbevo_thermalib_util_CommandQueue_Status_);
				return cb_reportStatus_Luk_co_calbevo_thermalib_util_CommandQueue_Status_;
			}

			/// <summary>
			/// Both the command and its Status argument are looked up from references owned by the
			/// Java caller, so neither is released here.
			/// </summary>
			static void n_ReportStatus_Luk_co_calbevo_thermalib_util_CommandQueue_Status_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::UK.CO.Calbevo.Thermalib.Util.CommandQueue.AsyncCommand __this = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.Util.CommandQueue.AsyncCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Turns the Java enum constant into its managed Status wrapper before handing it
				// to the override.
				global::UK.CO.Calbevo.Thermalib.Util.CommandQueue.Status p0 = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.Util.CommandQueue.Status> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.ReportStatus (p0);
			}
#pragma warning restore 0169

			// Metadata.xml XPath class reference: path="/api/package[@name='uk.co.calbevo.thermalib.util']/class[@name='CommandQueue.AsyncCommand']"
			[Register (".ctor", "()V", "")]
			public AsyncCommand () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A preset handle means Java created this command first; otherwise a new Java
				// object is created for the runtime type, then construction is completed on it.
				if (Handle != IntPtr.Zero)
					return;

				try {
					SetHandle (_members.InstanceMethods.StartCreateInstance ("()V", GetType (), null).Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
				} finally {
				}
			}

			/// <summary>
			/// Keyed to the nested Java name with $, so lookups resolve against
			/// CommandQueue$AsyncCommand and not the outer class.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("uk/co/calbevo/thermalib/util/CommandQueue$AsyncCommand", typeof (AsyncCommand));
		}

		/// <summary>
		/// Registered under the same Java name as AsyncCommand, so a Java-made command arriving in
		/// C# can be wrapped in this concrete type; its overrides send the abstract calls back to
		/// Java.
		/// </summary>
		[global::Android.Runtime.Register ("uk/co/calbevo/thermalib/util/CommandQueue$AsyncCommand", DoNotGenerateAcw=true)]
		internal class AsyncCommandInvoker : AsyncCommand {

			public AsyncCommandInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// A separate table typed to the invoker, so ThresholdType reports AsyncCommandInvoker
			/// while lookups still target the same Java class.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("uk/co/calbevo/thermalib/util/CommandQueue$AsyncCommand", typeof (AsyncCommandInvoker));

			// Metadata.xml XPath method reference: path="/api/package[@name='uk.co.calbevo.thermalib.util']/class[@name='CommandQueue.AsyncCommand']/method[@name='execute' and count(parameter)=0]"
			[Register ("execute", "()Z", "GetExecuteHandler")]
			public override unsafe bool Execute ()
			{
				// Dispatches through Java to whichever Java class implements execute(), since the
				// abstract base has no body to call directly.
				return _members.InstanceMethods.InvokeAbstractBooleanMethod ("execute.()Z", this, null);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='uk.co.calbevo.thermalib.util']/class[@name='CommandQueue.AsyncCommand']/method[@name='reportStatus' and count(parameter)=1 and parameter[1][@type='uk.co.calbevo.thermalib.util.CommandQueue.Status']]"
			[Register ("reportStatus", "(Luk/co/calbevo/thermalib/util/CommandQueue$Status;)V", "GetReportStatus_Luk_co_calbevo_thermalib_util_CommandQueue_Status_Handler")]
			public override unsafe void ReportStatus (global::UK.CO.Calbevo.Thermalib.Util.CommandQueue.Status p0)
			{
				// Same JNI key that the Register attribute above names, so the managed and Java
				// sides agree on which reportStatus is meant.
				const string __id = "reportStatus.(Luk/co/calbevo/thermalib/util/CommandQueue$Status;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (p0);
					_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
				} finally {
					// Keeps the Status wrapper alive until Java has returned, so its Java
					// reference stays valid for the whole call.
					GC.KeepAlive (p0);
				}
			}

		}

		/// <java-name>
		/// uk/co/calbevo/thermalib/util/CommandQueue$SyncCommand
		/// </java-name>
		[global::Android.Runtime.Register ("uk/co/calbevo/thermalib/util/CommandQueue$SyncCommand", DoNotGenerateAcw=true)]
		public abstract class SyncCommand : global::Java.Lang.Object {
			/// <java-name>
			/// isAsync
			/// </java-name>
			public virtual unsafe bool IsAsync {
				// Mirrors AsyncCommand.IsAsync, but resolves isAsync() on the Java SyncCommand
				// class through this type's own _members.
				[global::Android.Runtime.Register ("isAsync", "()Z", "GetIsAsyncHandler")]
				get {
					const string __id = "isAsync.()Z";
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				}
			}
			/// <java-name>
			/// execute
			/// </java-name>
			[global::Android.Runtime.Register ("execute", "()Z", "GetExecuteHandler")]
			public abstract bool Execute ();
			/// <java-name>
			/// reportStatus
			/// </java-name>
			[global::Android.Runtime.Register ("reportStatus", "(Luk/co/calbevo/thermalib/util/CommandQueue$Status;)V", "GetReportStatus_Luk_co_calbevo_thermalib_util_CommandQueue_Status_Handler")]
			public abstract void ReportStatus (global::UK.CO.Calbevo.Thermalib.Util.CommandQueue.Status p0);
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
			/// Wraps a Java SyncCommand that already exists; the Register name on
			/// SyncCommandInvoker lets the runtime pick that type for such objects.
			/// </summary>
			protected SyncCommand (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static Delegate cb_isAsync;
			static Delegate cb_execute;
			static Delegate cb_reportStatus_Luk_co_calbevo_thermalib_util_CommandQueue_Status_;
#pragma warning disable 0169
			static Delegate GetIsAsyncHandler ()
			{
				if (cb_isAsync == null)
					cb_isAsync = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsAsync);
				return cb_isAsync;
			}

			static bool n_IsAsync (IntPtr jnienv, IntPtr native__this)
			{
				global::UK.CO.Calbevo.Thermalib.Util.CommandQueue.SyncCommand __this = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.Util.CommandQueue.SyncCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.IsAsync;
			}

			static Delegate GetExecuteHandler ()
			{
				if (cb_execute == null)
					cb_execute = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_Execute);
				return cb_execute;
			}

			/// <summary>
			/// Java execute() on a managed SyncCommand subclass arrives here and runs the C#
			/// Execute override, returning its bool unchanged.
			/// </summary>
			static bool n_Execute (IntPtr jnienv, IntPtr native__this)
			{
				global::UK.CO.Calbevo.Thermalib.Util.CommandQueue.SyncCommand __this = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.Util.CommandQueue.SyncCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.Execute ();
			}

			static Delegate GetReportStatus_Luk_co_calbevo_thermalib_util_CommandQueue_Status_Handler ()
			{
				if (cb_reportStatus_Luk_co_calbevo_thermalib_util_CommandQueue_Status_ == null)
					cb_reportStatus_Luk_co_calbevo_thermalib_util_CommandQueue_Status_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_ReportStatus_Luk_co_calbevo_thermalib_util_CommandQueue_Status_);
				return cb_reportStatus_Luk_co_calbevo_thermalib_util_CommandQueue_Status_;
			}

			/// <summary>
			/// Java reportStatus() on a managed subclass arrives here; neither reference is owned
			/// or released by this method.
			/// </summary>
			static void n_ReportStatus_Luk_co_calbevo_thermalib_util_CommandQueue_Status_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::UK.CO.Calbevo.Thermalib.Util.CommandQueue.SyncCommand __this = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.Util.CommandQueue.SyncCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::UK.CO.Calbevo.Thermalib.Util.CommandQueue.Status p0 = global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.Util.CommandQueue.Status> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.ReportStatus (p0);
			}
#pragma warning restore 0169

			// Metadata.xml XPath class reference: path="/api/package[@name='uk.co.calbevo.thermalib.util']/class[@name='CommandQueue.SyncCommand']"
			[Register (".ctor", "()V", "")]
			public SyncCommand () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Same two-step creation as the other constructors: skip if a handle exists,
				// otherwise create and then finish the Java object for the runtime type.
				if (Handle != IntPtr.Zero)
					return;

				try {
					SetHandle (_members.InstanceMethods.StartCreateInstance ("()V", GetType (), null).Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
				} finally {
				}
			}

			static readonly JniPeerMembers _members = new XAPeerMembers ("uk/co/calbevo/thermalib/util/CommandQueue$SyncCommand", typeof (SyncCommand));
		}

		[global::Android.Runtime.Register ("uk/co/calbevo/thermalib/util/CommandQueue$SyncCommand", DoNotGenerateAcw=true)]
		internal class SyncCommandInvoker : SyncCommand {

			public SyncCommandInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Lookup table for the Java SyncCommand class, typed to the invoker so ThresholdType
			/// reports SyncCommandInvoker.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("uk/co/calbevo/thermalib/util/CommandQueue$SyncCommand", typeof (SyncCommandInvoker));

			// Metadata.xml XPath method reference: path="/api/package[@name='uk.co.calbevo.thermalib.util']/class[@name='CommandQueue.SyncCommand']/method[@name='execute' and count(parameter)=0]"
			[Register ("execute", "()Z", "GetExecuteHandler")]
			public override unsafe bool Execute ()
			{
				// Calls the Java implementation of execute() and returns its bool as is.
				return _members.InstanceMethods.InvokeAbstractBooleanMethod ("execute.()Z", this, null);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='uk.co.calbevo.thermalib.util']/class[@name='CommandQueue.SyncCommand']/method[@name='reportStatus' and count(parameter)=1 and parameter[1][@type='uk.co.calbevo.thermalib.util.CommandQueue.Status']]"
			[Register ("reportStatus", "(Luk/co/calbevo/thermalib/util/CommandQueue$Status;)V", "GetReportStatus_Luk_co_calbevo_thermalib_util_CommandQueue_Status_Handler")]
			public override unsafe void ReportStatus (global::UK.CO.Calbevo.Thermalib.Util.CommandQueue.Status p0)
			{
				const string __id = "reportStatus.(Luk/co/calbevo/thermalib/util/CommandQueue$Status;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (p0);
					_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
				} finally {
					// Keeps p0 reachable until the Java reportStatus call has finished.
					GC.KeepAlive (p0);
				}
			}

		}

		/// <java-name>
		/// uk/co/calbevo/thermalib/util/CommandQueue$Status
		/// </java-name>
		[global::Android.Runtime.Register ("uk/co/calbevo/thermalib/util/CommandQueue$Status", DoNotGenerateAcw=true)]
		public sealed class Status : global::Java.Lang.Enum {

			// Metadata.xml XPath field reference: path="/api/package[@name='uk.co.calbevo.thermalib.util']/class[@name='CommandQueue.Status']/field[@name='FAILED']"
			[Register ("FAILED")]
			public static global::UK.CO.Calbevo.Thermalib.Util.CommandQueue.Status Failed {
				// Each read fetches the Java FAILED constant and wraps the returned local
				// reference; the wrapper is not stored in a field here, so repeated reads repeat
				// the lookup.
				get {
					const string __id = "FAILED.Luk/co/calbevo/thermalib/util/CommandQueue$Status;";
					var __ret = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.Util.CommandQueue.Status> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='uk.co.calbevo.thermalib.util']/class[@name='CommandQueue.Status']/field[@name='QUEUE_ACCEPTED']"
			[Register ("QUEUE_ACCEPTED")]
			public static global::UK.CO.Calbevo.Thermalib.Util.CommandQueue.Status QueueAccepted {
				get {
					// Reads the QUEUE_ACCEPTED static field from Java on every access; the C# name
					// QueueAccepted differs from the Java constant name.
					const string __id = "QUEUE_ACCEPTED.Luk/co/calbevo/thermalib/util/CommandQueue$Status;";
					var __ret = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.Util.CommandQueue.Status> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='uk.co.calbevo.thermalib.util']/class[@name='CommandQueue.Status']/field[@name='QUEUE_REJECTED']"
			[Register ("QUEUE_REJECTED")]
			public static global::UK.CO.Calbevo.Thermalib.Util.CommandQueue.Status QueueRejected {
				get {
					// Reads the QUEUE_REJECTED constant from Java on every access, taking
					// ownership of the returned local reference.
					const string __id = "QUEUE_REJECTED.Luk/co/calbevo/thermalib/util/CommandQueue$Status;";
					var __ret = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.Util.CommandQueue.Status> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='uk.co.calbevo.thermalib.util']/class[@name='CommandQueue.Status']/field[@name='SUCCEEDED']"
			[Register ("SUCCEEDED")]
			public static global::UK.CO.Calbevo.Thermalib.Util.CommandQueue.Status Succeeded {
				get {
					// Reads the SUCCEEDED constant from Java on every access.
					const string __id = "SUCCEEDED.Luk/co/calbevo/thermalib/util/CommandQueue$Status;";
					var __ret = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.Util.CommandQueue.Status> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='uk.co.calbevo.thermalib.util']/class[@name='CommandQueue.Status']/field[@name='UNKNOWN']"
			[Register ("UNKNOWN")]
			public static global::UK.CO.Calbevo.Thermalib.Util.CommandQueue.Status Unknown {
				get {
					// Reads the UNKNOWN constant from Java on every access.
					const string __id = "UNKNOWN.Luk/co/calbevo/thermalib/util/CommandQueue$Status;";
					var __ret = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.Util.CommandQueue.Status> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// JNI class handle for the Java Status enum class.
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
			/// Internal, so only the runtime wraps existing Java constants; C# code outside this
			/// assembly cannot make new Status values.
			/// </summary>
			internal Status (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Lookup table for the Java Status enum, used by the constant getters, valueOf and
			/// values.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("uk/co/calbevo/thermalib/util/CommandQueue$Status", typeof (Status));

			// Metadata.xml XPath method reference: path="/api/package[@name='uk.co.calbevo.thermalib.util']/class[@name='CommandQueue.Status']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Luk/co/calbevo/thermalib/util/CommandQueue$Status;", "")]
			public static unsafe global::UK.CO.Calbevo.Thermalib.Util.CommandQueue.Status ValueOf (string name)
			{
				// Creates a Java string owned by this method; it is deleted in finally whether or
				// not valueOf succeeds.
				IntPtr native_name = JNIEnv.NewString (name);
				const string __id = "valueOf.(Ljava/lang/String;)Luk/co/calbevo/thermalib/util/CommandQueue$Status;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// Names are matched against the Java constant names, so "QUEUE_ACCEPTED" finds
					// a constant while the C# property name "QueueAccepted" does not; for a name
					// with no match, Java enum valueOf throws, and that surfaces as an exception
					// here.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.Util.CommandQueue.Status> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='uk.co.calbevo.thermalib.util']/class[@name='CommandQueue.Status']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Luk/co/calbevo/thermalib/util/CommandQueue$Status;", "")]
			public static unsafe global::UK.CO.Calbevo.Thermalib.Util.CommandQueue.Status[] Values ()
			{
				const string __id = "values.()[Luk/co/calbevo/thermalib/util/CommandQueue$Status;";
				try {
					// Converts the Java array into a managed Status array; its order is the Java
					// declaration order of the constants, which need not match the order of the
					// properties above.
					return (global::UK.CO.Calbevo.Thermalib.Util.CommandQueue.Status[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::UK.CO.Calbevo.Thermalib.Util.CommandQueue.Status));
				} finally {
				}
			}

		}
	}

	/// <summary>
	/// Concrete type the runtime can use to wrap Java-made CommandQueue objects, since CommandQueue
	/// itself is abstract and cannot be instantiated from C#.
	/// </summary>
	[global::Android.Runtime.Register ("uk/co/calbevo/thermalib/util/CommandQueue", DoNotGenerateAcw=true)]
	internal class CommandQueueInvoker : CommandQueue {

		public CommandQueueInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Bound to the same Java class as CommandQueue but typed to the invoker, so ThresholdType
		/// reports CommandQueueInvoker while calls inherited from CommandQueue still resolve
		/// against the Java CommandQueue class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("uk/co/calbevo/thermalib/util/CommandQueue", typeof (CommandQueueInvoker));

	}
}
