/*
 * Exposes a Java point-of-sale client interface and a Java table of constants to C# through
 * Xamarin.Android JNI bindings. IPosClient carries Register attributes that give each Java
 * method's name, its JNI signature and a handler getter on IPosClientInvoker. When a Java object
 * implementing PosClient reaches managed code, the runtime wraps it in IPosClientInvoker. Its
 * public members resolve Java method IDs on first use, cache them, and call through JNIEnv. Its
 * static n_ methods run the other way, letting Java call a managed IPosClient implementation.
 * PosApi only mirrors Java constants: intent extra keys, error codes, result keys and limits.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;
using Android.Content;

namespace Com.Squareup.Sdk.Pos {
	/// <summary>
	/// DoNotGenerateAcw stops a Java callable wrapper from being emitted, because the Java type
	/// already exists and this class only forwards calls to it.
	/// </summary>
	[global::Android.Runtime.Register ("com/squareup/sdk/pos/PosClient", DoNotGenerateAcw=true)]
	internal class IPosClientInvoker : global::Java.Lang.Object, global::Com.Squareup.Sdk.Pos.IPosClient {
		/// <summary>
		/// Global reference to the runtime class of the wrapped instance, not to the interface
		/// class, so GetMethodID resolves against the concrete implementation. It is created in the
		/// constructor and released in Dispose.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Each cb_ field is static, so one delegate per Java method is shared by all instances.
		/// Each id_ field is per instance because class_ref is per instance; it stays IntPtr.Zero
		/// until the matching member is first called.
		/// </summary>
		static Delegate cb_isPointOfSaleInstalled;
		IntPtr id_isPointOfSaleInstalled;
		static Delegate cb_createChargeIntent_Lcom_squareup_sdk_pos_ChargeRequest_;
		IntPtr id_createChargeIntent_Lcom_squareup_sdk_pos_ChargeRequest_;
		static Delegate cb_launchPointOfSale;
		IntPtr id_launchPointOfSale;
		static Delegate cb_openPointOfSalePlayStoreListing;
		IntPtr id_openPointOfSalePlayStoreListing;
		static Delegate cb_parseChargeError_Landroid_content_Intent_;
		IntPtr id_parseChargeError_Landroid_content_Intent_;
		static Delegate cb_parseChargeSuccess_Landroid_content_Intent_;
		IntPtr id_parseChargeSuccess_Landroid_content_Intent_;
		/// <summary>
		/// Resolves the PosClient interface class through _members; only Validate uses it, to check
		/// a handle before any instance state exists.
		/// </summary>
		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the concrete class held in class_ref rather than the interface class, so
		/// base-class dispatch works against what the Java object really is.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Returns the existing managed peer for the handle or creates one; transfer tells whether
		/// the caller's JNI reference is taken over or left with the caller.
		/// </summary>
		public static global::Com.Squareup.Sdk.Pos.IPosClient GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.IPosClient> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base-constructor argument, so an object that does not implement
		/// PosClient is rejected before any wrapper state is built. The InvalidCastException
		/// message names the object's real Java class.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.squareup.sdk.pos.PosClient"));
			return handle;
		}

		/// <summary>
		/// Deletes the global class reference at most once; zeroing it afterwards turns a second
		/// Dispose into a no-op for this reference before base cleanup runs.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// GetObjectClass returns a local reference that is only valid in the current JNI frame. It
		/// is promoted to a global reference so later calls can use it, and the local is then
		/// deleted so the local reference table does not grow.
		/// </summary>
		public IPosClientInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer) {
			var c = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (c);
			JNIEnv.DeleteLocalRef (c);
		}

		/// <summary>
		/// The Register attribute on IPosClient names this getter; the runtime calls it when
		/// binding Java's native method to a managed implementation. The delegate is created once
		/// and reused for every later registration.
		/// </summary>
		static Delegate GetIsPointOfSaleInstalledHandler ()
		{
			if (cb_isPointOfSaleInstalled == null)
				cb_isPointOfSaleInstalled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsPointOfSaleInstalled);
			return cb_isPointOfSaleInstalled;
		}

		/// <summary>
		/// Java-to-managed entry point. DoNotTransfer is used because the JNI reference belongs to
		/// the calling Java frame, so the managed side must not free it.
		/// </summary>
		static bool n_IsPointOfSaleInstalled (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Squareup.Sdk.Pos.IPosClient __this = global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.IPosClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsPointOfSaleInstalled;
		}

		/// <summary>
		/// Looks up the "()Z" method ID on the first read and reuses it on every later read, then
		/// calls the Java getter on the wrapped object.
		/// </summary>
		public bool IsPointOfSaleInstalled {
			get {
				if (id_isPointOfSaleInstalled == IntPtr.Zero)
					id_isPointOfSaleInstalled = JNIEnv.GetMethodID (class_ref, "isPointOfSaleInstalled", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_isPointOfSaleInstalled);
			}
		}

		/// <summary>
		/// Same lazy, cached delegate pattern as the other handler getters, here for a method
		/// taking one object and returning one object.
		/// </summary>
		static Delegate GetCreateChargeIntent_Lcom_squareup_sdk_pos_ChargeRequest_Handler ()
		{
			if (cb_createChargeIntent_Lcom_squareup_sdk_pos_ChargeRequest_ == null)
				cb_createChargeIntent_Lcom_squareup_sdk_pos_ChargeRequest_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_CreateChargeIntent_Lcom_squareup_sdk_pos_ChargeRequest_);
			return cb_createChargeIntent_Lcom_squareup_sdk_pos_ChargeRequest_;
		}

		/// <summary>
		/// Wraps both raw handles without taking ownership. The managed Intent result is turned
		/// into a local JNI handle, because Java expects a reference valid in its own frame.
		/// </summary>
		static IntPtr n_CreateChargeIntent_Lcom_squareup_sdk_pos_ChargeRequest_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Squareup.Sdk.Pos.IPosClient __this = global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.IPosClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Squareup.Sdk.Pos.ChargeRequest p0 = global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.ChargeRequest> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.CreateChargeIntent (p0));
		}

		/// <summary>
		/// The single argument is packed into a stack-allocated JValue array. TransferLocalRef
		/// hands the new local reference returned by CallObjectMethod to the managed wrapper, so it
		/// is not leaked or freed twice.
		/// </summary>
		public unsafe global::Android.Content.Intent CreateChargeIntent (global::Com.Squareup.Sdk.Pos.ChargeRequest p0)
		{
			if (id_createChargeIntent_Lcom_squareup_sdk_pos_ChargeRequest_ == IntPtr.Zero)
				id_createChargeIntent_Lcom_squareup_sdk_pos_ChargeRequest_ = JNIEnv.GetMethodID (class_ref, "createChargeIntent", "(Lcom/squareup/sdk/pos/ChargeRequest;)Landroid/content/Intent;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			global::Android.Content.Intent __ret = global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (JNIEnv.CallObjectMethod  (Handle, id_createChargeIntent_Lcom_squareup_sdk_pos_ChargeRequest_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Handler getter for a no-argument void method; the delegate is created once and shared.
		/// </summary>
		static Delegate GetLaunchPointOfSaleHandler ()
		{
			if (cb_launchPointOfSale == null)
				cb_launchPointOfSale = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_LaunchPointOfSale);
			return cb_launchPointOfSale;
		}

		/// <summary>
		/// Forwards a Java call to the managed implementation; there is no return value to convert.
		/// </summary>
		static void n_LaunchPointOfSale (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Squareup.Sdk.Pos.IPosClient __this = global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.IPosClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.LaunchPointOfSale ();
		}

		/// <summary>
		/// Resolves the "()V" method ID once, then invokes it on the wrapped Java object.
		/// </summary>
		public void LaunchPointOfSale ()
		{
			if (id_launchPointOfSale == IntPtr.Zero)
				id_launchPointOfSale = JNIEnv.GetMethodID (class_ref, "launchPointOfSale", "()V");
			JNIEnv.CallVoidMethod (Handle, id_launchPointOfSale);
		}

		/// <summary>
		/// Cached handler getter for the second no-argument void method, built the same way as the
		/// one for LaunchPointOfSale.
		/// </summary>
		static Delegate GetOpenPointOfSalePlayStoreListingHandler ()
		{
			if (cb_openPointOfSalePlayStoreListing == null)
				cb_openPointOfSalePlayStoreListing = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OpenPointOfSalePlayStoreListing);
			return cb_openPointOfSalePlayStoreListing;
		}

		/// <summary>
		/// Forwards the Java call to the managed IPosClient implementation without taking ownership
		/// of the receiver handle.
		/// </summary>
		static void n_OpenPointOfSalePlayStoreListing (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Squareup.Sdk.Pos.IPosClient __this = global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.IPosClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OpenPointOfSalePlayStoreListing ();
		}

		/// <summary>
		/// Resolves the method ID on the first call, then invokes the Java method with no
		/// arguments.
		/// </summary>
		public void OpenPointOfSalePlayStoreListing ()
		{
			if (id_openPointOfSalePlayStoreListing == IntPtr.Zero)
				id_openPointOfSalePlayStoreListing = JNIEnv.GetMethodID (class_ref, "openPointOfSalePlayStoreListing", "()V");
			JNIEnv.CallVoidMethod (Handle, id_openPointOfSalePlayStoreListing);
		}

		/// <summary>
		/// Uses the one-object-in, one-object-out delegate shape, like the CreateChargeIntent
		/// handler.
		/// </summary>
		static Delegate GetParseChargeError_Landroid_content_Intent_Handler ()
		{
			if (cb_parseChargeError_Landroid_content_Intent_ == null)
				cb_parseChargeError_Landroid_content_Intent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ParseChargeError_Landroid_content_Intent_);
			return cb_parseChargeError_Landroid_content_Intent_;
		}

		/// <summary>
		/// The incoming Intent is wrapped without ownership. The returned Error peer becomes a
		/// local handle for Java.
		/// </summary>
		static IntPtr n_ParseChargeError_Landroid_content_Intent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Squareup.Sdk.Pos.IPosClient __this = global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.IPosClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Intent p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ParseChargeError (p0));
		}

		/// <summary>
		/// The Java return type is the nested class ChargeRequest$Error, which maps to
		/// ChargeRequest.Error. The local reference returned by CallObjectMethod is handed to the
		/// managed wrapper.
		/// </summary>
		public unsafe global::Com.Squareup.Sdk.Pos.ChargeRequest.Error ParseChargeError (global::Android.Content.Intent p0)
		{
			if (id_parseChargeError_Landroid_content_Intent_ == IntPtr.Zero)
				id_parseChargeError_Landroid_content_Intent_ = JNIEnv.GetMethodID (class_ref, "parseChargeError", "(Landroid/content/Intent;)Lcom/squareup/sdk/pos/ChargeRequest$Error;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			global::Com.Squareup.Sdk.Pos.ChargeRequest.Error __ret = global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.ChargeRequest.Error> (JNIEnv.CallObjectMethod  (Handle, id_parseChargeError_Landroid_content_Intent_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Cached handler getter for parsing the success result; its delegate shape matches the one
		/// used for the error parse.
		/// </summary>
		static Delegate GetParseChargeSuccess_Landroid_content_Intent_Handler ()
		{
			if (cb_parseChargeSuccess_Landroid_content_Intent_ == null)
				cb_parseChargeSuccess_Landroid_content_Intent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ParseChargeSuccess_Landroid_content_Intent_);
			return cb_parseChargeSuccess_Landroid_content_Intent_;
		}

		/// <summary>
		/// Wraps the Java receiver and Intent without ownership, calls the managed parse, and
		/// returns its result to Java as a local handle.
		/// </summary>
		static IntPtr n_ParseChargeSuccess_Landroid_content_Intent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Squareup.Sdk.Pos.IPosClient __this = global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.IPosClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Intent p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ParseChargeSuccess (p0));
		}

		/// <summary>
		/// Same flow as ParseChargeError, but the signature returns ChargeRequest$Success. The
		/// method ID is cached separately because it is a distinct Java method.
		/// </summary>
		public unsafe global::Com.Squareup.Sdk.Pos.ChargeRequest.Success ParseChargeSuccess (global::Android.Content.Intent p0)
		{
			if (id_parseChargeSuccess_Landroid_content_Intent_ == IntPtr.Zero)
				id_parseChargeSuccess_Landroid_content_Intent_ = JNIEnv.GetMethodID (class_ref, "parseChargeSuccess", "(Landroid/content/Intent;)Lcom/squareup/sdk/pos/ChargeRequest$Success;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			global::Com.Squareup.Sdk.Pos.ChargeRequest.Success __ret = global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.ChargeRequest.Success> (JNIEnv.CallObjectMethod  (Handle, id_parseChargeSuccess_Landroid_content_Intent_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}
		/// <summary>
		/// Peer-member table keyed by the interface's JNI name. It supplies the interface class for
		/// Validate and the managed type for ThresholdType.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/squareup/sdk/pos/PosClient", typeof (IPosClientInvoker));
	}

	/// <summary>
	/// Sealed, with no Java callable wrapper, because it only mirrors Java static constants and is
	/// never subclassed from C#.
	/// </summary>
	[global::Android.Runtime.Register ("com/squareup/sdk/pos/PosApi", DoNotGenerateAcw=true)]
	public sealed class PosApi : global::Java.Lang.Object {

		/// <summary>
		/// Being C# consts, these values are copied into calling assemblies at build time, so a
		/// change here takes effect only after callers are rebuilt. The two bounds give a 3200 to
		/// 10000 ms range, and 0 is a separate value.
		/// </summary>
		[global::Android.Runtime.Register ("AUTO_RETURN_NO_TIMEOUT")]
		public const long AutoReturnNoTimeout = (long) 0;

		[global::Android.Runtime.Register ("AUTO_RETURN_TIMEOUT_MAX_MILLIS")]
		public const long AutoReturnTimeoutMaxMillis = (long) 10000;

		[global::Android.Runtime.Register ("AUTO_RETURN_TIMEOUT_MIN_MILLIS")]
		public const long AutoReturnTimeoutMinMillis = (long) 3200;

		/// <summary>
		/// Error code strings, each mapped by its Register name to a Java field of the same name.
		/// </summary>
		[global::Android.Runtime.Register ("ERROR_CUSTOMER_MANAGEMENT_NOT_SUPPORTED")]
		public const string ErrorCustomerManagementNotSupported = (string) "com.squareup.pos.ERROR_CUSTOMER_MANAGEMENT_NOT_SUPPORTED";

		[global::Android.Runtime.Register ("ERROR_DISABLED")]
		public const string ErrorDisabled = (string) "com.squareup.pos.ERROR_DISABLED";

		[global::Android.Runtime.Register ("ERROR_GIFT_CARDS_NOT_SUPPORTED")]
		public const string ErrorGiftCardsNotSupported = (string) "com.squareup.pos.ERROR_GIFT_CARDS_NOT_SUPPORTED";

		[global::Android.Runtime.Register ("ERROR_ILLEGAL_LOCATION_ID")]
		public const string ErrorIllegalLocationId = (string) "com.squareup.pos.ERROR_ILLEGAL_LOCATION_ID";

		[global::Android.Runtime.Register ("ERROR_INSUFFICIENT_CARD_BALANCE")]
		public const string ErrorInsufficientCardBalance = (string) "com.squareup.pos.ERROR_INSUFFICIENT_CARD_BALANCE";

		[global::Android.Runtime.Register ("ERROR_INVALID_CUSTOMER_ID")]
		public const string ErrorInvalidCustomerId = (string) "com.squareup.pos.ERROR_INVALID_CUSTOMER_ID";

		[global::Android.Runtime.Register ("ERROR_INVALID_REQUEST")]
		public const string ErrorInvalidRequest = (string) "com.squareup.pos.ERROR_INVALID_REQUEST";

		[global::Android.Runtime.Register ("ERROR_NO_EMPLOYEE_LOGGED_IN")]
		public const string ErrorNoEmployeeLoggedIn = (string) "com.squareup.pos.ERROR_NO_EMPLOYEE_LOGGED_IN";

		[global::Android.Runtime.Register ("ERROR_NO_NETWORK")]
		public const string ErrorNoNetwork = (string) "com.squareup.pos.ERROR_NO_NETWORK";

		[global::Android.Runtime.Register ("ERROR_NO_RESULT")]
		public const string ErrorNoResult = (string) "com.squareup.pos.ERROR_NO_RESULT";

		[global::Android.Runtime.Register ("ERROR_TRANSACTION_ALREADY_IN_PROGRESS")]
		public const string ErrorTransactionAlreadyInProgress = (string) "com.squareup.pos.ERROR_TRANSACTION_ALREADY_IN_PROGRESS";

		[global::Android.Runtime.Register ("ERROR_TRANSACTION_CANCELED")]
		public const string ErrorTransactionCanceled = (string) "com.squareup.pos.ERROR_TRANSACTION_CANCELED";

		[global::Android.Runtime.Register ("ERROR_UNAUTHORIZED_CLIENT_ID")]
		public const string ErrorUnauthorizedClientId = (string) "com.squareup.pos.ERROR_UNAUTHORIZED_CLIENT_ID";

		[global::Android.Runtime.Register ("ERROR_UNEXPECTED")]
		public const string ErrorUnexpected = (string) "com.squareup.pos.ERROR_UNEXPECTED";

		[global::Android.Runtime.Register ("ERROR_UNSUPPORTED_API_VERSION")]
		public const string ErrorUnsupportedApiVersion = (string) "com.squareup.pos.UNSUPPORTED_API_VERSION";

		[global::Android.Runtime.Register ("ERROR_USER_NOT_ACTIVATED")]
		public const string ErrorUserNotActivated = (string) "com.squareup.pos.ERROR_USER_NOT_ACTIVATED";

		[global::Android.Runtime.Register ("ERROR_USER_NOT_LOGGED_IN")]
		public const string ErrorUserNotLoggedIn = (string) "com.squareup.pos.ERROR_USER_NOT_LOGGED_IN";

		/// <summary>
		/// Keys for the extras put on an intent.
		/// </summary>
		[global::Android.Runtime.Register ("EXTRA_API_VERSION")]
		public const string ExtraApiVersion = (string) "com.squareup.pos.API_VERSION";

		[global::Android.Runtime.Register ("EXTRA_AUTO_RETURN_TIMEOUT_MS")]
		public const string ExtraAutoReturnTimeoutMs = (string) "com.squareup.pos.AUTO_RETURN_TIMEOUT_MS";

		[global::Android.Runtime.Register ("EXTRA_CURRENCY_CODE")]
		public const string ExtraCurrencyCode = (string) "com.squareup.pos.CURRENCY_CODE";

		[global::Android.Runtime.Register ("EXTRA_CUSTOMER_ID")]
		public const string ExtraCustomerId = (string) "com.squareup.pos.CUSTOMER_ID";

		[global::Android.Runtime.Register ("EXTRA_LOCATION_ID")]
		public const string ExtraLocationId = (string) "com.squareup.pos.LOCATION_ID";

		[global::Android.Runtime.Register ("EXTRA_NOTE")]
		public const string ExtraNote = (string) "com.squareup.pos.NOTE";

		[global::Android.Runtime.Register ("EXTRA_POINT_OF_SALE_CLIENT_ID")]
		public const string ExtraPointOfSaleClientId = (string) "com.squareup.pos.CLIENT_ID";

		/// <summary>
		/// ExtraRequestMetadata and ResultRequestMetadata hold the same key string, so the same
		/// extra name appears in both the request and the result.
		/// </summary>
		[global::Android.Runtime.Register ("EXTRA_REQUEST_METADATA")]
		public const string ExtraRequestMetadata = (string) "com.squareup.pos.REQUEST_METADATA";

		[global::Android.Runtime.Register ("EXTRA_SDK_VERSION")]
		public const string ExtraSdkVersion = (string) "com.squareup.pos.SDK_VERSION";

		[global::Android.Runtime.Register ("EXTRA_TENDER_CARD")]
		public const string ExtraTenderCard = (string) "com.squareup.pos.TENDER_CARD";

		[global::Android.Runtime.Register ("EXTRA_TENDER_CARD_ON_FILE")]
		public const string ExtraTenderCardOnFile = (string) "com.squareup.pos.TENDER_CARD_ON_FILE";

		[global::Android.Runtime.Register ("EXTRA_TENDER_CASH")]
		public const string ExtraTenderCash = (string) "com.squareup.pos.TENDER_CASH";

		[global::Android.Runtime.Register ("EXTRA_TENDER_OTHER")]
		public const string ExtraTenderOther = (string) "com.squareup.pos.TENDER_OTHER";

		[global::Android.Runtime.Register ("EXTRA_TENDER_TYPES")]
		public const string ExtraTenderTypes = (string) "com.squareup.pos.TENDER_TYPES";

		[global::Android.Runtime.Register ("EXTRA_TOTAL_AMOUNT")]
		public const string ExtraTotalAmount = (string) "com.squareup.pos.TOTAL_AMOUNT";

		/// <summary>
		/// The action string for the charge intent.
		/// </summary>
		[global::Android.Runtime.Register ("INTENT_ACTION_CHARGE")]
		public const string IntentActionCharge = (string) "com.squareup.pos.action.CHARGE";

		/// <summary>
		/// The only int constant in the table; a limit of 500.
		/// </summary>
		[global::Android.Runtime.Register ("NOTE_MAX_LENGTH")]
		public const int NoteMaxLength = (int) 500;

		/// <summary>
		/// Keys read from a result.
		/// </summary>
		[global::Android.Runtime.Register ("RESULT_CLIENT_TRANSACTION_ID")]
		public const string ResultClientTransactionId = (string) "com.squareup.pos.CLIENT_TRANSACTION_ID";

		[global::Android.Runtime.Register ("RESULT_ERROR_CODE")]
		public const string ResultErrorCode = (string) "com.squareup.pos.ERROR_CODE";

		[global::Android.Runtime.Register ("RESULT_ERROR_DESCRIPTION")]
		public const string ResultErrorDescription = (string) "com.squareup.pos.ERROR_DESCRIPTION";

		[global::Android.Runtime.Register ("RESULT_REQUEST_METADATA")]
		public const string ResultRequestMetadata = (string) "com.squareup.pos.REQUEST_METADATA";

		[global::Android.Runtime.Register ("RESULT_SERVER_TRANSACTION_ID")]
		public const string ResultServerTransactionId = (string) "com.squareup.pos.SERVER_TRANSACTION_ID";

		/// <summary>
		/// Unlike the invoker's per-instance class_ref, this is static, because a sealed class
		/// always resolves to the same Java class.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Because PosApi is sealed, the threshold is always its own Java class, taken straight
		/// from _members.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Internal, so C# code cannot create instances; it exists only for wrapping Java
		/// references the runtime already holds.
		/// </summary>
		internal PosApi (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		/// <summary>
		/// Peer-member table keyed by the JNI name of the Java class; class_ref, ThresholdClass and
		/// ThresholdType all read from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/squareup/sdk/pos/PosApi", typeof (PosApi));
	}

	/// <summary>
	/// The third Register argument names IPosClientInvoker as the type used to wrap Java objects
	/// that implement this interface.
	/// </summary>
	[global::Android.Runtime.Register ("com/squareup/sdk/pos/PosClient", "", "Com.Squareup.Sdk.Pos.IPosClientInvoker")]
	public interface IPosClient : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
		/// <summary>
		/// The Register attribute sits on the getter, since the Java side exposes this as a method;
		/// its handler string names the invoker's getter together with the assembly that contains
		/// it.
		/// </summary>
		bool IsPointOfSaleInstalled {
			[global::Android.Runtime.Register ("isPointOfSaleInstalled", "()Z", "GetIsPointOfSaleInstalledHandler:Com.Squareup.Sdk.Pos.IPosClientInvoker, ObvaTor.Droid.SquareBinding")] get;
		}

		/// <summary>
		/// Each Register entry on these members must match the Java name and signature exactly, or
		/// the method ID lookup in the invoker fails.
		/// </summary>
		[global::Android.Runtime.Register ("createChargeIntent", "(Lcom/squareup/sdk/pos/ChargeRequest;)Landroid/content/Intent;", "GetCreateChargeIntent_Lcom_squareup_sdk_pos_ChargeRequest_Handler:Com.Squareup.Sdk.Pos.IPosClientInvoker, ObvaTor.Droid.SquareBinding")]
		global::Android.Content.Intent CreateChargeIntent (global::Com.Squareup.Sdk.Pos.ChargeRequest p0);

		[global::Android.Runtime.Register ("launchPointOfSale", "()V", "GetLaunchPointOfSaleHandler:Com.Squareup.Sdk.Pos.IPosClientInvoker, ObvaTor.Droid.SquareBinding")]
		void LaunchPointOfSale ();

		[global::Android.Runtime.Register ("openPointOfSalePlayStoreListing", "()V", "GetOpenPointOfSalePlayStoreListingHandler:Com.Squareup.Sdk.Pos.IPosClientInvoker, ObvaTor.Droid.SquareBinding")]
		void OpenPointOfSalePlayStoreListing ();

		[global::Android.Runtime.Register ("parseChargeError", "(Landroid/content/Intent;)Lcom/squareup/sdk/pos/ChargeRequest$Error;", "GetParseChargeError_Landroid_content_Intent_Handler:Com.Squareup.Sdk.Pos.IPosClientInvoker, ObvaTor.Droid.SquareBinding")]
		global::Com.Squareup.Sdk.Pos.ChargeRequest.Error ParseChargeError (global::Android.Content.Intent p0);

		[global::Android.Runtime.Register ("parseChargeSuccess", "(Landroid/content/Intent;)Lcom/squareup/sdk/pos/ChargeRequest$Success;", "GetParseChargeSuccess_Landroid_content_Intent_Handler:Com.Squareup.Sdk.Pos.IPosClientInvoker, ObvaTor.Droid.SquareBinding")]
		global::Com.Squareup.Sdk.Pos.ChargeRequest.Success ParseChargeSuccess (global::Android.Content.Intent p0);
	}

}
