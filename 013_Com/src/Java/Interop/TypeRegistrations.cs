/*
 * Exposes four static methods of one Java class to managed code through JNI, plus a package
 * registration that registers nothing. Each wrapper turns its managed arguments into JNI local
 * references and packs them into a stack-allocated argument array. It then invokes the static Java
 * method through the shared _members instance and converts the returned Java string back into a
 * managed string. Its finally block copies array contents back into the caller's byte array and
 * releases the local references, even when the call throws.
 */
using System;

namespace Java.Interop
{

	/// <summary>
	/// TypeRegistrations
	/// </summary>
	internal class __TypeRegistrations
	{

		/// <summary>
		/// Both arrays are empty, so TypeManager receives no Java package prefixes and no
		/// converters for looking up types.
		/// </summary>
		public static void RegisterPackages ()
		{

			TypeManager.RegisterPackages (
				new string[] {
					// None
				},
				new global::System.Converter<string, global::System.Type>[] {
					// None
				}
			);
				
		}

		/// <summary>
		/// Maps javaType through mappings to a type name and returns null at once when there is no
		/// mapping, so Type.GetType never sees a null name.
		/// </summary>
		private static global::System.Type Lookup (string[] mappings, string javaType)
		{
			var type = TypeManager.LookupTypeMapping (mappings, javaType);

			if (type == null) {
				return null;
			}

			return global::System.Type.GetType (type);
		}
	}
}
namespace Com.Elnevio.Ndk_sc {

	[global::Android.Runtime.Register ("com/elnevio/ndk_sc/EncFactory", DoNotGenerateAcw=true)]
	public class EncFactory : global::Java.Lang.Object {


		/// <summary>
		/// Hides the base member with the same name and returns the JNI class handle held by
		/// _members.
		/// </summary>
		internal static new IntPtr class_ref {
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
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java instance, and transfer tells the base class whether this wrapper
		/// takes ownership of javaReference.
		/// </summary>
		protected EncFactory (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// This one instance binds the JNI class name to EncFactory, and every wrapper below uses
		/// it for the class handle and for static method calls.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members =  new global::Android.Runtime.XAPeerMembers ("com/elnevio/ndk_sc/EncFactory", typeof (EncFactory));

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnevio.ndk_sc']/class[@name='EncFactory']/method[@name='decAuthCode' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("decAuthCode", "([BLjava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string DecAuthCode (byte[] p0, string? p1)
		{
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewArray (p0);
			IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
			// The try starts only after both local references exist, so the finally block releases
			// them even if the invocation or the string conversion throws.
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_p0);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_p1);
				// The key is the Java method name and its JNI signature joined by a dot, here
				// byte[] and String in, String out.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("decAuthCode.([BLjava/lang/String;)Ljava/lang/String;", __args);
				// TransferLocalRef hands the returned local reference to GetString to release,
				// which is why the finally block never deletes __rm.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				// Any bytes the Java side wrote into its array copy are copied back into p0, and
				// the array reference is deleted only on this non-null path.
				if (p0 != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_p0, p0);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				}
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
				// Keeps p0 reachable until the copy-back has finished.
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnevio.ndk_sc']/class[@name='EncFactory']/method[@name='decStr' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("decStr", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string DecStr (string? p0)
		{
			// Follows the same pattern with one string argument, and needs no copy-back because
			// Java strings cannot be changed in place.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("decStr.(Ljava/lang/String;)Ljava/lang/String;", __args);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnevio.ndk_sc']/class[@name='EncFactory']/method[@name='encAuthCode' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("encAuthCode", "([BLjava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string EncAuthCode (byte[] p0, string? p1)
		{
			// Has the same argument handling and cleanup as DecAuthCode and differs only in the
			// Java method it invokes.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewArray (p0);
			IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_p0);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_p1);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("encAuthCode.([BLjava/lang/String;)Ljava/lang/String;", __args);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				if (p0 != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_p0, p0);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				}
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnevio.ndk_sc']/class[@name='EncFactory']/method[@name='newCheck' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[global::Android.Runtime.Register ("newCheck", "([B)Ljava/lang/String;", "")]
		public static unsafe string NewCheck (byte[] p0)
		{
			// Takes only a byte array, so cleanup is just the copy-back into p0 and deletion of
			// the array reference.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewArray (p0);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("newCheck.([B)Ljava/lang/String;", __args);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				if (p0 != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_p0, p0);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				}
				global::System.GC.KeepAlive (p0);
			}
		}
	}
}
