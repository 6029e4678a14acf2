/*
 * Exposes three Java enums nested in Sensor (LimitTrimUnit, State and Type) and the abstract
 * Sensor class as managed types. Each enum constant is read from a Java static field on every
 * access, and ValueOf and Values call the Java enum's static methods of the same names. Every type
 * keeps its own _members table bound to its Java class name, and all lookups use ids that join a
 * member name and its JNI signature with a dot. SensorType also forwards two instance calls to
 * Java, one of which returns the SensorRange type.
 */
using System;

using Java.Lang;
using Java.Interop;

using Android.Runtime;

namespace UK.CO.Calbevo.Thermalib
{
	/// <summary>
	/// Marked obsolete, so the compiler warns at every use of this type; it still works.
	/// </summary>
	[System.Obsolete ("This class is obsoleted in this android platform")]
	[Android.Runtime.Register ("uk/co/calbevo/thermalib/Sensor$LimitTrimUnit", DoNotGenerateAcw=true)]
	public sealed class SensorLimitTrimUnit : Java.Lang.Enum {

		/// <summary>
		/// Every constant getter follows the same pattern: read the Java static field, then wrap
		/// the returned local reference.
		/// </summary>
		[Register ("LIMIT_TRIM_UNIT_DEG_CELSIUS")]
		public static SensorLimitTrimUnit LimitTrimUnitDegCelsius {
			get {
				const string __id = "LIMIT_TRIM_UNIT_DEG_CELSIUS.Luk/co/calbevo/thermalib/Sensor$LimitTrimUnit;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				// TransferLocalRef hands the local reference from the static-field read to the
				// wrapper, so it is not left unreleased.
				return global::Java.Lang.Object.GetObject<SensorLimitTrimUnit> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("LIMIT_TRIM_UNIT_DEG_FARENHEIT")]
		public static SensorLimitTrimUnit LimitTrimUnitDegFarenheit {
			get {
				const string __id = "LIMIT_TRIM_UNIT_DEG_FARENHEIT.Luk/co/calbevo/thermalib/Sensor$LimitTrimUnit;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<SensorLimitTrimUnit> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("LIMIT_TRIM_UNIT_PERCENT_RELATIVE_HUMIDITY")]
		public static SensorLimitTrimUnit LimitTrimUnitPercentRelativeHumidity {
			get {
				const string __id = "LIMIT_TRIM_UNIT_PERCENT_RELATIVE_HUMIDITY.Luk/co/calbevo/thermalib/Sensor$LimitTrimUnit;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<SensorLimitTrimUnit> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("LIMIT_TRIM_UNIT_PH")]
		public static SensorLimitTrimUnit LimitTrimUnitPh {
			get {
				const string __id = "LIMIT_TRIM_UNIT_PH.Luk/co/calbevo/thermalib/Sensor$LimitTrimUnit;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<SensorLimitTrimUnit> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("LIMIT_TRIM_UNIT_UNKNOWN")]
		public static SensorLimitTrimUnit LimitTrimUnitUnknown {
			get {
				const string __id = "LIMIT_TRIM_UNIT_UNKNOWN.Luk/co/calbevo/thermalib/Sensor$LimitTrimUnit;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<SensorLimitTrimUnit> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Declared after the getters that use it, but static field initializers run before any
		/// static member is first used, so the order in the file is harmless.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("uk/co/calbevo/thermalib/Sensor$LimitTrimUnit", typeof (SensorLimitTrimUnit));

		/// <summary>
		/// Raw handle of the Java enum class, from the same table as every lookup here.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Supplies the Java class and the managed type to the Java.Lang.Object base class, which
		/// uses them to tell whether it is dealing with this exact type.
		/// </summary>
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
		/// Internal, so code outside this assembly cannot create instances; it only gets wrappers
		/// around Java constants.
		/// </summary>
		internal SensorLimitTrimUnit (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// The third Register argument is empty, so Java has no managed callback to reach; the call
		/// goes only from C# to Java.
		/// </summary>
		[Register ("valueOf", "(Ljava/lang/String;)Luk/co/calbevo/thermalib/Sensor$LimitTrimUnit;", "")]
		public static unsafe SensorLimitTrimUnit ValueOf (string name)
		{
			const string __id = "valueOf.(Ljava/lang/String;)Luk/co/calbevo/thermalib/Sensor$LimitTrimUnit;";
			// The name becomes a new Java string, and that local reference belongs to this method.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				// As with any Java enum, valueOf throws when no constant has exactly this name,
				// e.g. "limit_trim_unit_ph" in lower case.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<SensorLimitTrimUnit> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs even when Java throws, so the string's local reference is always freed.
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		/// <summary>
		/// Takes no arguments, so a null argument pointer is passed to Java.
		/// </summary>
		[Register ("values", "()[Luk/co/calbevo/thermalib/Sensor$LimitTrimUnit;", "")]
		public static unsafe SensorLimitTrimUnit[] Values ()
		{
			const string __id = "values.()[Luk/co/calbevo/thermalib/Sensor$LimitTrimUnit;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			// Turns the Java array into a managed array of wrappers, in the order the Java
			// values() method returns, which is declaration order.
			return (SensorLimitTrimUnit[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (SensorLimitTrimUnit));
		}
	}

	/// <summary>
	/// Connection and health states of a sensor; same layout and access pattern as the enum above,
	/// with no obsolete mark.
	/// </summary>
	[Android.Runtime.Register ("uk/co/calbevo/thermalib/Sensor$State", DoNotGenerateAcw=true)]
	public sealed class SensorState : Java.Lang.Enum {

		[Register ("CONNECTING")]
		public static SensorState Connecting {
			get {
				const string __id = "CONNECTING.Luk/co/calbevo/thermalib/Sensor$State;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<SensorState> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("DISABLED")]
		public static SensorState Disabled {
			get {
				const string __id = "DISABLED.Luk/co/calbevo/thermalib/Sensor$State;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<SensorState> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("DISCONNECTED")]
		public static SensorState Disconnected {
			get {
				const string __id = "DISCONNECTED.Luk/co/calbevo/thermalib/Sensor$State;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<SensorState> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("FAULT")]
		public static SensorState Fault {
			get {
				const string __id = "FAULT.Luk/co/calbevo/thermalib/Sensor$State;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<SensorState> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("LOW_BATTERY")]
		public static SensorState LowBattery {
			get {
				const string __id = "LOW_BATTERY.Luk/co/calbevo/thermalib/Sensor$State;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<SensorState> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OK")]
		public static SensorState Ok {
			get {
				const string __id = "OK.Luk/co/calbevo/thermalib/Sensor$State;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<SensorState> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Bound to Sensor$State. Ids must keep this class name, or lookups go to the wrong Java
		/// type.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("uk/co/calbevo/thermalib/Sensor$State", typeof (SensorState));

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
		/// Internal wrapper constructor, as with the other enums; managed code only receives the
		/// Java constants.
		/// </summary>
		internal SensorState (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Same conversion and cleanup as LimitTrimUnit.ValueOf; an unknown name makes Java throw.
		/// </summary>
		[Register ("valueOf", "(Ljava/lang/String;)Luk/co/calbevo/thermalib/Sensor$State;", "")]
		public static unsafe SensorState ValueOf (string name)
		{
			const string __id = "valueOf.(Ljava/lang/String;)Luk/co/calbevo/thermalib/Sensor$State;";
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<SensorState> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		/// <summary>
		/// Returns a managed array of wrappers, in the order the Java values() method returns.
		/// </summary>
		[Register ("values", "()[Luk/co/calbevo/thermalib/Sensor$State;", "")]
		public static unsafe SensorState[] Values ()
		{
			const string __id = "values.()[Luk/co/calbevo/thermalib/Sensor$State;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			return (SensorState[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (SensorState));
		}
	}
	/// <summary>
	/// Sensor input kinds. Unlike the other enums, each constant also answers two instance queries
	/// through Java.
	/// </summary>
	[Android.Runtime.Register ("uk/co/calbevo/thermalib/Sensor$Type", DoNotGenerateAcw=true)]
	public sealed class SensorType : Java.Lang.Enum {

		[Register ("INPUT_TYPE_EXTERNAL_THERMISTOR")]
		public static SensorType InputTypeExternalThermistor {
			get {
				const string __id = "INPUT_TYPE_EXTERNAL_THERMISTOR.Luk/co/calbevo/thermalib/Sensor$Type;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<SensorType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("INPUT_TYPE_EXTERNAL_THERMISTOR_CONNECTOR")]
		public static SensorType InputTypeExternalThermistorConnector {
			get {
				const string __id = "INPUT_TYPE_EXTERNAL_THERMISTOR_CONNECTOR.Luk/co/calbevo/thermalib/Sensor$Type;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<SensorType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("INPUT_TYPE_HUMIDITY")]
		public static SensorType InputTypeHumidity {
			get {
				const string __id = "INPUT_TYPE_HUMIDITY.Luk/co/calbevo/thermalib/Sensor$Type;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<SensorType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("INPUT_TYPE_HUMIDITY_TEMPERATURE")]
		public static SensorType InputTypeHumidityTemperature {
			get {
				const string __id = "INPUT_TYPE_HUMIDITY_TEMPERATURE.Luk/co/calbevo/thermalib/Sensor$Type;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<SensorType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("INPUT_TYPE_INFRARED_TYPE_1")]
		public static SensorType InputTypeInfraredType1 {
			get {
				const string __id = "INPUT_TYPE_INFRARED_TYPE_1.Luk/co/calbevo/thermalib/Sensor$Type;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<SensorType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("INPUT_TYPE_INTERNAL_THERMISTOR")]
		public static SensorType InputTypeInternalThermistor {
			get {
				const string __id = "INPUT_TYPE_INTERNAL_THERMISTOR.Luk/co/calbevo/thermalib/Sensor$Type;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<SensorType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("INPUT_TYPE_K_THERMOCOUPLE")]
		public static SensorType InputTypeKThermocouple {
			get {
				const string __id = "INPUT_TYPE_K_THERMOCOUPLE.Luk/co/calbevo/thermalib/Sensor$Type;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<SensorType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("INPUT_TYPE_K_THERMOCOUPLE_FIXED")]
		public static SensorType InputTypeKThermocoupleFixed {
			get {
				const string __id = "INPUT_TYPE_K_THERMOCOUPLE_FIXED.Luk/co/calbevo/thermalib/Sensor$Type;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<SensorType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("INPUT_TYPE_SIMULATED")]
		public static SensorType InputTypeSimulated {
			get {
				const string __id = "INPUT_TYPE_SIMULATED.Luk/co/calbevo/thermalib/Sensor$Type;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<SensorType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("INPUT_TYPE_T_THERMOCOUPLE")]
		public static SensorType InputTypeTThermocouple {
			get {
				const string __id = "INPUT_TYPE_T_THERMOCOUPLE.Luk/co/calbevo/thermalib/Sensor$Type;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<SensorType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("INPUT_TYPE_UNKNOWN")]
		public static SensorType InputTypeUnknown {
			get {
				const string __id = "INPUT_TYPE_UNKNOWN.Luk/co/calbevo/thermalib/Sensor$Type;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<SensorType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Same per-type table as the other enums, bound to Sensor$Type.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("uk/co/calbevo/thermalib/Sensor$Type", typeof (SensorType));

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
		/// Internal, so the only instances are wrappers around the Java constants.
		/// </summary>
		internal SensorType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Calls getGenericType on this constant. The returned local reference becomes the
		/// wrapper's, so nothing leaks on the managed side.
		/// </summary>
		public unsafe global::UK.CO.Calbevo.Thermalib.SensorGenericType GenericType {
			[Register ("getGenericType", "()Luk/co/calbevo/thermalib/Sensor$GenericType;", "")]
			get {
				const string __id = "getGenericType.()Luk/co/calbevo/thermalib/Sensor$GenericType;";
				// Passes null because the Java method takes no arguments. The call is dispatched
				// on the Java object, so a constant with its own method body answers for itself.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.SensorGenericType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Returns a SensorRange whose Low and High fields are then read live from Java; call
		/// RangeInUnits on it to get the same range in another DeviceUnit.
		/// </summary>
		public unsafe global::UK.CO.Calbevo.Thermalib.SensorRange Range {
			[Register ("getRange", "()Luk/co/calbevo/thermalib/Sensor$Range;", "")]
			get {
				const string __id = "getRange.()Luk/co/calbevo/thermalib/Sensor$Range;";
				// The same call-and-wrap pattern as GenericType, here for getRange on this
				// constant.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::UK.CO.Calbevo.Thermalib.SensorRange> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Same call and string cleanup as the other ValueOf methods, for Sensor$Type.
		/// </summary>
		[Register ("valueOf", "(Ljava/lang/String;)Luk/co/calbevo/thermalib/Sensor$Type;", "")]
		public static unsafe SensorType ValueOf (string name)
		{
			const string __id = "valueOf.(Ljava/lang/String;)Luk/co/calbevo/thermalib/Sensor$Type;";
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<SensorType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		/// <summary>
		/// Same array conversion as the other Values methods.
		/// </summary>
		[Register ("values", "()[Luk/co/calbevo/thermalib/Sensor$Type;", "")]
		public static unsafe SensorType[] Values ()
		{
			const string __id = "values.()[Luk/co/calbevo/thermalib/Sensor$Type;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			return (SensorType[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (SensorType));
		}
	}


	/// <summary>
	/// Abstract, and its only constructor is internal, so code outside this assembly can neither
	/// create it nor subclass it.
	/// </summary>
	[global::Android.Runtime.Register ("uk/co/calbevo/thermalib/Sensor", DoNotGenerateAcw=true)]
	public abstract class Sensor : global::Java.Lang.Object {

		/// <summary>
		/// Unlike the enum constants, this is a C# const: callers compile the value -9999 into
		/// their own code, so a change here only takes effect once they are rebuilt.
		/// </summary>
		[Register ("NO_VALUE")]
		public const float NoValue = -9999f;

		internal Sensor ()
		{
		}
	}

	/// <summary>
	/// The second Obsolete argument is true, so any use of this type is a compile error instead of
	/// a warning.
	/// </summary>
	[Android.Runtime.Register ("uk/co/calbevo/thermalib/Sensor", DoNotGenerateAcw=true)]
	[System.Obsolete ("Use the 'Sensor' type. This type will be removed in a future release.", true)]
	public abstract class SensorConsts : Sensor {
		/// <summary>
		/// Private, so there can be no instances, even within this assembly.
		/// </summary>
		private SensorConsts () {}
	}
}
