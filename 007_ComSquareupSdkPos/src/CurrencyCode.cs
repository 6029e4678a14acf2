/*
 * Makes the constants of a Java enum of three-letter currency codes usable from C# through the
 * Xamarin.Android JNI binding layer. Each constant is a read-only static property. Its getter asks
 * the Java class for the matching static field and wraps the returned reference in a managed
 * CurrencyCode peer. ValueOf and Values reach the Java enum's own static lookup methods in the
 * same way. All of these calls go through the single _members descriptor, which holds the JNI
 * class reference and caches field and method IDs. No constant is stored on the managed side, so
 * every read crosses into the Java runtime.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Squareup.Sdk.Pos {
  /// <summary>
  /// Register maps this managed class onto the Java class at the given JNI path.
  /// DoNotGenerateAcw=true tells the Xamarin.Android build not to emit an Android Callable Wrapper
  /// for it, because the Java type already exists and this class only wraps instances of it. The
  /// class is sealed, so no managed subclass can stand between a wrapper and this Java type.
  /// </summary>
  [Register("com/squareup/sdk/pos/CurrencyCode", DoNotGenerateAcw=true)]
  public sealed class CurrencyCode : Java.Lang.Enum {
    /// <summary>
    /// The string in Register is the Java field name this property stands for. It ties the property
    /// to the Java constant, so it must stay identical to the field name at the start of the
    /// descriptor string in the getter.
    /// </summary>
    [Register("AED")]
    public static CurrencyCode Aed {
      get {
        // The static field initializer has set up _members before this first static read.
        // GetObjectValue looks up the static field named before the dot, using the JNI type
        // signature after it, and returns a JNI local reference. GetObject<CurrencyCode> turns
        // that handle into a managed peer: it reuses a peer already registered for the Java object
        // or builds one through the internal constructor. TransferLocalRef hands it the local
        // reference to release. Reading Aed twice therefore performs two JNI field reads that both
        // yield the same Java enum constant.
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("AED.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("AFN")]
    public static CurrencyCode Afn {
      get {
        // The descriptor has two parts. AFN is the Java field name. The part after the dot, which
        // starts with L and ends with a semicolon, is the JNI signature of the field's type. That
        // type is this same enum class, so the lookup finds the constant and GetObject's target
        // type matches it.
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("AFN.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("ALL")]
    public static CurrencyCode All {
      get {
        // Despite its name, All is one currency constant and not a collection. Code that needs
        // every constant should call Values instead.
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("ALL.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("AMD")]
    public static CurrencyCode Amd {
      get {
        // Nothing is cached on the managed side, so each read of Amd is a fresh JNI call. Code
        // that reads the same constant in a tight loop can keep it in a local variable.
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("AMD.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("ANG")]
    public static CurrencyCode Ang {
      get {
        // TransferLocalRef sets ownership: GetObject takes over the local reference and deletes it
        // after wrapping. Passing DoNotTransfer instead would leave one local reference behind per
        // read, and because the JNI local reference table is limited, a long loop of reads could
        // exhaust it.
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("ANG.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("AOA")]
    public static CurrencyCode Aoa {
      get {
        // These properties have no setters, so callers cannot replace a constant. The value always
        // comes from the Java class's static field at the moment of the read.
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("AOA.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("ARS")]
    public static CurrencyCode Ars {
      get {
        // The field is looked up by name on first read, not when the class is loaded. If the Java
        // library present at runtime lacks a constant such as ARS, only reading that property
        // fails, and it fails with an exception, not with a null result.
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("ARS.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("AUD")]
    public static CurrencyCode Aud {
      get {
        // Java enum constants are singletons, so every read of Aud refers to the same Java object,
        // and Java equality between two reads always holds.
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("AUD.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("AWG")]
    public static CurrencyCode Awg {
      get {
        // These properties are not compile-time constants, so C# switch case labels cannot use
        // them. To branch on a currency, compare with Equals, or use Name() or Ordinal(), both
        // inherited from Java.Lang.Enum.
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("AWG.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("AZN")]
    public static CurrencyCode Azn {
      get {
        // Ordinal() comes from the order of constants in the Java class, not from the order of the
        // properties in this wrapper. Code must not assume Azn has a particular ordinal because of
        // where it appears here.
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("AZN.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("BAM")]
    public static CurrencyCode Bam {
      get {
        // Name() on the value returned here yields the Java constant name, BAM, which is also the
        // string ValueOf accepts. ValueOf(Bam.Name()) therefore gives back the same constant.
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("BAM.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("BBD")]
    public static CurrencyCode Bbd {
      get {
        // The C# property name uses Pascal case, Bbd, while the Register value and the Java field
        // keep upper case, BBD. Only the upper-case string is ever sent through JNI.
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("BBD.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("BDT")]
    public static CurrencyCode Bdt {
      get {
        // GetObject may return a managed wrapper created by an earlier read of the same constant.
        // Compare values with Equals rather than relying on whether two managed references are the
        // same object.
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("BDT.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("BGN")]
    public static CurrencyCode Bgn {
      get {
        // Renaming this C# property changes only the managed API. Changing the field name inside
        // the descriptor string makes the JNI lookup fail at runtime unless the Java class has a
        // field by the new name.
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("BGN.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("BHD")]
    public static CurrencyCode Bhd {
      get {
        // The JNI field ID for BHD is resolved on first use and kept inside _members. Later reads
        // of Bhd skip the name lookup but still perform the field read and the wrapping.
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("BHD.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("BIF")]
    public static CurrencyCode Bif {
      get {
        // GetObjectValue reads a field of object type, which is why the descriptor ends in an
        // L-prefixed, semicolon-terminated signature. A primitive field would need a typed getter
        // and a primitive signature instead.
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("BIF.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("BMD")]
    public static CurrencyCode Bmd {
      get {
        // The class has no public constructor. A CurrencyCode is obtained only through a property
        // like Bmd, through ValueOf, through Values, or as a wrapper returned from another bound
        // Java call.
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("BMD.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("BND")]
    public static CurrencyCode Bnd {
      get {
        // The generic argument to GetObject fixes the managed type of the result, so callers need
        // no cast. It also tells GetObject which managed type to build when no peer exists yet.
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("BND.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("BOB")]
    public static CurrencyCode Bob {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("BOB.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("BOV")]
    public static CurrencyCode Bov {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("BOV.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("BRL")]
    public static CurrencyCode Brl {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("BRL.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("BSD")]
    public static CurrencyCode Bsd {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("BSD.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("BTN")]
    public static CurrencyCode Btn {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("BTN.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("BWP")]
    public static CurrencyCode Bwp {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("BWP.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("BYR")]
    public static CurrencyCode Byr {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("BYR.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("BZD")]
    public static CurrencyCode Bzd {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("BZD.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("CAD")]
    public static CurrencyCode Cad {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("CAD.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("CDF")]
    public static CurrencyCode Cdf {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("CDF.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("CHE")]
    public static CurrencyCode Che {
      get {
        // Neighbouring properties such as Che and Chf differ by one letter. The Register value,
        // the property name and the field name in the descriptor must change together, or a
        // property returns a different constant than its name suggests.
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("CHE.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("CHF")]
    public static CurrencyCode Chf {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("CHF.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("CHW")]
    public static CurrencyCode Chw {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("CHW.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("CLF")]
    public static CurrencyCode Clf {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("CLF.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("CLP")]
    public static CurrencyCode Clp {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("CLP.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("CNY")]
    public static CurrencyCode Cny {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("CNY.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("COP")]
    public static CurrencyCode Cop {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("COP.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("COU")]
    public static CurrencyCode Cou {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("COU.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("CRC")]
    public static CurrencyCode Crc {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("CRC.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("CUC")]
    public static CurrencyCode Cuc {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("CUC.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("CUP")]
    public static CurrencyCode Cup {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("CUP.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("CVE")]
    public static CurrencyCode Cve {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("CVE.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("CZK")]
    public static CurrencyCode Czk {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("CZK.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("DJF")]
    public static CurrencyCode Djf {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("DJF.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("DKK")]
    public static CurrencyCode Dkk {
      get {
        // The getter has no argument checks and no branches. It ends either with a wrapped
        // constant or with an exception raised by the JNI layer.
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("DKK.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("DOP")]
    public static CurrencyCode Dop {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("DOP.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("DZD")]
    public static CurrencyCode Dzd {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("DZD.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("EGP")]
    public static CurrencyCode Egp {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("EGP.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("ERN")]
    public static CurrencyCode Ern {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("ERN.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("ETB")]
    public static CurrencyCode Etb {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("ETB.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("EUR")]
    public static CurrencyCode Eur {
      get {
        // Eur returns the same constant as ValueOf("EUR"), but it needs only one field read, with
        // no string conversion and no method call.
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("EUR.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("FJD")]
    public static CurrencyCode Fjd {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("FJD.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("FKP")]
    public static CurrencyCode Fkp {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("FKP.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("GBP")]
    public static CurrencyCode Gbp {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("GBP.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("GEL")]
    public static CurrencyCode Gel {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("GEL.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("GHS")]
    public static CurrencyCode Ghs {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("GHS.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("GIP")]
    public static CurrencyCode Gip {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("GIP.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("GMD")]
    public static CurrencyCode Gmd {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("GMD.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("GNF")]
    public static CurrencyCode Gnf {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("GNF.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("GTQ")]
    public static CurrencyCode Gtq {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("GTQ.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("GYD")]
    public static CurrencyCode Gyd {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("GYD.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("HKD")]
    public static CurrencyCode Hkd {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("HKD.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("HNL")]
    public static CurrencyCode Hnl {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("HNL.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("HRK")]
    public static CurrencyCode Hrk {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("HRK.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("HTG")]
    public static CurrencyCode Htg {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("HTG.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("HUF")]
    public static CurrencyCode Huf {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("HUF.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("IDR")]
    public static CurrencyCode Idr {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("IDR.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("ILS")]
    public static CurrencyCode Ils {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("ILS.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("INR")]
    public static CurrencyCode Inr {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("INR.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("IQD")]
    public static CurrencyCode Iqd {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("IQD.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("IRR")]
    public static CurrencyCode Irr {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("IRR.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("ISK")]
    public static CurrencyCode Isk {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("ISK.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("JMD")]
    public static CurrencyCode Jmd {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("JMD.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("JOD")]
    public static CurrencyCode Jod {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("JOD.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("JPY")]
    public static CurrencyCode Jpy {
      get {
        // GetObject can return a wrapper that other code already holds. Disposing the value read
        // from Jpy can therefore invalidate it for those holders, so these shared wrappers are
        // better left to the runtime.
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("JPY.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("KES")]
    public static CurrencyCode Kes {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("KES.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("KGS")]
    public static CurrencyCode Kgs {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("KGS.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("KHR")]
    public static CurrencyCode Khr {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("KHR.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("KMF")]
    public static CurrencyCode Kmf {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("KMF.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("KPW")]
    public static CurrencyCode Kpw {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("KPW.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("KRW")]
    public static CurrencyCode Krw {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("KRW.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("KWD")]
    public static CurrencyCode Kwd {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("KWD.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("KYD")]
    public static CurrencyCode Kyd {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("KYD.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("KZT")]
    public static CurrencyCode Kzt {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("KZT.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("LAK")]
    public static CurrencyCode Lak {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("LAK.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("LBP")]
    public static CurrencyCode Lbp {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("LBP.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("LKR")]
    public static CurrencyCode Lkr {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("LKR.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("LRD")]
    public static CurrencyCode Lrd {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("LRD.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("LSL")]
    public static CurrencyCode Lsl {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("LSL.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("LTL")]
    public static CurrencyCode Ltl {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("LTL.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("LVL")]
    public static CurrencyCode Lvl {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("LVL.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("LYD")]
    public static CurrencyCode Lyd {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("LYD.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("MAD")]
    public static CurrencyCode Mad {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("MAD.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("MDL")]
    public static CurrencyCode Mdl {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("MDL.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("MGA")]
    public static CurrencyCode Mga {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("MGA.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("MKD")]
    public static CurrencyCode Mkd {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("MKD.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("MMK")]
    public static CurrencyCode Mmk {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("MMK.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("MNT")]
    public static CurrencyCode Mnt {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("MNT.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("MOP")]
    public static CurrencyCode Mop {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("MOP.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("MRO")]
    public static CurrencyCode Mro {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("MRO.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("MUR")]
    public static CurrencyCode Mur {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("MUR.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("MVR")]
    public static CurrencyCode Mvr {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("MVR.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("MWK")]
    public static CurrencyCode Mwk {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("MWK.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("MXN")]
    public static CurrencyCode Mxn {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("MXN.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("MXV")]
    public static CurrencyCode Mxv {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("MXV.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("MYR")]
    public static CurrencyCode Myr {
      get {
        // ToString on the returned wrapper calls the Java object's toString. For an enum without
        // its own override, that returns the constant name, here MYR.
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("MYR.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("MZN")]
    public static CurrencyCode Mzn {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("MZN.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("NAD")]
    public static CurrencyCode Nad {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("NAD.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("NGN")]
    public static CurrencyCode Ngn {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("NGN.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("NIO")]
    public static CurrencyCode Nio {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("NIO.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("NOK")]
    public static CurrencyCode Nok {
      get {
        // GetObject returns null only for a zero handle. An initialized Java enum constant is
        // never null, so a successful read gives a non-null wrapper.
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("NOK.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("NPR")]
    public static CurrencyCode Npr {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("NPR.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("NZD")]
    public static CurrencyCode Nzd {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("NZD.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("OMR")]
    public static CurrencyCode Omr {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("OMR.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("PAB")]
    public static CurrencyCode Pab {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("PAB.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("PEN")]
    public static CurrencyCode Pen {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("PEN.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("PGK")]
    public static CurrencyCode Pgk {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("PGK.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("PHP")]
    public static CurrencyCode Php {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("PHP.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("PKR")]
    public static CurrencyCode Pkr {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("PKR.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("PLN")]
    public static CurrencyCode Pln {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("PLN.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("PYG")]
    public static CurrencyCode Pyg {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("PYG.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("QAR")]
    public static CurrencyCode Qar {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("QAR.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("RON")]
    public static CurrencyCode Ron {
      get {
        // CompareTo, inherited through Java.Lang.Enum, orders constants by their Java ordinal.
        // Comparing Ron with another constant follows the Java declaration order, which need not
        // match the alphabetical order of these properties.
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("RON.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("RSD")]
    public static CurrencyCode Rsd {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("RSD.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("RUB")]
    public static CurrencyCode Rub {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("RUB.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("RWF")]
    public static CurrencyCode Rwf {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("RWF.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("SAR")]
    public static CurrencyCode Sar {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("SAR.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("SBD")]
    public static CurrencyCode Sbd {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("SBD.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("SCR")]
    public static CurrencyCode Scr {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("SCR.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("SDG")]
    public static CurrencyCode Sdg {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("SDG.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("SEK")]
    public static CurrencyCode Sek {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("SEK.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("SGD")]
    public static CurrencyCode Sgd {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("SGD.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("SHP")]
    public static CurrencyCode Shp {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("SHP.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("SLL")]
    public static CurrencyCode Sll {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("SLL.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("SOS")]
    public static CurrencyCode Sos {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("SOS.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("SRD")]
    public static CurrencyCode Srd {
      get {
        // The Java VM checks the signature string when it resolves the field ID. A signature
        // naming another type fails there with a Java error, which reaches C# as a managed
        // exception, instead of returning a wrong object.
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("SRD.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("SSP")]
    public static CurrencyCode Ssp {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("SSP.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("STD")]
    public static CurrencyCode Std {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("STD.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("SVC")]
    public static CurrencyCode Svc {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("SVC.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("SYP")]
    public static CurrencyCode Syp {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("SYP.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("SZL")]
    public static CurrencyCode Szl {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("SZL.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("THB")]
    public static CurrencyCode Thb {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("THB.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("TJS")]
    public static CurrencyCode Tjs {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("TJS.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("TMT")]
    public static CurrencyCode Tmt {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("TMT.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("TND")]
    public static CurrencyCode Tnd {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("TND.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("TOP")]
    public static CurrencyCode Top {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("TOP.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("TRY")]
    public static CurrencyCode Try {
      get {
        // Try is a legal property name because C# keywords are case-sensitive and only the
        // lower-case try is reserved.
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("TRY.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("TTD")]
    public static CurrencyCode Ttd {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("TTD.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("TWD")]
    public static CurrencyCode Twd {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("TWD.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("TZS")]
    public static CurrencyCode Tzs {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("TZS.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("UAH")]
    public static CurrencyCode Uah {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("UAH.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("UGX")]
    public static CurrencyCode Ugx {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("UGX.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("USD")]
    public static CurrencyCode Usd {
      get {
        // Values() also contains this constant. Finding it there by Name() gives the same Java
        // object as reading Usd, but it costs wrapping every constant in the array.
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("USD.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("USN")]
    public static CurrencyCode Usn {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("USN.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("USS")]
    public static CurrencyCode Uss {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("USS.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("UYI")]
    public static CurrencyCode Uyi {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("UYI.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("UYU")]
    public static CurrencyCode Uyu {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("UYU.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("UZS")]
    public static CurrencyCode Uzs {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("UZS.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("VEF")]
    public static CurrencyCode Vef {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("VEF.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("VND")]
    public static CurrencyCode Vnd {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("VND.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("VUV")]
    public static CurrencyCode Vuv {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("VUV.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("WST")]
    public static CurrencyCode Wst {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("WST.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("XAF")]
    public static CurrencyCode Xaf {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("XAF.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("XAG")]
    public static CurrencyCode Xag {
      get {
        // The managed wrapper returned here holds its own reference to the Java object. That
        // reference lasts until the wrapper is collected or disposed, independently of later
        // reads.
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("XAG.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("XAU")]
    public static CurrencyCode Xau {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("XAU.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("XBA")]
    public static CurrencyCode Xba {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("XBA.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("XBB")]
    public static CurrencyCode Xbb {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("XBB.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("XBC")]
    public static CurrencyCode Xbc {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("XBC.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("XBD")]
    public static CurrencyCode Xbd {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("XBD.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("XCD")]
    public static CurrencyCode Xcd {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("XCD.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("XDR")]
    public static CurrencyCode Xdr {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("XDR.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("XOF")]
    public static CurrencyCode Xof {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("XOF.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("XPD")]
    public static CurrencyCode Xpd {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("XPD.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("XPF")]
    public static CurrencyCode Xpf {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("XPF.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("XPT")]
    public static CurrencyCode Xpt {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("XPT.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("XTS")]
    public static CurrencyCode Xts {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("XTS.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("XXX")]
    public static CurrencyCode Xxx {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("XXX.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("YER")]
    public static CurrencyCode Yer {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("YER.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("ZAR")]
    public static CurrencyCode Zar {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("ZAR.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("ZMK")]
    public static CurrencyCode Zmk {
      get {
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("ZMK.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register("ZMW")]
    public static CurrencyCode Zmw {
      get {
        // To add a constant, add a property of the same shape with its own Register name and
        // descriptor. The Java class must declare that field, or reading the new property throws.
        return Java.Lang.Object.GetObject<CurrencyCode>(_members.StaticFields.GetObjectValue("ZMW.Lcom/squareup/sdk/pos/CurrencyCode;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    /// <summary>
    /// class_ref exposes the raw JNI handle of the Java class held by _members, the same handle
    /// ThresholdClass reports, to other code in the assembly that needs a jclass. The handle
    /// belongs to _members, so callers must not delete it.
    /// </summary>
    internal static System.IntPtr class_ref {
      get {
        return _members.JniPeerType.PeerReference.Handle;
      }
    }

    /// <summary>
    /// The two attributes keep this plumbing out of debugger views and IntelliSense. The override
    /// hands the Java.Lang.Object base this class's _members, so member lookups done through the
    /// base resolve against this Java class rather than a parent's.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public override Java.Interop.JniPeerMembers JniPeerMembers {
      get {
        return _members;
      }
    }

    /// <summary>
    /// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and which
    /// managed type this binding corresponds to. Xamarin.Android compares an instance's actual type
    /// against them when it chooses between a virtual and a non-virtual JNI call.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    protected override global::System.IntPtr ThresholdClass {
      get {
        return _members.JniPeerType.PeerReference.Handle;
      }
    }

    /// <summary>
    /// ThresholdType is the managed type recorded in _members, which is typeof(CurrencyCode) as
    /// passed to the XAPeerMembers constructor. It pairs with the Java class returned by
    /// ThresholdClass.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    protected override global::System.Type ThresholdType {
      get {
        return _members.ManagedPeerType;
      }
    }

    /// <summary>
    /// GetObject uses this internal constructor to build a managed peer around an existing Java
    /// reference. The transfer value tells the base class what to do with that reference; with
    /// TransferLocalRef the base takes its own reference and deletes the local one. No Java object
    /// is created here.
    /// </summary>
    internal CurrencyCode (System.IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
    {
    }

    /// <summary>
    /// ValueOf turns a constant name into the matching constant by calling the Java enum's static
    /// valueOf. The match is exact and case-sensitive: ValueOf("EUR") returns the same constant as
    /// Eur. An unknown name or "eur" makes Java throw IllegalArgumentException, which reaches C# as
    /// a managed exception.
    /// </summary>
    [Register ("valueOf", "(Ljava/lang/String;)Lcom/squareup/sdk/pos/CurrencyCode;", "")]
    public static unsafe CurrencyCode ValueOf (string name)
    {
      // NewString copies the C# string into a new Java string and returns a JNI local reference to
      // it, which the finally block later frees.
      IntPtr native_name = global::Android.Runtime.JNIEnv.NewString (name);
      // The try/finally pairs the string's creation with its deletion, so the local reference is
      // released whether valueOf returns or throws.
      try {
        // stackalloc puts the single argument slot on the stack, which is why the method is
        // declared unsafe. The slot holds only the string handle and lives just for this call.
        JniArgumentValue* __args = stackalloc JniArgumentValue [1];
        __args [0] = new JniArgumentValue (native_name);
        // InvokeObjectMethod calls the static method named before the dot with the JNI signature
        // after it: one String parameter and a CurrencyCode result. The method ID is resolved once
        // and then reused from _members.
        var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/squareup/sdk/pos/CurrencyCode;", __args);
        // The result's local reference goes to GetObject with TransferLocalRef, so the wrapper
        // takes ownership and the result needs no separate delete, unlike the argument string.
        return Java.Lang.Object.GetObject<CurrencyCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
      } finally {
        // native_name is a local reference created in this method, so it must be deleted here. The
        // returned constant is unaffected because the Java enum class keeps it alive.
        global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
      }
    }

    /// <summary>
    /// Values calls the Java enum's static values() method, which returns a new array of all
    /// constants in their Java declaration order. The count and order come from the Java class at
    /// runtime, not from the property list above.
    /// </summary>
    [Register ("values", "()[Lcom/squareup/sdk/pos/CurrencyCode;", "")]
    public static unsafe CurrencyCode[] Values ()
    {
      // null is passed as the argument pointer because values() takes no parameters.
      // JNIEnv.GetArray reads the Java array through its local reference and builds a managed
      // array whose elements wrap the constants as typeof(CurrencyCode). TransferLocalRef lets it
      // release the array's local reference, and the cast matches the requested element type.
      return (CurrencyCode[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/squareup/sdk/pos/CurrencyCode;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (CurrencyCode));
    }

    /// <summary>
    /// _members is the one descriptor every member of this class uses. It binds the JNI class name
    /// to the managed type, holds the class reference, and caches field and method IDs after their
    /// first lookup. C# runs this static initializer before any static member reads the field, so
    /// its position at the end of the class does not matter. Changing the class path string breaks
    /// every lookup above.
    /// </summary>
    static readonly JniPeerMembers _members = new XAPeerMembers ("com/squareup/sdk/pos/CurrencyCode", typeof (CurrencyCode));
  }
}
