/*
 * Exposes the Java class com.squareup.sdk.pos.ChargeRequest and its nested Builder, Error,
 * ErrorCode, Success and TenderType classes to C# as thin JNI wrappers. Each class keeps one
 * static JniPeerMembers table. Every method, field accessor and enum constant finds its Java
 * member through that table by a "name.signature" key, so nothing is cached on the managed side
 * and every read goes to the Java object. Managed arguments become JNI local references before a
 * call and are released in finally blocks, and Java results are wrapped with TransferLocalRef so
 * the new wrapper owns that local reference. Data flows from a Builder, created with an amount and
 * currency and configured by chained calls, to Build, which returns a ChargeRequest whose Java
 * fields the properties here read and write.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Squareup.Sdk.Pos {

	/// <summary>
	/// Register maps this managed type to the Java class named in the attribute.
	/// DoNotGenerateAcw=true means no Java callable wrapper is generated, because the Java class
	/// already exists in the bound library.
	/// </summary>
	[global::Android.Runtime.Register ("com/squareup/sdk/pos/ChargeRequest", DoNotGenerateAcw=true)]
	public sealed class ChargeRequest : global::Java.Lang.Object {

		/// <summary>
		/// The runtime uses this constructor to wrap an existing Java object handle. The transfer
		/// value decides how the passed reference is owned; for example, TransferLocalRef lets this
		/// wrapper take over a local reference and release it.
		/// </summary>
		internal ChargeRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Calls the Java instance method newBuilder with no arguments, so the argument pointer is
		/// null. In the key "()Lcom/squareup/sdk/pos/ChargeRequest$Builder;" the empty parentheses
		/// are the JNI parameter list and the L...; part is the object return type.
		/// </summary>
		[Register ("newBuilder", "()Lcom/squareup/sdk/pos/ChargeRequest$Builder;", "")]
		public unsafe global::Com.Squareup.Sdk.Pos.ChargeRequest.Builder NewBuilder ()
		{
			// InvokeAbstractObjectMethod dispatches on the Java object's runtime class. The
			// returned local reference goes to GetObject with TransferLocalRef, so the managed
			// Builder takes ownership of it.
			return global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.ChargeRequest.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod ("newBuilder.()Lcom/squareup/sdk/pos/ChargeRequest$Builder;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// This overload takes an amount and a currency. Its JNI signature
		/// (ILcom/squareup/sdk/pos/CurrencyCode;) lists an int and then a CurrencyCode object, in
		/// the same order as the two argument slots filled below.
		/// </summary>
		[Register ("newBuilder", "(ILcom/squareup/sdk/pos/CurrencyCode;)Lcom/squareup/sdk/pos/ChargeRequest$Builder;", "")]
		public unsafe global::Com.Squareup.Sdk.Pos.ChargeRequest.Builder NewBuilder (int totalAmount, global::Com.Squareup.Sdk.Pos.CurrencyCode currencyCode)
		{
			try {
				// The arguments sit in a stack-allocated array of two JniArgumentValue slots, so
				// no heap allocation is made. The pointer is valid only until this method returns.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (totalAmount);
				// A null currencyCode reaches Java as a null reference (IntPtr.Zero). Otherwise
				// the wrapper's existing handle is borrowed rather than duplicated, which is why
				// no DeleteLocalRef follows for it.
				__args [1] = new JniArgumentValue (currencyCode == null ? IntPtr.Zero : ((global::Java.Lang.Object) currencyCode).Handle);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("newBuilder.(ILcom/squareup/sdk/pos/CurrencyCode;)Lcom/squareup/sdk/pos/ChargeRequest$Builder;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.ChargeRequest.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the managed CurrencyCode wrapper reachable until the Java call has
				// returned. Its handle, which sits only as a raw value in the argument array,
				// therefore cannot be released by collection mid-call.
				GC.KeepAlive (currencyCode);
			}
		}

		/// <summary>
		/// Binds the Java class name to this managed type and is shared by every member of
		/// ChargeRequest. Being static readonly, it is created once for the type, and all method
		/// and field lookups go through it by name and JNI signature.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/squareup/sdk/pos/ChargeRequest", typeof (ChargeRequest));

		/// <summary>
		/// Reads and writes the Java long field autoReturnMillis directly. J is the JNI code for
		/// long, so a value such as 4000 is stored unchanged as a 64-bit Java long.
		/// </summary>
		[Register ("autoReturnMillis")]
		public long AutoReturnMillis {
			get {
				return _members.InstanceFields.GetInt64Value ("autoReturnMillis.J", this);
			}
			set {
				_members.InstanceFields.SetValue ("autoReturnMillis.J", this, value);
			}
		}

		/// <summary>
		/// Each get does a fresh JNI field read and wraps the result, so it reflects whatever the
		/// Java field holds at that moment, including changes made from Java.
		/// </summary>
		[Register ("currencyCode")]
		public global::Com.Squareup.Sdk.Pos.CurrencyCode CurrencyCode {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.CurrencyCode> (_members.InstanceFields.GetObjectValue ("currencyCode.Lcom/squareup/sdk/pos/CurrencyCode;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// The setter turns the value into a new local reference, stores it in the field,
				// then deletes the temporary reference. In JNI a stored field keeps the object on
				// its own, so deleting the local reference in finally leaves the field intact and
				// keeps the local reference table from filling up.
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("currencyCode.Lcom/squareup/sdk/pos/CurrencyCode;", this, new JniObjectReference (local_value));
				} finally {
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		/// <summary>
		/// Strings cross the boundary as copies. The getter builds a new C# string from the Java
		/// String, and the setter creates a new Java String with NewString. Later changes to the
		/// Java field are seen only by reading the property again.
		/// </summary>
		[Register ("customerId")]
		public string CustomerId {
			get {
				return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("customerId.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// The Java String created here is a local reference owned by this setter. The
				// finally block deletes it whether or not SetValue throws.
				IntPtr local_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("customerId.Ljava/lang/String;", this, new JniObjectReference (local_value));
				} finally {
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		/// <summary>
		/// Same string-field pattern as CustomerId. Ljava/lang/String; is the JNI type descriptor
		/// for java.lang.String, so the key names the field locationId of that type.
		/// </summary>
		[Register ("locationId")]
		public string LocationId {
			get {
				return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("locationId.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr local_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("locationId.Ljava/lang/String;", this, new JniObjectReference (local_value));
				} finally {
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		/// <summary>
		/// The key is resolved against the Java class only at run time, so the name and descriptor
		/// must match the Java field exactly for this accessor to work.
		/// </summary>
		[Register ("note")]
		public string Note {
			get {
				return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("note.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr local_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("note.Ljava/lang/String;", this, new JniObjectReference (local_value));
				} finally {
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		/// <summary>
		/// Error and Success also have a RequestMetadata property. Each reads its own Java field of
		/// that name through its own _members table, not through this one.
		/// </summary>
		[Register ("requestMetadata")]
		public string RequestMetadata {
			get {
				return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("requestMetadata.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr local_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("requestMetadata.Ljava/lang/String;", this, new JniObjectReference (local_value));
				} finally {
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		/// <summary>
		/// The Java field is a java.util.Set but is exposed as a non-generic ICollection. The
		/// getter builds a JavaSet from the returned handle, and the setter converts a managed
		/// collection to a Java set handle.
		/// </summary>
		[Register ("tenderTypes")]
		public global::System.Collections.ICollection TenderTypes {
			get {
				return JavaSet.FromJniHandle (_members.InstanceFields.GetObjectValue ("tenderTypes.Ljava/util/Set;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// ToLocalJniHandle yields a local reference for the converted set, and the
				// reference is deleted once the field is set. This is the same ownership rule the
				// string setters follow.
				IntPtr local_value = JavaSet.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("tenderTypes.Ljava/util/Set;", this, new JniObjectReference (local_value));
				} finally {
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		/// <summary>
		/// Stored as a 32-bit Java int (descriptor I), so values are limited to the range
		/// −2147483648 to 2147483647.
		/// </summary>
		[Register ("totalAmount")]
		public int TotalAmount {
			get {
				return _members.InstanceFields.GetInt32Value ("totalAmount.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("totalAmount.I", this, value);
			}
		}

		/// <summary>
		/// Returns the raw JNI handle of the Java class object for ChargeRequest, read from
		/// _members.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the shared _members table to the Java.Lang.Object base, so base-class operations
		/// use the ChargeRequest class entry. The two attributes hide it from the debugger view and
		/// editor completion.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the base class which Java class and managed type
		/// this wrapper binds. Both come from _members, so they stay consistent with
		/// JniPeerMembers.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Returns the managed type registered in _members, which is ChargeRequest because the
		/// table was built with typeof (ChargeRequest).
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps the Java nested class ChargeRequest$Builder; the $ in the JNI name marks a nested
		/// class. Each setter-style method returns a Builder wrapper for the Java return value, so
		/// calls can be chained before Build.
		/// </summary>
		[global::Android.Runtime.Register ("com/squareup/sdk/pos/ChargeRequest$Builder", DoNotGenerateAcw=true)]
		public sealed class Builder : global::Java.Lang.Object {

			/// <summary>
			/// Runtime wrapping constructor with the same role as ChargeRequest's. It is internal,
			/// so managed callers create builders through the public constructor below.
			/// </summary>
			internal Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Creates a new Java Builder by calling its (int, CurrencyCode) constructor. The base
			/// call starts with no handle. If a handle is already present when this body runs, a
			/// Java object is already bound to this instance, so the body returns rather than
			/// create a second one.
			/// </summary>
			[Register (".ctor", "(ILcom/squareup/sdk/pos/CurrencyCode;)V", "")]
			public unsafe Builder (int totalAmount, global::Com.Squareup.Sdk.Pos.CurrencyCode currencyCode) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (totalAmount);
					__args [1] = new JniArgumentValue (currencyCode == null ? IntPtr.Zero : ((global::Java.Lang.Object) currencyCode).Handle);
					// Creation happens in two steps. StartCreateInstance obtains the Java object
					// for the runtime type of this, SetHandle makes this wrapper own that local
					// reference, and FinishCreateInstance then runs the Java constructor with the
					// same arguments. Because the handle is bound between the two calls, the
					// instance is attached before construction completes.
					var __r = _members.InstanceMethods.StartCreateInstance ("(ILcom/squareup/sdk/pos/CurrencyCode;)V", ((object) this).GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("(ILcom/squareup/sdk/pos/CurrencyCode;)V", this, __args);
				} finally {
					// Keeps the CurrencyCode wrapper alive across both creation calls, since only
					// its raw handle is stored in the argument array.
					GC.KeepAlive (currencyCode);
				}
			}

			/// <summary>
			/// Builder has its own table keyed on the nested Java class name, separate from
			/// ChargeRequest's, so every Builder key is looked up on the Builder class.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/squareup/sdk/pos/ChargeRequest$Builder", typeof (Builder));

			/// <summary>
			/// Returns the JNI class handle for ChargeRequest$Builder from Builder's own table. The
			/// new modifier marks it as hiding a member of the same name.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// These three overrides mirror those of ChargeRequest but return Builder's own table,
			/// class handle and managed type.
			/// </summary>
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
			/// Forwards a timeout and a java.util.concurrent.TimeUnit to the Java autoReturn
			/// method; the signature (JLjava/util/concurrent/TimeUnit;) reads as a long followed by
			/// a TimeUnit. For example, AutoReturn (3500, TimeUnit.Milliseconds) passes 3500 as a
			/// 64-bit value together with the handle of that TimeUnit constant.
			/// </summary>
			[Register ("autoReturn", "(JLjava/util/concurrent/TimeUnit;)Lcom/squareup/sdk/pos/ChargeRequest$Builder;", "")]
			public unsafe global::Com.Squareup.Sdk.Pos.ChargeRequest.Builder AutoReturn (long timeout, global::Java.Util.Concurrent.TimeUnit unit)
			{
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (timeout);
					// A null unit reaches Java as a null reference. The wrapper's handle is
					// borrowed, not duplicated, so nothing is deleted afterwards and only
					// GC.KeepAlive is needed.
					__args [1] = new JniArgumentValue (unit == null ? IntPtr.Zero : ((global::Java.Lang.Object) unit).Handle);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("autoReturn.(JLjava/util/concurrent/TimeUnit;)Lcom/squareup/sdk/pos/ChargeRequest$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.ChargeRequest.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					GC.KeepAlive (unit);
				}
			}

			/// <summary>
			/// Calls the Java build method with no arguments and wraps the resulting ChargeRequest,
			/// which owns the returned local reference. The result comes from the Java builder's
			/// current state, because this wrapper keeps no copy of the values set through it.
			/// </summary>
			[Register ("build", "()Lcom/squareup/sdk/pos/ChargeRequest;", "")]
			public unsafe global::Com.Squareup.Sdk.Pos.ChargeRequest Build ()
			{
				return global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.ChargeRequest> (_members.InstanceMethods.InvokeAbstractObjectMethod ("build.()Lcom/squareup/sdk/pos/ChargeRequest;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Passes a customer id to the Java builder. The string is copied into a new Java
			/// String, that local reference is the only argument, and finally deletes it after the
			/// call whether or not the call throws.
			/// </summary>
			[Register ("customerId", "(Ljava/lang/String;)Lcom/squareup/sdk/pos/ChargeRequest$Builder;", "")]
			public unsafe global::Com.Squareup.Sdk.Pos.ChargeRequest.Builder CustomerId (string customerId)
			{
				IntPtr native_customerId = JNIEnv.NewString (customerId);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_customerId);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("customerId.(Ljava/lang/String;)Lcom/squareup/sdk/pos/ChargeRequest$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.ChargeRequest.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_customerId);
				}
			}

			/// <summary>
			/// Follows the same single-string pattern as CustomerId, calling the Java
			/// enforceBusinessLocation method with the location id.
			/// </summary>
			[Register ("enforceBusinessLocation", "(Ljava/lang/String;)Lcom/squareup/sdk/pos/ChargeRequest$Builder;", "")]
			public unsafe global::Com.Squareup.Sdk.Pos.ChargeRequest.Builder EnforceBusinessLocation (string locationId)
			{
				IntPtr native_locationId = JNIEnv.NewString (locationId);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_locationId);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("enforceBusinessLocation.(Ljava/lang/String;)Lcom/squareup/sdk/pos/ChargeRequest$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.ChargeRequest.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_locationId);
				}
			}

			/// <summary>
			/// Follows the same single-string pattern and calls note. Deleting the local reference
			/// afterwards does not affect a value the Java builder stored, because a stored field
			/// keeps its own reference.
			/// </summary>
			[Register ("note", "(Ljava/lang/String;)Lcom/squareup/sdk/pos/ChargeRequest$Builder;", "")]
			public unsafe global::Com.Squareup.Sdk.Pos.ChargeRequest.Builder Note (string note)
			{
				IntPtr native_note = JNIEnv.NewString (note);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_note);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("note.(Ljava/lang/String;)Lcom/squareup/sdk/pos/ChargeRequest$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.ChargeRequest.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_note);
				}
			}

			/// <summary>
			/// Follows the same single-string pattern, calling requestMetadata on the Java builder
			/// and wrapping the builder it returns.
			/// </summary>
			[Register ("requestMetadata", "(Ljava/lang/String;)Lcom/squareup/sdk/pos/ChargeRequest$Builder;", "")]
			public unsafe global::Com.Squareup.Sdk.Pos.ChargeRequest.Builder RequestMetadata (string requestMetadata)
			{
				IntPtr native_requestMetadata = JNIEnv.NewString (requestMetadata);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_requestMetadata);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("requestMetadata.(Ljava/lang/String;)Lcom/squareup/sdk/pos/ChargeRequest$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.ChargeRequest.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_requestMetadata);
				}
			}

			/// <summary>
			/// Takes tender types as a params array. RestrictTendersTo (TenderType.Card,
			/// TenderType.Cash) builds a two-element C# array, and NewArray turns it into a Java
			/// TenderType[] of length 2 that is passed as the only argument.
			/// </summary>
			[Register ("restrictTendersTo", "([Lcom/squareup/sdk/pos/ChargeRequest$TenderType;)Lcom/squareup/sdk/pos/ChargeRequest$Builder;", "")]
			public unsafe global::Com.Squareup.Sdk.Pos.ChargeRequest.Builder RestrictTendersTo (params global::Com.Squareup.Sdk.Pos.ChargeRequest.TenderType[] tenderTypes)
			{
				IntPtr native_tenderTypes = JNIEnv.NewArray (tenderTypes);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_tenderTypes);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("restrictTendersTo.([Lcom/squareup/sdk/pos/ChargeRequest$TenderType;)Lcom/squareup/sdk/pos/ChargeRequest$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.ChargeRequest.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Cleanup runs only for a non-null array. CopyArray writes the Java array's
					// elements back into the C# array, so any change the Java method made to the
					// array it received shows up in the caller's array before the local reference
					// is deleted.
					if (tenderTypes != null) {
						JNIEnv.CopyArray (native_tenderTypes, tenderTypes);
						JNIEnv.DeleteLocalRef (native_tenderTypes);
					}
					// Keeps the managed array, and through it the TenderType wrappers it holds,
					// reachable until the Java call and the copy back are finished.
					GC.KeepAlive (tenderTypes);
				}
			}

			/// <summary>
			/// Overload for a generic collection. JavaCollection&lt;TenderType&gt;.ToLocalJniHandle
			/// produces a java.util.Collection local reference, which matches the
			/// (Ljava/util/Collection;) signature. Unlike the array overload, nothing is copied
			/// back into the caller's collection, and finally deletes the reference
			/// unconditionally.
			/// </summary>
			[Register ("restrictTendersTo", "(Ljava/util/Collection;)Lcom/squareup/sdk/pos/ChargeRequest$Builder;", "")]
			public unsafe global::Com.Squareup.Sdk.Pos.ChargeRequest.Builder RestrictTendersTo (global::System.Collections.Generic.ICollection<global::Com.Squareup.Sdk.Pos.ChargeRequest.TenderType> tenderTypes)
			{
				IntPtr native_tenderTypes = JavaCollection<global::Com.Squareup.Sdk.Pos.ChargeRequest.TenderType>.ToLocalJniHandle (tenderTypes);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_tenderTypes);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("restrictTendersTo.(Ljava/util/Collection;)Lcom/squareup/sdk/pos/ChargeRequest$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.ChargeRequest.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_tenderTypes);
					GC.KeepAlive (tenderTypes);
				}
			}

		}

		/// <summary>
		/// Wraps the Java ChargeRequest$Error class. The class is not sealed and its handle
		/// constructor is protected, so managed types can derive from it. Its code, debug
		/// description and request metadata are Java fields reached through the properties below.
		/// </summary>
		[global::Android.Runtime.Register ("com/squareup/sdk/pos/ChargeRequest$Error", DoNotGenerateAcw=true)]
		public class Error : global::Java.Lang.Object {

			/// <summary>
			/// Protected rather than internal, so derived wrapper types can pass an existing handle
			/// up to Java.Lang.Object.
			/// </summary>
			protected Error (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Creates a Java Error from an ErrorCode and two strings, using the same early return
			/// and two-step creation as Builder's constructor. The finally block deletes both
			/// string references and keeps code alive, whether creation succeeds or throws.
			/// </summary>
			[Register (".ctor", "(Lcom/squareup/sdk/pos/ChargeRequest$ErrorCode;Ljava/lang/String;Ljava/lang/String;)V", "")]
			public unsafe Error (global::Com.Squareup.Sdk.Pos.ChargeRequest.ErrorCode code, string debugDescription, string requestMetadata) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				IntPtr native_debugDescription = JNIEnv.NewString (debugDescription);
				IntPtr native_requestMetadata = JNIEnv.NewString (requestMetadata);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [3];
					// The argument order must follow the signature: the ErrorCode first, then
					// debugDescription, then requestMetadata. A null code becomes a Java null
					// reference.
					__args [0] = new JniArgumentValue (code == null ? IntPtr.Zero : ((global::Java.Lang.Object) code).Handle);
					__args [1] = new JniArgumentValue (native_debugDescription);
					__args [2] = new JniArgumentValue (native_requestMetadata);
					var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/squareup/sdk/pos/ChargeRequest$ErrorCode;Ljava/lang/String;Ljava/lang/String;)V", ((object) this).GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("(Lcom/squareup/sdk/pos/ChargeRequest$ErrorCode;Ljava/lang/String;Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_debugDescription);
					JNIEnv.DeleteLocalRef (native_requestMetadata);
					GC.KeepAlive (code);
				}
			}

			/// <summary>
			/// The table for the Error class. The field keys below, such as the one for code with
			/// descriptor Lcom/squareup/sdk/pos/ChargeRequest$ErrorCode;, are resolved on this
			/// class.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/squareup/sdk/pos/ChargeRequest$Error", typeof (Error));

			/// <summary>
			/// Reads the code field into a new ErrorCode wrapper on each access. The setter passes
			/// the enum wrapper through ToLocalJniHandle and deletes the temporary local reference
			/// after storing it.
			/// </summary>
			[Register ("code")]
			public global::Com.Squareup.Sdk.Pos.ChargeRequest.ErrorCode Code {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.ChargeRequest.ErrorCode> (_members.InstanceFields.GetObjectValue ("code.Lcom/squareup/sdk/pos/ChargeRequest$ErrorCode;", this).Handle, JniHandleOwnership.TransferLocalRef);
				}
				set {
					IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
					try {
						_members.InstanceFields.SetValue ("code.Lcom/squareup/sdk/pos/ChargeRequest$ErrorCode;", this, new JniObjectReference (local_value));
					} finally {
						JNIEnv.DeleteLocalRef (local_value);
					}
				}
			}

			/// <summary>
			/// The string field accessors on Error use the same copy-in, copy-out pattern as
			/// ChargeRequest's string properties.
			/// </summary>
			[Register ("debugDescription")]
			public string DebugDescription {
				get {
					return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("debugDescription.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
				}
				set {
					IntPtr local_value = JNIEnv.NewString (value);
					try {
						_members.InstanceFields.SetValue ("debugDescription.Ljava/lang/String;", this, new JniObjectReference (local_value));
					} finally {
						JNIEnv.DeleteLocalRef (local_value);
					}
				}
			}

			[Register ("requestMetadata")]
			public string RequestMetadata {
				get {
					return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("requestMetadata.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
				}
				set {
					IntPtr local_value = JNIEnv.NewString (value);
					try {
						_members.InstanceFields.SetValue ("requestMetadata.Ljava/lang/String;", this, new JniObjectReference (local_value));
					} finally {
						JNIEnv.DeleteLocalRef (local_value);
					}
				}
			}

			/// <summary>
			/// Returns the JNI class handle for ChargeRequest$Error from Error's own table.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// As in Builder, these overrides return the Error class's own table, class handle and
			/// managed type.
			/// </summary>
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
		}

		/// <summary>
		/// Binds a Java enum as a class derived from Java.Lang.Enum rather than as a C# enum. Each
		/// constant is an object fetched from a static Java field when its property is read, and no
		/// integer values are exposed here.
		/// </summary>
		[global::Android.Runtime.Register ("com/squareup/sdk/pos/ChargeRequest$ErrorCode", DoNotGenerateAcw=true)]
		public sealed class ErrorCode : global::Java.Lang.Enum {

			internal ErrorCode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Calls the Java enum's static valueOf with the given name. The name must be a
			/// constant's Java name, such as "NO_NETWORK", not the C# property name NoNetwork; an
			/// unknown name makes Java throw IllegalArgumentException.
			/// </summary>
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/squareup/sdk/pos/ChargeRequest$ErrorCode;", "")]
			public static unsafe global::Com.Squareup.Sdk.Pos.ChargeRequest.ErrorCode ValueOf (string name)
			{
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// StaticMethods is used because valueOf belongs to the class, so no instance
					// is passed, only the argument array.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/squareup/sdk/pos/ChargeRequest$ErrorCode;", __args);
					return global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.ChargeRequest.ErrorCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			/// <summary>
			/// Calls the static values method and converts the returned Java array into a C#
			/// ErrorCode[] with GetArray. Each call yields a new managed array, in the Java
			/// declaration order.
			/// </summary>
			[Register ("values", "()[Lcom/squareup/sdk/pos/ChargeRequest$ErrorCode;", "")]
			public static unsafe global::Com.Squareup.Sdk.Pos.ChargeRequest.ErrorCode[] Values ()
			{
				return (global::Com.Squareup.Sdk.Pos.ChargeRequest.ErrorCode[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/squareup/sdk/pos/ChargeRequest$ErrorCode;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Squareup.Sdk.Pos.ChargeRequest.ErrorCode));
			}

			/// <summary>
			/// The table for the ErrorCode enum class, used by the static methods and every
			/// constant property below.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/squareup/sdk/pos/ChargeRequest$ErrorCode", typeof (ErrorCode));

			/// <summary>
			/// Each constant property reads the matching public static field of the Java enum on
			/// every access, keyed by the Java constant name and the enum's descriptor, and wraps
			/// the result. Nothing is cached here.
			/// </summary>
			[Register ("CUSTOMER_MANAGEMENT_NOT_SUPPORTED")]
			public static global::Com.Squareup.Sdk.Pos.ChargeRequest.ErrorCode CustomerManagementNotSupported {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.ChargeRequest.ErrorCode> (_members.StaticFields.GetObjectValue ("CUSTOMER_MANAGEMENT_NOT_SUPPORTED.Lcom/squareup/sdk/pos/ChargeRequest$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("DISABLED")]
			public static global::Com.Squareup.Sdk.Pos.ChargeRequest.ErrorCode Disabled {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.ChargeRequest.ErrorCode> (_members.StaticFields.GetObjectValue ("DISABLED.Lcom/squareup/sdk/pos/ChargeRequest$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("ERROR_INVALID_CUSTOMER_ID")]
			public static global::Com.Squareup.Sdk.Pos.ChargeRequest.ErrorCode ErrorInvalidCustomerId {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.ChargeRequest.ErrorCode> (_members.StaticFields.GetObjectValue ("ERROR_INVALID_CUSTOMER_ID.Lcom/squareup/sdk/pos/ChargeRequest$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Marked Obsolete with the message "deprecated", so C# callers get an obsolete-member
			/// warning. The property still reads the Java constant just as the others do.
			/// </summary>
			[global::System.Obsolete ("deprecated")]
			[Register ("GIFT_CARDS_NOT_SUPPORTED")]
			public static global::Com.Squareup.Sdk.Pos.ChargeRequest.ErrorCode GiftCardsNotSupported {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.ChargeRequest.ErrorCode> (_members.StaticFields.GetObjectValue ("GIFT_CARDS_NOT_SUPPORTED.Lcom/squareup/sdk/pos/ChargeRequest$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("ILLEGAL_LOCATION_ID")]
			public static global::Com.Squareup.Sdk.Pos.ChargeRequest.ErrorCode IllegalLocationId {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.ChargeRequest.ErrorCode> (_members.StaticFields.GetObjectValue ("ILLEGAL_LOCATION_ID.Lcom/squareup/sdk/pos/ChargeRequest$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Also marked Obsolete; it reads INSUFFICIENT_CARD_BALANCE in the same way as the
			/// other constants.
			/// </summary>
			[global::System.Obsolete ("deprecated")]
			[Register ("INSUFFICIENT_CARD_BALANCE")]
			public static global::Com.Squareup.Sdk.Pos.ChargeRequest.ErrorCode InsufficientCardBalance {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.ChargeRequest.ErrorCode> (_members.StaticFields.GetObjectValue ("INSUFFICIENT_CARD_BALANCE.Lcom/squareup/sdk/pos/ChargeRequest$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("INVALID_REQUEST")]
			public static global::Com.Squareup.Sdk.Pos.ChargeRequest.ErrorCode InvalidRequest {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.ChargeRequest.ErrorCode> (_members.StaticFields.GetObjectValue ("INVALID_REQUEST.Lcom/squareup/sdk/pos/ChargeRequest$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("NO_EMPLOYEE_LOGGED_IN")]
			public static global::Com.Squareup.Sdk.Pos.ChargeRequest.ErrorCode NoEmployeeLoggedIn {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.ChargeRequest.ErrorCode> (_members.StaticFields.GetObjectValue ("NO_EMPLOYEE_LOGGED_IN.Lcom/squareup/sdk/pos/ChargeRequest$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("NO_NETWORK")]
			public static global::Com.Squareup.Sdk.Pos.ChargeRequest.ErrorCode NoNetwork {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.ChargeRequest.ErrorCode> (_members.StaticFields.GetObjectValue ("NO_NETWORK.Lcom/squareup/sdk/pos/ChargeRequest$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("NO_RESULT")]
			public static global::Com.Squareup.Sdk.Pos.ChargeRequest.ErrorCode NoResult {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.ChargeRequest.ErrorCode> (_members.StaticFields.GetObjectValue ("NO_RESULT.Lcom/squareup/sdk/pos/ChargeRequest$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("TRANSACTION_ALREADY_IN_PROGRESS")]
			public static global::Com.Squareup.Sdk.Pos.ChargeRequest.ErrorCode TransactionAlreadyInProgress {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.ChargeRequest.ErrorCode> (_members.StaticFields.GetObjectValue ("TRANSACTION_ALREADY_IN_PROGRESS.Lcom/squareup/sdk/pos/ChargeRequest$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("TRANSACTION_CANCELED")]
			public static global::Com.Squareup.Sdk.Pos.ChargeRequest.ErrorCode TransactionCanceled {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.ChargeRequest.ErrorCode> (_members.StaticFields.GetObjectValue ("TRANSACTION_CANCELED.Lcom/squareup/sdk/pos/ChargeRequest$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Also marked Obsolete; it reads UNAUTHORIZED_CLIENT_ID in the same way as the other
			/// constants.
			/// </summary>
			[global::System.Obsolete ("deprecated")]
			[Register ("UNAUTHORIZED_CLIENT_ID")]
			public static global::Com.Squareup.Sdk.Pos.ChargeRequest.ErrorCode UnauthorizedClientId {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.ChargeRequest.ErrorCode> (_members.StaticFields.GetObjectValue ("UNAUTHORIZED_CLIENT_ID.Lcom/squareup/sdk/pos/ChargeRequest$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("UNEXPECTED")]
			public static global::Com.Squareup.Sdk.Pos.ChargeRequest.ErrorCode Unexpected {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.ChargeRequest.ErrorCode> (_members.StaticFields.GetObjectValue ("UNEXPECTED.Lcom/squareup/sdk/pos/ChargeRequest$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("UNSUPPORTED_API_VERSION")]
			public static global::Com.Squareup.Sdk.Pos.ChargeRequest.ErrorCode UnsupportedApiVersion {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.ChargeRequest.ErrorCode> (_members.StaticFields.GetObjectValue ("UNSUPPORTED_API_VERSION.Lcom/squareup/sdk/pos/ChargeRequest$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("USER_NOT_ACTIVATED")]
			public static global::Com.Squareup.Sdk.Pos.ChargeRequest.ErrorCode UserNotActivated {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.ChargeRequest.ErrorCode> (_members.StaticFields.GetObjectValue ("USER_NOT_ACTIVATED.Lcom/squareup/sdk/pos/ChargeRequest$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("USER_NOT_LOGGED_IN")]
			public static global::Com.Squareup.Sdk.Pos.ChargeRequest.ErrorCode UserNotLoggedIn {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.ChargeRequest.ErrorCode> (_members.StaticFields.GetObjectValue ("USER_NOT_LOGGED_IN.Lcom/squareup/sdk/pos/ChargeRequest$ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Returns the JNI class handle for ChargeRequest$ErrorCode from the enum's own table.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// These overrides return the ErrorCode table, class handle and managed type, in the
			/// same way as the other nested classes.
			/// </summary>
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
		}

		/// <summary>
		/// Wraps the Java ChargeRequest$Success class, which holds a client transaction id, a
		/// server transaction id and request metadata, all as string fields. Like Error, it is not
		/// sealed and can be created from C#.
		/// </summary>
		[global::Android.Runtime.Register ("com/squareup/sdk/pos/ChargeRequest$Success", DoNotGenerateAcw=true)]
		public class Success : global::Java.Lang.Object {

			protected Success (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Builds a Java Success from three strings, using the same early return and two-step
			/// creation as the other constructors. Each string becomes a local reference that
			/// finally deletes. No managed wrapper handles go into the argument array, so no
			/// GC.KeepAlive is needed.
			/// </summary>
			[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "")]
			public unsafe Success (string clientTransactionId, string serverTransactionId, string requestMetadata) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				IntPtr native_clientTransactionId = JNIEnv.NewString (clientTransactionId);
				IntPtr native_serverTransactionId = JNIEnv.NewString (serverTransactionId);
				IntPtr native_requestMetadata = JNIEnv.NewString (requestMetadata);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [3];
					__args [0] = new JniArgumentValue (native_clientTransactionId);
					__args [1] = new JniArgumentValue (native_serverTransactionId);
					__args [2] = new JniArgumentValue (native_requestMetadata);
					var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", ((object) this).GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_clientTransactionId);
					JNIEnv.DeleteLocalRef (native_serverTransactionId);
					JNIEnv.DeleteLocalRef (native_requestMetadata);
				}
			}

			/// <summary>
			/// The table for the Success class, against which the three string field keys below are
			/// resolved.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/squareup/sdk/pos/ChargeRequest$Success", typeof (Success));

			/// <summary>
			/// Reads and writes the Java field directly. Each get returns a new C# string copied
			/// from the Java String.
			/// </summary>
			[Register ("clientTransactionId")]
			public string ClientTransactionId {
				get {
					return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("clientTransactionId.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
				}
				set {
					IntPtr local_value = JNIEnv.NewString (value);
					try {
						_members.InstanceFields.SetValue ("clientTransactionId.Ljava/lang/String;", this, new JniObjectReference (local_value));
					} finally {
						JNIEnv.DeleteLocalRef (local_value);
					}
				}
			}

			[Register ("requestMetadata")]
			public string RequestMetadata {
				get {
					return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("requestMetadata.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
				}
				set {
					IntPtr local_value = JNIEnv.NewString (value);
					try {
						_members.InstanceFields.SetValue ("requestMetadata.Ljava/lang/String;", this, new JniObjectReference (local_value));
					} finally {
						JNIEnv.DeleteLocalRef (local_value);
					}
				}
			}

			/// <summary>
			/// Uses the same pattern for the serverTransactionId field. A Java-side change becomes
			/// visible on the next read.
			/// </summary>
			[Register ("serverTransactionId")]
			public string ServerTransactionId {
				get {
					return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("serverTransactionId.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
				}
				set {
					IntPtr local_value = JNIEnv.NewString (value);
					try {
						_members.InstanceFields.SetValue ("serverTransactionId.Ljava/lang/String;", this, new JniObjectReference (local_value));
					} finally {
						JNIEnv.DeleteLocalRef (local_value);
					}
				}
			}

			/// <summary>
			/// Returns the JNI class handle for ChargeRequest$Success from Success's own table.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// These overrides return the Success table, class handle and managed type, in the same
			/// way as the other nested classes.
			/// </summary>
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
		}

		/// <summary>
		/// Wraps the Java TenderType enum in the same way as ErrorCode. Its constants are the
		/// values the two RestrictTendersTo overloads accept.
		/// </summary>
		[global::Android.Runtime.Register ("com/squareup/sdk/pos/ChargeRequest$TenderType", DoNotGenerateAcw=true)]
		public sealed class TenderType : global::Java.Lang.Enum {

			internal TenderType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Looks up a constant by its Java name. For example, "CARD_ON_FILE" refers to the same
			/// Java constant that the CardOnFile property reads.
			/// </summary>
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/squareup/sdk/pos/ChargeRequest$TenderType;", "")]
			public static unsafe global::Com.Squareup.Sdk.Pos.ChargeRequest.TenderType ValueOf (string name)
			{
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/squareup/sdk/pos/ChargeRequest$TenderType;", __args);
					return global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.ChargeRequest.TenderType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			/// <summary>
			/// Calls the static values method and converts the result into a new C# TenderType[] on
			/// each call.
			/// </summary>
			[Register ("values", "()[Lcom/squareup/sdk/pos/ChargeRequest$TenderType;", "")]
			public static unsafe global::Com.Squareup.Sdk.Pos.ChargeRequest.TenderType[] Values ()
			{
				return (global::Com.Squareup.Sdk.Pos.ChargeRequest.TenderType[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/squareup/sdk/pos/ChargeRequest$TenderType;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Squareup.Sdk.Pos.ChargeRequest.TenderType));
			}

			/// <summary>
			/// The table for the TenderType enum class, used by ValueOf, Values and the constant
			/// properties.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/squareup/sdk/pos/ChargeRequest$TenderType", typeof (TenderType));

			/// <summary>
			/// As with ErrorCode, each read fetches the static field again. Four constants are
			/// exposed: Card, CardOnFile, Cash and Other.
			/// </summary>
			[Register ("CARD")]
			public static global::Com.Squareup.Sdk.Pos.ChargeRequest.TenderType Card {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.ChargeRequest.TenderType> (_members.StaticFields.GetObjectValue ("CARD.Lcom/squareup/sdk/pos/ChargeRequest$TenderType;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("CARD_ON_FILE")]
			public static global::Com.Squareup.Sdk.Pos.ChargeRequest.TenderType CardOnFile {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.ChargeRequest.TenderType> (_members.StaticFields.GetObjectValue ("CARD_ON_FILE.Lcom/squareup/sdk/pos/ChargeRequest$TenderType;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("CASH")]
			public static global::Com.Squareup.Sdk.Pos.ChargeRequest.TenderType Cash {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.ChargeRequest.TenderType> (_members.StaticFields.GetObjectValue ("CASH.Lcom/squareup/sdk/pos/ChargeRequest$TenderType;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("OTHER")]
			public static global::Com.Squareup.Sdk.Pos.ChargeRequest.TenderType Other {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.ChargeRequest.TenderType> (_members.StaticFields.GetObjectValue ("OTHER.Lcom/squareup/sdk/pos/ChargeRequest$TenderType;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Returns the JNI class handle for ChargeRequest$TenderType from the enum's own table.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// These overrides return the TenderType table, class handle and managed type, as in
			/// the other nested classes.
			/// </summary>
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
		}
	}
}
