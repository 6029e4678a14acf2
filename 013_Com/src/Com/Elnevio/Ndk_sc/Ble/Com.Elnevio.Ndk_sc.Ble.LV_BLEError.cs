/*
 * Exposes a Java enum's constants and methods to C# through JNI. Each static property reads one
 * constant's static field and wraps it in a managed peer, Code calls the Java instance getter, and
 * ValueOf and Values call the enum's static lookup methods. Every member goes through the single
 * static _members table, which holds the Java class reference and caches field and method IDs
 * keyed by the name-and-signature strings. Managed instances come only from the runtime wrapping
 * existing Java objects, because the sole constructor is internal and takes a raw handle.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace Com.Elnevio.Ndk_sc.Ble {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.elnevio.ndk_sc.ble']/enum[@name='LV_BLEError']"
	[global::Android.Runtime.Register ("com/elnevio/ndk_sc/ble/LV_BLEError", DoNotGenerateAcw=true)]
	public sealed class LV_BLEError : global::Java.Lang.Enum {
		/// <summary>
		/// All constant properties share one pattern. The string given to GetObjectValue is the
		/// Java field name, a dot, then the field's JNI type descriptor, and it must match the Java
		/// class exactly or the lookup fails at runtime. Nothing is cached on the managed side, so
		/// every read performs a JNI static field read.
		/// </summary>
		[Register ("COMMUNICATION_TIMEOUTS")]
		public static global::Com.Elnevio.Ndk_sc.Ble.LV_BLEError CommunicationTimeouts {
			get {
				// GetObjectValue yields a new local reference. TransferLocalRef hands that
				// reference to GetObject, which takes ownership and releases it after finding or
				// creating the managed peer, so reading constants in a loop does not pile up local
				// references.
				return global::Java.Lang.Object.GetObject<global::Com.Elnevio.Ndk_sc.Ble.LV_BLEError> (_members.StaticFields.GetObjectValue ("COMMUNICATION_TIMEOUTS.Lcom/elnevio/ndk_sc/ble/LV_BLEError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("CONNECT_FAILURE")]
		public static global::Com.Elnevio.Ndk_sc.Ble.LV_BLEError ConnectFailure {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Elnevio.Ndk_sc.Ble.LV_BLEError> (_members.StaticFields.GetObjectValue ("CONNECT_FAILURE.Lcom/elnevio/ndk_sc/ble/LV_BLEError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("CONNECT_TIMEOUT")]
		public static global::Com.Elnevio.Ndk_sc.Ble.LV_BLEError ConnectTimeout {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Elnevio.Ndk_sc.Ble.LV_BLEError> (_members.StaticFields.GetObjectValue ("CONNECT_TIMEOUT.Lcom/elnevio/ndk_sc/ble/LV_BLEError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("DISCOVER_SERVICES_FAILURE")]
		public static global::Com.Elnevio.Ndk_sc.Ble.LV_BLEError DiscoverServicesFailure {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Elnevio.Ndk_sc.Ble.LV_BLEError> (_members.StaticFields.GetObjectValue ("DISCOVER_SERVICES_FAILURE.Lcom/elnevio/ndk_sc/ble/LV_BLEError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("ENABLE_NOTIFY_ERORR")]
		public static global::Com.Elnevio.Ndk_sc.Ble.LV_BLEError EnableNotifyErorr {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Elnevio.Ndk_sc.Ble.LV_BLEError> (_members.StaticFields.GetObjectValue ("ENABLE_NOTIFY_ERORR.Lcom/elnevio/ndk_sc/ble/LV_BLEError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("GET_CHARACTERISTIC_ERROR")]
		public static global::Com.Elnevio.Ndk_sc.Ble.LV_BLEError GetCharacteristicError {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Elnevio.Ndk_sc.Ble.LV_BLEError> (_members.StaticFields.GetObjectValue ("GET_CHARACTERISTIC_ERROR.Lcom/elnevio/ndk_sc/ble/LV_BLEError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("GET_SERVICE_ERROR")]
		public static global::Com.Elnevio.Ndk_sc.Ble.LV_BLEError GetServiceError {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Elnevio.Ndk_sc.Ble.LV_BLEError> (_members.StaticFields.GetObjectValue ("GET_SERVICE_ERROR.Lcom/elnevio/ndk_sc/ble/LV_BLEError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("KEY_DOUBLELOCK")]
		public static global::Com.Elnevio.Ndk_sc.Ble.LV_BLEError KeyDoublelock {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Elnevio.Ndk_sc.Ble.LV_BLEError> (_members.StaticFields.GetObjectValue ("KEY_DOUBLELOCK.Lcom/elnevio/ndk_sc/ble/LV_BLEError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("KEY_FORBIDDEN_ERROR")]
		public static global::Com.Elnevio.Ndk_sc.Ble.LV_BLEError KeyForbiddenError {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Elnevio.Ndk_sc.Ble.LV_BLEError> (_members.StaticFields.GetObjectValue ("KEY_FORBIDDEN_ERROR.Lcom/elnevio/ndk_sc/ble/LV_BLEError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("KEY_OTHER_ERROR")]
		public static global::Com.Elnevio.Ndk_sc.Ble.LV_BLEError KeyOtherError {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Elnevio.Ndk_sc.Ble.LV_BLEError> (_members.StaticFields.GetObjectValue ("KEY_OTHER_ERROR.Lcom/elnevio/ndk_sc/ble/LV_BLEError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("KEY_REPLACE_ERROR")]
		public static global::Com.Elnevio.Ndk_sc.Ble.LV_BLEError KeyReplaceError {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Elnevio.Ndk_sc.Ble.LV_BLEError> (_members.StaticFields.GetObjectValue ("KEY_REPLACE_ERROR.Lcom/elnevio/ndk_sc/ble/LV_BLEError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("KEY_ROOM_ERROR")]
		public static global::Com.Elnevio.Ndk_sc.Ble.LV_BLEError KeyRoomError {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Elnevio.Ndk_sc.Ble.LV_BLEError> (_members.StaticFields.GetObjectValue ("KEY_ROOM_ERROR.Lcom/elnevio/ndk_sc/ble/LV_BLEError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("KEY_TIME_ERROR")]
		public static global::Com.Elnevio.Ndk_sc.Ble.LV_BLEError KeyTimeError {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Elnevio.Ndk_sc.Ble.LV_BLEError> (_members.StaticFields.GetObjectValue ("KEY_TIME_ERROR.Lcom/elnevio/ndk_sc/ble/LV_BLEError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("REV_MESSAGE_ERROR")]
		public static global::Com.Elnevio.Ndk_sc.Ble.LV_BLEError RevMessageError {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Elnevio.Ndk_sc.Ble.LV_BLEError> (_members.StaticFields.GetObjectValue ("REV_MESSAGE_ERROR.Lcom/elnevio/ndk_sc/ble/LV_BLEError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("SCAN_TIMEOUT")]
		public static global::Com.Elnevio.Ndk_sc.Ble.LV_BLEError ScanTimeout {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Elnevio.Ndk_sc.Ble.LV_BLEError> (_members.StaticFields.GetObjectValue ("SCAN_TIMEOUT.Lcom/elnevio/ndk_sc/ble/LV_BLEError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("SUCCESS")]
		public static global::Com.Elnevio.Ndk_sc.Ble.LV_BLEError Success {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Elnevio.Ndk_sc.Ble.LV_BLEError> (_members.StaticFields.GetObjectValue ("SUCCESS.Lcom/elnevio/ndk_sc/ble/LV_BLEError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("WRITER_CHARACTERISTIC_ERROR")]
		public static global::Com.Elnevio.Ndk_sc.Ble.LV_BLEError WriterCharacteristicError {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Elnevio.Ndk_sc.Ble.LV_BLEError> (_members.StaticFields.GetObjectValue ("WRITER_CHARACTERISTIC_ERROR.Lcom/elnevio/ndk_sc/ble/LV_BLEError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// This is the raw JNI handle of the Java class held by _members. The reference is owned by
		/// _members, so callers must use it without deleting it.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// The runtime's base-class helpers receive this same shared table, so they resolve IDs
		/// against this Java class rather than a more general one.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Unfortunately this cannot be changed as it will affect consumers")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType give the Java class and managed type this wrapper
		/// binds. Dispatch helpers compare an instance's runtime type against them when choosing
		/// between virtual and non-virtual calls.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Unfortunately this cannot be changed as it will affect consumers")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Unfortunately this cannot be changed as it will affect consumers")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime calls this constructor when a Java reference of this enum type must be
		/// surfaced in C#. The transfer argument says whether the new peer takes ownership of
		/// javaReference and must release it.
		/// </summary>
		internal LV_BLEError (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnevio.ndk_sc.ble']/enum[@name='LV_BLEError']/method[@name='getCode' and count(parameter)=0]"
		public unsafe int Code {
			[global::Android.Runtime.Register ("getCode", "()I", "")]
			get {
				const string __id = "getCode.()I";
				try {
					// The class is sealed, so there is no managed override to consider, and the
					// call goes straight to the Java object's getCode.
					return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnevio.ndk_sc.ble']/enum[@name='LV_BLEError']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/elnevio/ndk_sc/ble/LV_BLEError;", "")]
		public static unsafe global::Com.Elnevio.Ndk_sc.Ble.LV_BLEError ValueOf (string p0)
		{
			// The managed string is copied into a new Java string held as a local reference. The
			// finally block deletes that reference whether or not the call throws.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				// The one-element argument buffer lives on the stack, so it needs no freeing and
				// is valid only inside this method.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_p0);
				const string __id = "valueOf.(Ljava/lang/String;)Lcom/elnevio/ndk_sc/ble/LV_BLEError;";
				// The Java valueOf matches the exact constant name, including case. For example,
				// ValueOf("SUCCESS") yields the same Java constant as the Success property. A name
				// with no matching constant makes the Java method throw, which surfaces here as a
				// managed exception and skips the return.
				global::Java.Interop.JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// TransferLocalRef lets GetObject take the returned local reference and release it
				// once the peer is resolved.
				return global::Java.Lang.Object.GetObject<global::Com.Elnevio.Ndk_sc.Ble.LV_BLEError> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnevio.ndk_sc.ble']/enum[@name='LV_BLEError']/method[@name='values' and count(parameter)=0]"
		[global::Android.Runtime.Register ("values", "()[Lcom/elnevio/ndk_sc/ble/LV_BLEError;", "")]
		public static unsafe global::Com.Elnevio.Ndk_sc.Ble.LV_BLEError[] Values ()
		{
			// The Java values() method returns a freshly allocated array on every call, in
			// declaration order. Each call here therefore crosses JNI and builds a new managed
			// array.
			const string __id = "values.()[Lcom/elnevio/ndk_sc/ble/LV_BLEError;";
			try {
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// GetArray converts each Java element into an LV_BLEError peer inside a managed
				// array. Because of TransferLocalRef, it then releases the local reference to the
				// Java array.
				return (global::Com.Elnevio.Ndk_sc.Ble.LV_BLEError[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Elnevio.Ndk_sc.Ble.LV_BLEError));
			} finally {
			}
		}

		/// <summary>
		/// This table is built once from the Java class path and this managed type. Every property
		/// and method above resolves its field or method through it, with IDs cached after first
		/// use.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/elnevio/ndk_sc/ble/LV_BLEError", typeof (LV_BLEError));
	}
}
#pragma warning restore 1591
