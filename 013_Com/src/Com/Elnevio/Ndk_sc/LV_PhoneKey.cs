/*
 * Lets .NET code read and write the properties of a Java object of class
 * com/elnevio/ndk_sc/LV_PhoneKey by forwarding each access over JNI to the Java getter or setter
 * of the same name. Outbound calls go through the shared _members lookup and the GetInt32,
 * SetInt32, GetJavaString and SetJavaString helpers, each keyed by a "name.signature" string.
 * Inbound calls run the other way. Each Register attribute names a handler that hands Java a
 * cached delegate to an n_ method, which finds the managed peer with GetInstance and then reads or
 * sets the managed property. No property works until the instance has a Java peer, made either by
 * the public constructor or by wrapping an existing handle.
 */
using System;
using Android.Runtime;
using Java.Interop;
using System.ComponentModel;

namespace Com.Elnevio.Ndk_sc
{
  /// <summary>
  /// Binds this managed type to an existing Java class. DoNotGenerateAcw=true means no new Java
  /// class is emitted for this type itself. Java.IO.ISerializable adds no members here; it only
  /// marks the Java peer as java.io.Serializable on the managed side.
  /// </summary>
  [global::Android.Runtime.RegisterAttribute("com/elnevio/ndk_sc/LV_PhoneKey", DoNotGenerateAcw=true)]
  public class LV_PhoneKey : global::Java.Lang.Object, global::Java.IO.ISerializable
  {
    /// <summary>
    /// Holds the one lookup table every member here relies on: the Java class reference and the
    /// method IDs resolved from keys such as "getAreaId.()I". Changing the class name string breaks
    /// every call, because the lookup would look for a different Java class.
    /// </summary>
    static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnevio/ndk_sc/LV_PhoneKey", typeof (LV_PhoneKey));

    /// <summary>
    /// Raw JNI handle of the Java class, taken from the same peer type that _members resolves, for
    /// code that needs the jclass directly.
    /// </summary>
    internal static IntPtr class_ref {
      get { return _members.JniPeerType.PeerReference.Handle; }
    }

    [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [EditorBrowsable (EditorBrowsableState.Never)]
    public override global::Java.Interop.JniPeerMembers JniPeerMembers {
      get { return _members; }
    }

    [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [EditorBrowsable (EditorBrowsableState.Never)]
    protected override IntPtr ThresholdClass {
      get { return _members.JniPeerType.PeerReference.Handle; }
    }

    [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [EditorBrowsable (EditorBrowsableState.Never)]
    protected override global::System.Type ThresholdType {
      get { return _members.ManagedPeerType; }
    }

    /// <summary>
    /// Used by the runtime to wrap a Java object that already exists. transfer says whether this
    /// wrapper takes over the given JNI reference or leaves it to the caller. No Java object is
    /// created here.
    /// </summary>
    protected LV_PhoneKey (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
    {
    }

    [Register (".ctor", "()V", "")]
    public unsafe LV_PhoneKey () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    {
      const string __id = "()V";

      // A handle can already be set when Java created the object first and is now activating its
      // managed peer. Creating a second Java object in that case would detach this wrapper from
      // the caller's object, so the constructor stops here.
      if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
        return;

      // Passes the runtime type, not typeof(LV_PhoneKey), so a managed subclass gets an instance
      // of its own Java class. The "()V" signature selects the Java no-argument constructor.
      var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
      // Takes ownership of the local reference returned by the allocation and turns it into the
      // long-lived handle this wrapper keeps. Without this, the handle would be freed when the JNI
      // frame ends.
      SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
      // Runs the Java constructor only after SetHandle, so the managed peer is already registered
      // if Java code calls back into it during construction.
      _members.InstanceMethods.FinishCreateInstance (__id, this, null);
    }

    /// <summary>
    /// Maps the raw JNI this pointer passed to an inbound n_ callback to its managed wrapper.
    /// DoNotTransfer is used because the reference belongs to the JNI caller and must not be
    /// released here.
    /// </summary>
    static LV_PhoneKey GetInstance (IntPtr jnienv, IntPtr native__this)
    {
      return global::Java.Lang.Object.GetObject<LV_PhoneKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
    }

    /// <summary>
    /// Converts a Java string reference received from Java into a .NET string. The caller's
    /// reference is left alone because the JNI call frame owns it.
    /// </summary>
    static string GetNativeString (IntPtr native_value)
    {
      return JNIEnv.GetString (native_value, JniHandleOwnership.DoNotTransfer);
    }

    unsafe int GetInt32 (string id)
    {
      return _members.InstanceMethods.InvokeVirtualInt32Method (id, this, null);
    }

    /// <summary>
    /// Shared setter path for the int properties. The single argument is built in a one-slot
    /// stackalloc buffer, which lives only for this call, so nothing needs freeing afterwards. For
    /// example, SetInt32("setFloorId.(I)V", 3) calls Java setFloorId(3).
    /// </summary>
    unsafe void SetInt32 (string id, int value)
    {
      JniArgumentValue* __args = stackalloc JniArgumentValue [1];
      __args [0] = new JniArgumentValue (value);
      _members.InstanceMethods.InvokeVirtualVoidMethod (id, this, __args);
    }

    /// <summary>
    /// Shared getter path for the string properties. The call returns a new local reference.
    /// TransferLocalRef lets GetString delete that reference once it has copied the characters, so
    /// repeated reads do not pile up local references.
    /// </summary>
    unsafe string GetJavaString (string id)
    {
      var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (id, this, null);
      return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    }

    /// <summary>
    /// Shared setter path for the string properties. The .NET string is copied into a new Java
    /// string whose local reference this method owns.
    /// </summary>
    unsafe void SetJavaString (string id, string value)
    {
      IntPtr native_value = JNIEnv.NewString (value);
      try {
        JniArgumentValue* __args = stackalloc JniArgumentValue [1];
        __args [0] = new JniArgumentValue (native_value);
        _members.InstanceMethods.InvokeVirtualVoidMethod (id, this, __args);
      } finally {
        JNIEnv.DeleteLocalRef (native_value);
      }
    }

    // AreaId
    static Delegate cb_getAreaId;
    /// <summary>
    /// Named by the Register attribute on the AreaId getter. It builds the delegate on first
    /// request only and returns the same object afterwards. The same lazy-cache shape is repeated
    /// for every handler below. The null check is not locked, so two threads racing here could each
    /// build a delegate; either one works.
    /// </summary>
    static Delegate GetGetAreaIdHandler ()
    {
      if (cb_getAreaId == null)
        cb_getAreaId = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetAreaId));
      return cb_getAreaId;
    }

    /// <summary>
    /// Entry point when Java calls getAreaId on an object whose managed peer overrides AreaId. It
    /// resolves the peer and reads the property virtually, so the override's value is returned to
    /// Java.
    /// </summary>
    static int n_GetAreaId (IntPtr jnienv, IntPtr native__this)
    {
      return GetInstance (jnienv, native__this).AreaId;
    }

    static Delegate cb_setAreaId_I;
    static Delegate GetSetAreaId_IHandler ()
    {
      if (cb_setAreaId_I == null)
        cb_setAreaId_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_V (n_SetAreaId_I));
      return cb_setAreaId_I;
    }

    /// <summary>
    /// Inbound setter: Java's int argument p0 arrives unchanged and is assigned through the virtual
    /// property, so a managed override of the setter runs.
    /// </summary>
    static void n_SetAreaId_I (IntPtr jnienv, IntPtr native__this, int p0)
    {
      GetInstance (jnienv, native__this).AreaId = p0;
    }

    /// <summary>
    /// Virtual so a managed subclass can override it. The Register attributes tie each accessor
    /// both to the Java method it calls and to the handler Java uses to call back into an override.
    /// </summary>
    public virtual unsafe int AreaId {
      [Register ("getAreaId", "()I", "GetGetAreaIdHandler")]
      get { return GetInt32 ("getAreaId.()I"); }
      [Register ("setAreaId", "(I)V", "GetSetAreaId_IHandler")]
      set { SetInt32 ("setAreaId.(I)V", value); }
    }

    // AuthCode
    static Delegate cb_getAuthCode;
    static Delegate GetGetAuthCodeHandler ()
    {
      if (cb_getAuthCode == null)
        cb_getAuthCode = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetAuthCode));
      return cb_getAuthCode;
    }

    /// <summary>
    /// String getters going to Java must return a Java reference. NewString creates a local
    /// reference that becomes the return value of the native method, so it is not deleted here.
    /// </summary>
    static IntPtr n_GetAuthCode (IntPtr jnienv, IntPtr native__this)
    {
      return JNIEnv.NewString (GetInstance (jnienv, native__this).AuthCode);
    }

    static Delegate cb_setAuthCode_Ljava_lang_String_;
    static Delegate GetSetAuthCode_Ljava_lang_String_Handler ()
    {
      if (cb_setAuthCode_Ljava_lang_String_ == null)
        cb_setAuthCode_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetAuthCode_Ljava_lang_String_));
      return cb_setAuthCode_Ljava_lang_String_;
    }

    /// <summary>
    /// Converts Java's string argument first, then assigns it through the virtual AuthCode
    /// property. The conversion leaves native_p0 owned by the caller.
    /// </summary>
    static void n_SetAuthCode_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
    {
      var __this = GetInstance (jnienv, native__this);
      __this.AuthCode = GetNativeString (native_p0);
    }

    /// <summary>
    /// Reads and writes go through GetJavaString and SetJavaString, so each read yields a fresh
    /// .NET string copied from Java and each write copies the value into a new Java string.
    /// </summary>
    public virtual unsafe string AuthCode {
      [Register ("getAuthCode", "()Ljava/lang/String;", "GetGetAuthCodeHandler")]
      get { return GetJavaString ("getAuthCode.()Ljava/lang/String;"); }
      [Register ("setAuthCode", "(Ljava/lang/String;)V", "GetSetAuthCode_Ljava_lang_String_Handler")]
      set { SetJavaString ("setAuthCode.(Ljava/lang/String;)V", value); }
    }

    // BuildingId
    static Delegate cb_getBuildingId;
    static Delegate GetGetBuildingIdHandler ()
    {
      if (cb_getBuildingId == null)
        cb_getBuildingId = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetBuildingId));
      return cb_getBuildingId;
    }

    /// <summary>
    /// Same inbound pattern as n_GetAreaId, for getBuildingId.
    /// </summary>
    static int n_GetBuildingId (IntPtr jnienv, IntPtr native__this)
    {
      return GetInstance (jnienv, native__this).BuildingId;
    }

    static Delegate cb_setBuildingId_I;
    static Delegate GetSetBuildingId_IHandler ()
    {
      if (cb_setBuildingId_I == null)
        cb_setBuildingId_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_V (n_SetBuildingId_I));
      return cb_setBuildingId_I;
    }

    static void n_SetBuildingId_I (IntPtr jnienv, IntPtr native__this, int p0)
    {
      GetInstance (jnienv, native__this).BuildingId = p0;
    }

    public virtual unsafe int BuildingId {
      [Register ("getBuildingId", "()I", "GetGetBuildingIdHandler")]
      get { return GetInt32 ("getBuildingId.()I"); }
      [Register ("setBuildingId", "(I)V", "GetSetBuildingId_IHandler")]
      set { SetInt32 ("setBuildingId.(I)V", value); }
    }

    // DoorDetailInfo
    static Delegate cb_getDoorDetailInfo;
    static Delegate GetGetDoorDetailInfoHandler ()
    {
      if (cb_getDoorDetailInfo == null)
        cb_getDoorDetailInfo = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetDoorDetailInfo));
      return cb_getDoorDetailInfo;
    }

    /// <summary>
    /// Inbound counterpart of DoorDetailInfo's getter: the managed value is turned into a new Java
    /// string returned to the caller.
    /// </summary>
    static IntPtr n_GetDoorDetailInfo (IntPtr jnienv, IntPtr native__this)
    {
      return JNIEnv.NewString (GetInstance (jnienv, native__this).DoorDetailInfo);
    }

    static Delegate cb_setDoorDetailInfo_Ljava_lang_String_;
    static Delegate GetSetDoorDetailInfo_Ljava_lang_String_Handler ()
    {
      if (cb_setDoorDetailInfo_Ljava_lang_String_ == null)
        cb_setDoorDetailInfo_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetDoorDetailInfo_Ljava_lang_String_));
      return cb_setDoorDetailInfo_Ljava_lang_String_;
    }

    static void n_SetDoorDetailInfo_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
    {
      var __this = GetInstance (jnienv, native__this);
      __this.DoorDetailInfo = GetNativeString (native_p0);
    }

    /// <summary>
    /// String property backed by getDoorDetailInfo and setDoorDetailInfo, with signatures
    /// ()Ljava/lang/String; and (Ljava/lang/String;)V.
    /// </summary>
    public virtual unsafe string DoorDetailInfo {
      [Register ("getDoorDetailInfo", "()Ljava/lang/String;", "GetGetDoorDetailInfoHandler")]
      get { return GetJavaString ("getDoorDetailInfo.()Ljava/lang/String;"); }
      [Register ("setDoorDetailInfo", "(Ljava/lang/String;)V", "GetSetDoorDetailInfo_Ljava_lang_String_Handler")]
      set { SetJavaString ("setDoorDetailInfo.(Ljava/lang/String;)V", value); }
    }

    // DoorName
    static Delegate cb_getDoorName;
    static Delegate GetGetDoorNameHandler ()
    {
      if (cb_getDoorName == null)
        cb_getDoorName = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetDoorName));
      return cb_getDoorName;
    }

    static IntPtr n_GetDoorName (IntPtr jnienv, IntPtr native__this)
    {
      return JNIEnv.NewString (GetInstance (jnienv, native__this).DoorName);
    }

    static Delegate cb_setDoorName_Ljava_lang_String_;
    static Delegate GetSetDoorName_Ljava_lang_String_Handler ()
    {
      if (cb_setDoorName_Ljava_lang_String_ == null)
        cb_setDoorName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetDoorName_Ljava_lang_String_));
      return cb_setDoorName_Ljava_lang_String_;
    }

    /// <summary>
    /// Inbound setter for DoorName: converts the Java string and assigns it through the virtual
    /// property on the resolved peer.
    /// </summary>
    static void n_SetDoorName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
    {
      var __this = GetInstance (jnienv, native__this);
      __this.DoorName = GetNativeString (native_p0);
    }

    /// <summary>
    /// String property forwarded to Java getDoorName and setDoorName through the shared string
    /// helpers.
    /// </summary>
    public virtual unsafe string DoorName {
      [Register ("getDoorName", "()Ljava/lang/String;", "GetGetDoorNameHandler")]
      get { return GetJavaString ("getDoorName.()Ljava/lang/String;"); }
      [Register ("setDoorName", "(Ljava/lang/String;)V", "GetSetDoorName_Ljava_lang_String_Handler")]
      set { SetJavaString ("setDoorName.(Ljava/lang/String;)V", value); }
    }

    // DoorType
    static Delegate cb_getDoorType;
    static Delegate GetGetDoorTypeHandler ()
    {
      if (cb_getDoorType == null)
        cb_getDoorType = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetDoorType));
      return cb_getDoorType;
    }

    static int n_GetDoorType (IntPtr jnienv, IntPtr native__this)
    {
      return GetInstance (jnienv, native__this).DoorType;
    }

    static Delegate cb_setDoorType_I;
    static Delegate GetSetDoorType_IHandler ()
    {
      if (cb_setDoorType_I == null)
        cb_setDoorType_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_V (n_SetDoorType_I));
      return cb_setDoorType_I;
    }

    static void n_SetDoorType_I (IntPtr jnienv, IntPtr native__this, int p0)
    {
      GetInstance (jnienv, native__this).DoorType = p0;
    }

    /// <summary>
    /// Int property forwarded to Java getDoorType and setDoorType. The value passes through
    /// unchanged, so no range is enforced on this side.
    /// </summary>
    public virtual unsafe int DoorType {
      [Register ("getDoorType", "()I", "GetGetDoorTypeHandler")]
      get { return GetInt32 ("getDoorType.()I"); }
      [Register ("setDoorType", "(I)V", "GetSetDoorType_IHandler")]
      set { SetInt32 ("setDoorType.(I)V", value); }
    }

    // DoubleLockState
    static Delegate cb_getDoubleLockState;
    static Delegate GetGetDoubleLockStateHandler ()
    {
      if (cb_getDoubleLockState == null)
        cb_getDoubleLockState = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetDoubleLockState));
      return cb_getDoubleLockState;
    }

    /// <summary>
    /// Inbound getter for DoubleLockState: Java receives whatever the managed property returns,
    /// including any override.
    /// </summary>
    static int n_GetDoubleLockState (IntPtr jnienv, IntPtr native__this)
    {
      return GetInstance (jnienv, native__this).DoubleLockState;
    }

    static Delegate cb_setDoubleLockState_I;
    static Delegate GetSetDoubleLockState_IHandler ()
    {
      if (cb_setDoubleLockState_I == null)
        cb_setDoubleLockState_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_V (n_SetDoubleLockState_I));
      return cb_setDoubleLockState_I;
    }

    static void n_SetDoubleLockState_I (IntPtr jnienv, IntPtr native__this, int p0)
    {
      GetInstance (jnienv, native__this).DoubleLockState = p0;
    }

    /// <summary>
    /// Int property forwarded to getDoubleLockState and setDoubleLockState.
    /// </summary>
    public virtual unsafe int DoubleLockState {
      [Register ("getDoubleLockState", "()I", "GetGetDoubleLockStateHandler")]
      get { return GetInt32 ("getDoubleLockState.()I"); }
      [Register ("setDoubleLockState", "(I)V", "GetSetDoubleLockState_IHandler")]
      set { SetInt32 ("setDoubleLockState.(I)V", value); }
    }

    // FloorId
    static Delegate cb_getFloorId;
    static Delegate GetGetFloorIdHandler ()
    {
      if (cb_getFloorId == null)
        cb_getFloorId = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetFloorId));
      return cb_getFloorId;
    }

    static int n_GetFloorId (IntPtr jnienv, IntPtr native__this)
    {
      return GetInstance (jnienv, native__this).FloorId;
    }

    static Delegate cb_setFloorId_I;
    static Delegate GetSetFloorId_IHandler ()
    {
      if (cb_setFloorId_I == null)
        cb_setFloorId_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_V (n_SetFloorId_I));
      return cb_setFloorId_I;
    }

    /// <summary>
    /// Inbound setter for FloorId. If a managed override of the setter throws, the wrapper from
    /// CreateDelegate raises the exception back to Java.
    /// </summary>
    static void n_SetFloorId_I (IntPtr jnienv, IntPtr native__this, int p0)
    {
      GetInstance (jnienv, native__this).FloorId = p0;
    }

    /// <summary>
    /// Int property forwarded to getFloorId and setFloorId.
    /// </summary>
    public virtual unsafe int FloorId {
      [Register ("getFloorId", "()I", "GetGetFloorIdHandler")]
      get { return GetInt32 ("getFloorId.()I"); }
      [Register ("setFloorId", "(I)V", "GetSetFloorId_IHandler")]
      set { SetInt32 ("setFloorId.(I)V", value); }
    }

    // HandsFreeState
    static Delegate cb_getHandsFreeState;
    static Delegate GetGetHandsFreeStateHandler ()
    {
      if (cb_getHandsFreeState == null)
        cb_getHandsFreeState = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetHandsFreeState));
      return cb_getHandsFreeState;
    }

    static int n_GetHandsFreeState (IntPtr jnienv, IntPtr native__this)
    {
      return GetInstance (jnienv, native__this).HandsFreeState;
    }

    static Delegate cb_setHandsFreeState_I;
    static Delegate GetSetHandsFreeState_IHandler ()
    {
      if (cb_setHandsFreeState_I == null)
        cb_setHandsFreeState_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_V (n_SetHandsFreeState_I));
      return cb_setHandsFreeState_I;
    }

    static void n_SetHandsFreeState_I (IntPtr jnienv, IntPtr native__this, int p0)
    {
      GetInstance (jnienv, native__this).HandsFreeState = p0;
    }

    /// <summary>
    /// Int property forwarded to getHandsFreeState and setHandsFreeState.
    /// </summary>
    public virtual unsafe int HandsFreeState {
      [Register ("getHandsFreeState", "()I", "GetGetHandsFreeStateHandler")]
      get { return GetInt32 ("getHandsFreeState.()I"); }
      [Register ("setHandsFreeState", "(I)V", "GetSetHandsFreeState_IHandler")]
      set { SetInt32 ("setHandsFreeState.(I)V", value); }
    }

    // HotelCode
    static Delegate cb_getHotelCode;
    static Delegate GetGetHotelCodeHandler ()
    {
      if (cb_getHotelCode == null)
        cb_getHotelCode = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetHotelCode));
      return cb_getHotelCode;
    }

    /// <summary>
    /// Inbound getter for HotelCode: the returned local reference is handed back to Java as the
    /// method result.
    /// </summary>
    static IntPtr n_GetHotelCode (IntPtr jnienv, IntPtr native__this)
    {
      return JNIEnv.NewString (GetInstance (jnienv, native__this).HotelCode);
    }

    static Delegate cb_setHotelCode_Ljava_lang_String_;
    static Delegate GetSetHotelCode_Ljava_lang_String_Handler ()
    {
      if (cb_setHotelCode_Ljava_lang_String_ == null)
        cb_setHotelCode_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetHotelCode_Ljava_lang_String_));
      return cb_setHotelCode_Ljava_lang_String_;
    }

    static void n_SetHotelCode_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
    {
      var __this = GetInstance (jnienv, native__this);
      __this.HotelCode = GetNativeString (native_p0);
    }

    /// <summary>
    /// String property forwarded to getHotelCode and setHotelCode.
    /// </summary>
    public virtual unsafe string HotelCode {
      [Register ("getHotelCode", "()Ljava/lang/String;", "GetGetHotelCodeHandler")]
      get { return GetJavaString ("getHotelCode.()Ljava/lang/String;"); }
      [Register ("setHotelCode", "(Ljava/lang/String;)V", "GetSetHotelCode_Ljava_lang_String_Handler")]
      set { SetJavaString ("setHotelCode.(Ljava/lang/String;)V", value); }
    }

    // HotelName
    static Delegate cb_getHotelName;
    static Delegate GetGetHotelNameHandler ()
    {
      if (cb_getHotelName == null)
        cb_getHotelName = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetHotelName));
      return cb_getHotelName;
    }

    static IntPtr n_GetHotelName (IntPtr jnienv, IntPtr native__this)
    {
      return JNIEnv.NewString (GetInstance (jnienv, native__this).HotelName);
    }

    static Delegate cb_setHotelName_Ljava_lang_String_;
    static Delegate GetSetHotelName_Ljava_lang_String_Handler ()
    {
      if (cb_setHotelName_Ljava_lang_String_ == null)
        cb_setHotelName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetHotelName_Ljava_lang_String_));
      return cb_setHotelName_Ljava_lang_String_;
    }

    static void n_SetHotelName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
    {
      var __this = GetInstance (jnienv, native__this);
      __this.HotelName = GetNativeString (native_p0);
    }

    /// <summary>
    /// String property forwarded to getHotelName and setHotelName.
    /// </summary>
    public virtual unsafe string HotelName {
      [Register ("getHotelName", "()Ljava/lang/String;", "GetGetHotelNameHandler")]
      get { return GetJavaString ("getHotelName.()Ljava/lang/String;"); }
      [Register ("setHotelName", "(Ljava/lang/String;)V", "GetSetHotelName_Ljava_lang_String_Handler")]
      set { SetJavaString ("setHotelName.(Ljava/lang/String;)V", value); }
    }

    // KeyContent
    static Delegate cb_getKeyContent;
    static Delegate GetGetKeyContentHandler ()
    {
      if (cb_getKeyContent == null)
        cb_getKeyContent = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetKeyContent));
      return cb_getKeyContent;
    }

    static IntPtr n_GetKeyContent (IntPtr jnienv, IntPtr native__this)
    {
      return JNIEnv.NewString (GetInstance (jnienv, native__this).KeyContent);
    }

    static Delegate cb_setKeyContent_Ljava_lang_String_;
    static Delegate GetSetKeyContent_Ljava_lang_String_Handler ()
    {
      if (cb_setKeyContent_Ljava_lang_String_ == null)
        cb_setKeyContent_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetKeyContent_Ljava_lang_String_));
      return cb_setKeyContent_Ljava_lang_String_;
    }

    static void n_SetKeyContent_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
    {
      var __this = GetInstance (jnienv, native__this);
      // Assigns through the virtual KeyContent property, so an override of the setter sees the
      // converted .NET string.
      __this.KeyContent = GetNativeString (native_p0);
    }

    /// <summary>
    /// String property forwarded to getKeyContent and setKeyContent; any text format is up to the
    /// Java side.
    /// </summary>
    public virtual unsafe string KeyContent {
      [Register ("getKeyContent", "()Ljava/lang/String;", "GetGetKeyContentHandler")]
      get { return GetJavaString ("getKeyContent.()Ljava/lang/String;"); }
      [Register ("setKeyContent", "(Ljava/lang/String;)V", "GetSetKeyContent_Ljava_lang_String_Handler")]
      set { SetJavaString ("setKeyContent.(Ljava/lang/String;)V", value); }
    }

    // KeyEndTime
    static Delegate cb_getKeyEndTime;
    static Delegate GetGetKeyEndTimeHandler ()
    {
      if (cb_getKeyEndTime == null)
        cb_getKeyEndTime = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetKeyEndTime));
      return cb_getKeyEndTime;
    }

    static IntPtr n_GetKeyEndTime (IntPtr jnienv, IntPtr native__this)
    {
      return JNIEnv.NewString (GetInstance (jnienv, native__this).KeyEndTime);
    }

    static Delegate cb_setKeyEndTime_Ljava_lang_String_;
    static Delegate GetSetKeyEndTime_Ljava_lang_String_Handler ()
    {
      if (cb_setKeyEndTime_Ljava_lang_String_ == null)
        cb_setKeyEndTime_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetKeyEndTime_Ljava_lang_String_));
      return cb_setKeyEndTime_Ljava_lang_String_;
    }

    static void n_SetKeyEndTime_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
    {
      var __this = GetInstance (jnienv, native__this);
      __this.KeyEndTime = GetNativeString (native_p0);
    }

    /// <summary>
    /// String property forwarded to getKeyEndTime and setKeyEndTime. The value is carried as plain
    /// text and is not parsed here.
    /// </summary>
    public virtual unsafe string KeyEndTime {
      [Register ("getKeyEndTime", "()Ljava/lang/String;", "GetGetKeyEndTimeHandler")]
      get { return GetJavaString ("getKeyEndTime.()Ljava/lang/String;"); }
      [Register ("setKeyEndTime", "(Ljava/lang/String;)V", "GetSetKeyEndTime_Ljava_lang_String_Handler")]
      set { SetJavaString ("setKeyEndTime.(Ljava/lang/String;)V", value); }
    }

    // KeyStartTime
    static Delegate cb_getKeyStartTime;
    static Delegate GetGetKeyStartTimeHandler ()
    {
      if (cb_getKeyStartTime == null)
        cb_getKeyStartTime = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetKeyStartTime));
      return cb_getKeyStartTime;
    }

    static IntPtr n_GetKeyStartTime (IntPtr jnienv, IntPtr native__this)
    {
      return JNIEnv.NewString (GetInstance (jnienv, native__this).KeyStartTime);
    }

    static Delegate cb_setKeyStartTime_Ljava_lang_String_;
    static Delegate GetSetKeyStartTime_Ljava_lang_String_Handler ()
    {
      if (cb_setKeyStartTime_Ljava_lang_String_ == null)
        cb_setKeyStartTime_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetKeyStartTime_Ljava_lang_String_));
      return cb_setKeyStartTime_Ljava_lang_String_;
    }

    static void n_SetKeyStartTime_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
    {
      var __this = GetInstance (jnienv, native__this);
      __this.KeyStartTime = GetNativeString (native_p0);
    }

    /// <summary>
    /// String property forwarded to getKeyStartTime and setKeyStartTime, also carried as plain text
    /// without parsing.
    /// </summary>
    public virtual unsafe string KeyStartTime {
      [Register ("getKeyStartTime", "()Ljava/lang/String;", "GetGetKeyStartTimeHandler")]
      get { return GetJavaString ("getKeyStartTime.()Ljava/lang/String;"); }
      [Register ("setKeyStartTime", "(Ljava/lang/String;)V", "GetSetKeyStartTime_Ljava_lang_String_Handler")]
      set { SetJavaString ("setKeyStartTime.(Ljava/lang/String;)V", value); }
    }

    // Kid
    static Delegate cb_getKid;
    static Delegate GetGetKidHandler ()
    {
      if (cb_getKid == null)
        cb_getKid = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_J (n_GetKid));
      return cb_getKid;
    }

    static long n_GetKid (IntPtr jnienv, IntPtr native__this)
    {
      return GetInstance (jnienv, native__this).Kid;
    }

    static Delegate cb_setKid_J;
    static Delegate GetSetKid_JHandler ()
    {
      if (cb_setKid_J == null)
        cb_setKid_J = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPJ_V (n_SetKid_J));
      return cb_setKid_J;
    }

    /// <summary>
    /// Java's long argument maps directly to a C# long, so the full 64-bit range passes through
    /// unchanged.
    /// </summary>
    static void n_SetKid_J (IntPtr jnienv, IntPtr native__this, long p0)
    {
      GetInstance (jnienv, native__this).Kid = p0;
    }

    /// <summary>
    /// Kid uses the long signatures ()J and (J)V. With no Int64 helper to share, the calls are
    /// written inline here.
    /// </summary>
    public virtual unsafe long Kid {
      [Register ("getKid", "()J", "GetGetKidHandler")]
      get {
        // Same path as GetInt32 but through the Int64 invoke, so values beyond the int range are
        // not truncated.
        return _members.InstanceMethods.InvokeVirtualInt64Method ("getKid.()J", this, null);
      }
      [Register ("setKid", "(J)V", "GetSetKid_JHandler")]
      set {
        // One-slot stack buffer for the single long argument; it is released when the setter
        // returns.
        JniArgumentValue* __args = stackalloc JniArgumentValue [1];
        __args [0] = new JniArgumentValue (value);
        _members.InstanceMethods.InvokeVirtualVoidMethod ("setKid.(J)V", this, __args);
      }
    }

    // LastOpenDoorName
    static Delegate cb_getLastOpenDoorName;
    static Delegate GetGetLastOpenDoorNameHandler ()
    {
      if (cb_getLastOpenDoorName == null)
        cb_getLastOpenDoorName = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetLastOpenDoorName));
      return cb_getLastOpenDoorName;
    }

    static IntPtr n_GetLastOpenDoorName (IntPtr jnienv, IntPtr native__this)
    {
      return JNIEnv.NewString (GetInstance (jnienv, native__this).LastOpenDoorName);
    }

    static Delegate cb_setLastOpenDoorName_Ljava_lang_String_;
    static Delegate GetSetLastOpenDoorName_Ljava_lang_String_Handler ()
    {
      if (cb_setLastOpenDoorName_Ljava_lang_String_ == null)
        cb_setLastOpenDoorName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetLastOpenDoorName_Ljava_lang_String_));
      return cb_setLastOpenDoorName_Ljava_lang_String_;
    }

    static void n_SetLastOpenDoorName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
    {
      var __this = GetInstance (jnienv, native__this);
      __this.LastOpenDoorName = GetNativeString (native_p0);
    }

    /// <summary>
    /// String property forwarded to getLastOpenDoorName and setLastOpenDoorName.
    /// </summary>
    public virtual unsafe string LastOpenDoorName {
      [Register ("getLastOpenDoorName", "()Ljava/lang/String;", "GetGetLastOpenDoorNameHandler")]
      get { return GetJavaString ("getLastOpenDoorName.()Ljava/lang/String;"); }
      [Register ("setLastOpenDoorName", "(Ljava/lang/String;)V", "GetSetLastOpenDoorName_Ljava_lang_String_Handler")]
      set { SetJavaString ("setLastOpenDoorName.(Ljava/lang/String;)V", value); }
    }

    // LastOpenTime
    static Delegate cb_getLastOpenTime;
    static Delegate GetGetLastOpenTimeHandler ()
    {
      if (cb_getLastOpenTime == null)
        cb_getLastOpenTime = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetLastOpenTime));
      return cb_getLastOpenTime;
    }

    static IntPtr n_GetLastOpenTime (IntPtr jnienv, IntPtr native__this)
    {
      return JNIEnv.NewString (GetInstance (jnienv, native__this).LastOpenTime);
    }

    static Delegate cb_setLastOpenTime_Ljava_lang_String_;
    static Delegate GetSetLastOpenTime_Ljava_lang_String_Handler ()
    {
      if (cb_setLastOpenTime_Ljava_lang_String_ == null)
        cb_setLastOpenTime_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetLastOpenTime_Ljava_lang_String_));
      return cb_setLastOpenTime_Ljava_lang_String_;
    }

    static void n_SetLastOpenTime_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
    {
      var __this = GetInstance (jnienv, native__this);
      __this.LastOpenTime = GetNativeString (native_p0);
    }

    /// <summary>
    /// String property forwarded to getLastOpenTime and setLastOpenTime, carried as plain text.
    /// </summary>
    public virtual unsafe string LastOpenTime {
      [Register ("getLastOpenTime", "()Ljava/lang/String;", "GetGetLastOpenTimeHandler")]
      get { return GetJavaString ("getLastOpenTime.()Ljava/lang/String;"); }
      [Register ("setLastOpenTime", "(Ljava/lang/String;)V", "GetSetLastOpenTime_Ljava_lang_String_Handler")]
      set { SetJavaString ("setLastOpenTime.(Ljava/lang/String;)V", value); }
    }

    // LockStayOpenState
    static Delegate cb_getLockStayOpenState;
    static Delegate GetGetLockStayOpenStateHandler ()
    {
      if (cb_getLockStayOpenState == null)
        cb_getLockStayOpenState = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetLockStayOpenState));
      return cb_getLockStayOpenState;
    }

    static int n_GetLockStayOpenState (IntPtr jnienv, IntPtr native__this)
    {
      return GetInstance (jnienv, native__this).LockStayOpenState;
    }

    static Delegate cb_setLockStayOpenState_I;
    static Delegate GetSetLockStayOpenState_IHandler ()
    {
      if (cb_setLockStayOpenState_I == null)
        cb_setLockStayOpenState_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_V (n_SetLockStayOpenState_I));
      return cb_setLockStayOpenState_I;
    }

    static void n_SetLockStayOpenState_I (IntPtr jnienv, IntPtr native__this, int p0)
    {
      GetInstance (jnienv, native__this).LockStayOpenState = p0;
    }

    /// <summary>
    /// Int property forwarded to getLockStayOpenState and setLockStayOpenState.
    /// </summary>
    public virtual unsafe int LockStayOpenState {
      [Register ("getLockStayOpenState", "()I", "GetGetLockStayOpenStateHandler")]
      get { return GetInt32 ("getLockStayOpenState.()I"); }
      [Register ("setLockStayOpenState", "(I)V", "GetSetLockStayOpenState_IHandler")]
      set { SetInt32 ("setLockStayOpenState.(I)V", value); }
    }

    // PublicDoorId
    static Delegate cb_getPublicDoorId;
    static Delegate GetGetPublicDoorIdHandler ()
    {
      if (cb_getPublicDoorId == null)
        cb_getPublicDoorId = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetPublicDoorId));
      return cb_getPublicDoorId;
    }

    static int n_GetPublicDoorId (IntPtr jnienv, IntPtr native__this)
    {
      return GetInstance (jnienv, native__this).PublicDoorId;
    }

    static Delegate cb_setPublicDoorId_I;
    static Delegate GetSetPublicDoorId_IHandler ()
    {
      if (cb_setPublicDoorId_I == null)
        cb_setPublicDoorId_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_V (n_SetPublicDoorId_I));
      return cb_setPublicDoorId_I;
    }

    static void n_SetPublicDoorId_I (IntPtr jnienv, IntPtr native__this, int p0)
    {
      GetInstance (jnienv, native__this).PublicDoorId = p0;
    }

    /// <summary>
    /// Int property forwarded to getPublicDoorId and setPublicDoorId.
    /// </summary>
    public virtual unsafe int PublicDoorId {
      [Register ("getPublicDoorId", "()I", "GetGetPublicDoorIdHandler")]
      get { return GetInt32 ("getPublicDoorId.()I"); }
      [Register ("setPublicDoorId", "(I)V", "GetSetPublicDoorId_IHandler")]
      set { SetInt32 ("setPublicDoorId.(I)V", value); }
    }

    // RoomId
    static Delegate cb_getRoomId;
    static Delegate GetGetRoomIdHandler ()
    {
      if (cb_getRoomId == null)
        cb_getRoomId = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetRoomId));
      return cb_getRoomId;
    }

    static int n_GetRoomId (IntPtr jnienv, IntPtr native__this)
    {
      return GetInstance (jnienv, native__this).RoomId;
    }

    static Delegate cb_setRoomId_I;
    static Delegate GetSetRoomId_IHandler ()
    {
      if (cb_setRoomId_I == null)
        cb_setRoomId_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_V (n_SetRoomId_I));
      return cb_setRoomId_I;
    }

    static void n_SetRoomId_I (IntPtr jnienv, IntPtr native__this, int p0)
    {
      GetInstance (jnienv, native__this).RoomId = p0;
    }

    /// <summary>
    /// Int property forwarded to getRoomId and setRoomId.
    /// </summary>
    public virtual unsafe int RoomId {
      [Register ("getRoomId", "()I", "GetGetRoomIdHandler")]
      get { return GetInt32 ("getRoomId.()I"); }
      [Register ("setRoomId", "(I)V", "GetSetRoomId_IHandler")]
      set { SetInt32 ("setRoomId.(I)V", value); }
    }

    // SemiHandsFreeState
    static Delegate cb_getSemiHandsFreeState;
    static Delegate GetGetSemiHandsFreeStateHandler ()
    {
      if (cb_getSemiHandsFreeState == null)
        cb_getSemiHandsFreeState = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetSemiHandsFreeState));
      return cb_getSemiHandsFreeState;
    }

    static int n_GetSemiHandsFreeState (IntPtr jnienv, IntPtr native__this)
    {
      return GetInstance (jnienv, native__this).SemiHandsFreeState;
    }

    static Delegate cb_setSemiHandsFreeState_I;
    static Delegate GetSetSemiHandsFreeState_IHandler ()
    {
      if (cb_setSemiHandsFreeState_I == null)
        cb_setSemiHandsFreeState_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_V (n_SetSemiHandsFreeState_I));
      return cb_setSemiHandsFreeState_I;
    }

    static void n_SetSemiHandsFreeState_I (IntPtr jnienv, IntPtr native__this, int p0)
    {
      GetInstance (jnienv, native__this).SemiHandsFreeState = p0;
    }

    /// <summary>
    /// Int property forwarded to getSemiHandsFreeState and setSemiHandsFreeState.
    /// </summary>
    public virtual unsafe int SemiHandsFreeState {
      [Register ("getSemiHandsFreeState", "()I", "GetGetSemiHandsFreeStateHandler")]
      get { return GetInt32 ("getSemiHandsFreeState.()I"); }
      [Register ("setSemiHandsFreeState", "(I)V", "GetSetSemiHandsFreeState_IHandler")]
      set { SetInt32 ("setSemiHandsFreeState.(I)V", value); }
    }

    // SuiteId
    static Delegate cb_getSuiteId;
    static Delegate GetGetSuiteIdHandler ()
    {
      if (cb_getSuiteId == null)
        cb_getSuiteId = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetSuiteId));
      return cb_getSuiteId;
    }

    static int n_GetSuiteId (IntPtr jnienv, IntPtr native__this)
    {
      return GetInstance (jnienv, native__this).SuiteId;
    }

    static Delegate cb_setSuiteId_I;
    static Delegate GetSetSuiteId_IHandler ()
    {
      if (cb_setSuiteId_I == null)
        cb_setSuiteId_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_V (n_SetSuiteId_I));
      return cb_setSuiteId_I;
    }

    /// <summary>
    /// Inbound setter for SuiteId, following the same resolve-then-assign pattern as the other int
    /// setters.
    /// </summary>
    static void n_SetSuiteId_I (IntPtr jnienv, IntPtr native__this, int p0)
    {
      GetInstance (jnienv, native__this).SuiteId = p0;
    }

    /// <summary>
    /// Int property forwarded to getSuiteId and setSuiteId. As with every property here, its
    /// Register method names and signatures must match the Java class exactly, or method lookup
    /// fails when the property is first used.
    /// </summary>
    public virtual unsafe int SuiteId {
      [Register ("getSuiteId", "()I", "GetGetSuiteIdHandler")]
      get { return GetInt32 ("getSuiteId.()I"); }
      [Register ("setSuiteId", "(I)V", "GetSetSuiteId_IHandler")]
      set { SetInt32 ("setSuiteId.(I)V", value); }
    }
  }
}
