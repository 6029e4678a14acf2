/*
 * Builds Android intents that ask the Square Point of Sale app to take a charge, and turns the
 * result intents it returns into Success or Error objects. CreateChargeRequest first finds every
 * activity that handles the charge action. It keeps packages whose name starts with the expected
 * prefix and whose signing certificates all hash to the pinned SHA-1 fingerprint, and picks the
 * one with the highest version code. It then fills the intent with extras and pins it to that
 * package. The public string constants are extra keys, result keys and error codes, each made from
 * one namespace prefix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Android.Content;
using Android.Content.PM;
using Java.Security;
using Java.Security.Cert;

namespace FieldForce.Droid.Square
{
    public static class SquareClient
    {
        private static readonly string LibraryVersion = "2.0";
        private static readonly string GitSha = "6a44181";
        /// <summary>
        /// Sent with every charge request; it joins the prefix, LibraryVersion and GitSha with
        /// hyphens, giving "point-of-sale-sdk-2.0-" followed by GitSha.
        /// </summary>
        private static readonly string SdkVersion = "point-of-sale-sdk-" + LibraryVersion + "-" + GitSha;
        private static readonly string ApiVersion = "v2.0";
        private static readonly string PointOfSalePackageName = "com.squareup";
        /// <summary>
        /// Compared as a string with the output of BytesToHexString, so it must use the same
        /// format: uppercase two-digit hex bytes separated by colons.
        /// </summary>
        private static readonly string PointOfSaleFingerprint =
            "EA:54:A3:62:C8:5B:F4:34:F2:9F:B6:B0:42:D8:3E:5C:7D:C3:8A:D3";
        /// <summary>
        /// Every action, extra, result and error key below is this prefix plus a suffix; for
        /// example, IntentActionCharge becomes "com.squareup.pos.action.CHARGE".
        /// </summary>
        private static readonly string Namespace = "com.squareup.pos.";

        public static readonly string IntentActionCharge = Namespace + "action.CHARGE";
        public static readonly string ExtraApiVersion = Namespace + "API_VERSION";
        public static readonly string ExtraRequestMetadata = Namespace + "REQUEST_METADATA";
        public static readonly string ExtraSdkVersion = Namespace + "SDK_VERSION";

        public static readonly string ExtraPointOfSaleClientId = Namespace + "CLIENT_ID";
        public static readonly string ExtraCurrencyCode = Namespace + "CURRENCY_CODE";

        public static readonly string ExtraTotalAmount = Namespace + "TOTAL_AMOUNT";
        public static readonly string ExtraNote = Namespace + "NOTE";

        public static readonly string ExtraLocationId = Namespace + "LOCATION_ID";

        /// <summary>
        /// The TENDER_* values are the entries placed in the array under ExtraTenderTypes;
        /// CreateChargeRequest uses card and cash when the caller passes null.
        /// </summary>
        public static readonly string ExtraTenderTypes = Namespace + "TENDER_TYPES";
        public static readonly string ExtraTenderCard = Namespace + "TENDER_CARD";
        public static readonly string ExtraTenderCash = Namespace + "TENDER_CASH";
        public static readonly string ExtraTenderOther = Namespace + "TENDER_OTHER";
        public static readonly string ExtraTenderCardOnFile = Namespace + "TENDER_CARD_ON_FILE";

        public static readonly string ExtraAutoReturnTimeoutMs = Namespace + "AUTO_RETURN_TIMEOUT_MS";

        /// <summary>
        /// CreateChargeRequest compares the timeout only with AutoReturnNoTimeout. The minimum and
        /// maximum below are not applied by it, so a positive value is sent exactly as given.
        /// </summary>
        public static readonly long AutoReturnNoTimeout = 0;
        public static readonly long AutoReturnTimeoutMinMillis = 3200;
        public static readonly long AutoReturnTimeoutMaxMillis = 10000;

        /// <summary>
        /// CreateChargeRequest does not check this length; the note is passed through unchanged.
        /// </summary>
        public static readonly int NoteMaxLength = 500;

        public static readonly string ExtraCustomerId = Namespace + "CUSTOMER_ID";

        public static readonly string ResultClientTransactionId = Namespace + "CLIENT_TRANSACTION_ID";
        public static readonly string ResultServerTransactionId = Namespace + "SERVER_TRANSACTION_ID";
        /// <summary>
        /// The same key is used to send and to read metadata, so whatever the caller sends as
        /// requestMetadata can be read back from Success or Error.
        /// </summary>
        public static readonly string ResultRequestMetadata = SquareClient.ExtraRequestMetadata;

        public static readonly string ResultErrorCode = Namespace + "ERROR_CODE";
        public static readonly string ResultErrorDescription = Namespace + "ERROR_DESCRIPTION";

        public static readonly string ErrorNoEmployeeLoggedIn = Namespace + "ERROR_NO_EMPLOYEE_LOGGED_IN";
        public static readonly string ErrorGiftCardsNotSupported = Namespace + "ERROR_GIFT_CARDS_NOT_SUPPORTED";

        public static readonly string ErrorInvalidRequest = Namespace + "ERROR_INVALID_REQUEST";
        public static readonly string ErrorDisabled = Namespace + "ERROR_DISABLED";
        public static readonly string ErrorIllegalLocationId = Namespace + "ERROR_ILLEGAL_LOCATION_ID";
        public static readonly string ErrorInsufficientCardBalance = Namespace + "ERROR_INSUFFICIENT_CARD_BALANCE";
        public static readonly string ErrorNoResult = Namespace + "ERROR_NO_RESULT";
        public static readonly string ErrorNoNetwork = Namespace + "ERROR_NO_NETWORK";
        public static readonly string ErrorTransactionCanceled = Namespace + "ERROR_TRANSACTION_CANCELED";
        public static readonly string ErrorTransactionAlreadyInProgress = Namespace + "ERROR_TRANSACTION_ALREADY_IN_PROGRESS";
        public static readonly string ErrorUnauthorizedClientId = Namespace + "ERROR_UNAUTHORIZED_CLIENT_ID";
        public static readonly string ErrorUnexpected = Namespace + "ERROR_UNEXPECTED";
        public static readonly string ErrorUnsupportedApiVersion = Namespace + "UNSUPPORTED_API_VERSION";
        public static readonly string ErrorUserNotLoggedIn = Namespace + "ERROR_USER_NOT_LOGGED_IN";
        public static readonly string ErrorUserNotActivated = Namespace + "ERROR_USER_NOT_ACTIVATED";
        public static readonly string ErrorCustomerManagementNotSupported = Namespace + "ERROR_CUSTOMER_MANAGEMENT_NOT_SUPPORTED";
        public static readonly string ErrorInvalidCustomerId = Namespace + "ERROR_INVALID_CUSTOMER_ID";

        /// <summary>
        /// Package resolution happens before any extra is written. If no installed package passes
        /// the prefix and fingerprint checks, the method throws ActivityNotFoundException and
        /// builds no intent.
        /// </summary>
        public static Intent CreateChargeRequest(
            PackageManager packageManager,
            string applicationId,
            int totalAmount,
            string note,
            string currencyCode,
            string requestMetadata,
            string customerId,
            string[] tenderTypes,
            string locationId,
            long autoReturnMillis)
        {
            var chargeActivities = QueryChargeActivities(packageManager);
            var pointOfSale = FindPointOfSaleWithHighestVersion(packageManager, chargeActivities);

            var intent = new Intent(IntentActionCharge);

            intent.PutExtra(ExtraPointOfSaleClientId, applicationId);
            intent.PutExtra(ExtraTotalAmount, totalAmount);
            intent.PutExtra(ExtraNote, note);
            intent.PutExtra(ExtraApiVersion, ApiVersion);
            intent.PutExtra(ExtraSdkVersion, SdkVersion);
            intent.PutExtra(ExtraCurrencyCode, currencyCode);
            intent.PutExtra(ExtraRequestMetadata, requestMetadata);

            // customerId and locationId are optional: a null or empty value leaves the extra out
            // instead of sending an empty string.
            if (!string.IsNullOrEmpty(customerId))
            {
                intent.PutExtra(ExtraCustomerId, customerId);
            }

            // A null tenderTypes array becomes card plus cash; an empty array is sent as it is.
            intent.PutExtra(ExtraTenderTypes, tenderTypes ?? new[] { ExtraTenderCard, ExtraTenderCash });

            if (!string.IsNullOrEmpty(locationId))
            {
                intent.PutExtra(ExtraLocationId, locationId);
            }

            // For example, 0 or -1 leaves the timeout extra out, while 5000 is sent as a long
            // extra.
            if (autoReturnMillis > AutoReturnNoTimeout)
            {
                intent.PutExtra(ExtraAutoReturnTimeoutMs, autoReturnMillis);
            }

            // Setting the package makes the intent explicit, so only the verified highest-version
            // package can receive it, even if other apps handle the same action.
            intent.SetPackage(pointOfSale.PackageName);
            return intent;
        }

        /// <summary>
        /// Reads the three result extras from a returned intent. A missing extra gives null rather
        /// than an error, and data itself must not be null.
        /// </summary>
        public static Success ParseChargeSuccess(Intent data)
        {
            return new Success
            (
                data.GetStringExtra(ResultClientTransactionId),
                data.GetStringExtra(ResultServerTransactionId),
                data.GetStringExtra(ResultRequestMetadata)
            );
        }

        /// <summary>
        /// Works like ParseChargeSuccess but reads the error code and description keys; choosing
        /// between the two parsers is left to the caller.
        /// </summary>
        public static Error ParseChargeError(Intent data)
        {
            return new Error
            (
                data.GetStringExtra(ResultErrorCode),
                data.GetStringExtra(ResultErrorDescription),
                data.GetStringExtra(ResultRequestMetadata)
            );
        }

        private static IList<ResolveInfo> QueryChargeActivities(PackageManager packageManager)
        {
            var chargeIntent = new Intent(IntentActionCharge);
            // A flags value of 0 asks the package manager for matching activities with no extra
            // query options.
            return packageManager.QueryIntentActivities(chargeIntent, 0);
        }

        private static PackageInfo FindPointOfSaleWithHighestVersion(
            PackageManager packageManager, IList<ResolveInfo> activities)
        {
            PackageInfo highestVersionPackage = null;

            foreach (var resolveInfo in activities)
            {
                var packageName = resolveInfo.ActivityInfo.PackageName;
                // A package is rejected here unless it passes both the name prefix check and the
                // signing certificate check.
                if (!IsPointOfSale(packageManager, packageName))
                {
                    continue;
                }

                PackageInfo candidate;
                try
                {
                    // The package is looked up again to read its version code; one that can no
                    // longer be found is skipped rather than failing the search.
                    candidate = packageManager.GetPackageInfo(packageName, 0);
                }
                catch (PackageManager.NameNotFoundException)
                {
                    continue;
                }

                // A strict greater-than keeps the first of equal versions; with version codes 10,
                // 12, 12 in that order, the first 12 wins.
                if (highestVersionPackage == null || candidate.VersionCode > highestVersionPackage.VersionCode)
                {
                    highestVersionPackage = candidate;
                }
            }

            // Reached when no activity handles the action or none of them passes the checks.
            if (highestVersionPackage == null)
            {
                throw new ActivityNotFoundException(
                    "Square Point of Sale is not installed on this device.");
            }

            return highestVersionPackage;
        }

        private static bool IsPointOfSale(PackageManager packageManager, string packageName)
        {
            // A prefix match also accepts longer names under the same prefix, which then still
            // have to pass the fingerprint check.
            if (!packageName.StartsWith(PointOfSalePackageName))
            {
                return false;
            }

            return MatchesExpectedFingerprint(packageManager, packageName, PointOfSaleFingerprint);
        }

        /// <summary>
        /// Returns true only when the package has at least one signature and every signature's
        /// certificate hashes to the expected fingerprint. A missing package, a missing algorithm,
        /// or a parse or encoding failure returns false.
        /// </summary>
        private static bool MatchesExpectedFingerprint(PackageManager packageManager, string packageName,
            string expectedFingerprint)
        {
            PackageInfo pkg;
            try
            {
                pkg = packageManager.GetPackageInfo(packageName, PackageInfoFlags.Signatures);
            }
            catch (PackageManager.NameNotFoundException)
            {
                return false;
            }

            var signatures = pkg.Signatures;

            // A package with no signatures is rejected, so the loop below never returns true
            // without checking at least one certificate.
            if (signatures == null || signatures.Count == 0)
            {
                return false;
            }

            CertificateFactory certificateFactory;
            try
            {
                certificateFactory = CertificateFactory.GetInstance("X509");
            }
            catch (CertificateException)
            {
                return false;
            }

            MessageDigest messageDigest;
            try
            {
                // One MessageDigest is reused for every signature; Digest(byte[]) completes the
                // hash and resets the digest, so each certificate is hashed on its own.
                messageDigest = MessageDigest.GetInstance("SHA1");
            }
            catch (NoSuchAlgorithmException)
            {
                return false;
            }

            foreach (var signature in signatures)
            {
                X509Certificate publicKey;
                using (var stream = new System.IO.MemoryStream(signature.ToByteArray()))
                {
                    try
                    {
                        // The raw signature bytes are parsed as an X.509 certificate, and the
                        // stream is disposed once parsing ends.
                        publicKey = (X509Certificate)certificateFactory.GenerateCertificate(stream);
                    }
                    catch (CertificateException)
                    {
                        return false;
                    }
                }

                byte[] certificateBytes;
                try
                {
                    // The certificate's encoded form is what gets hashed, so the fingerprint
                    // covers the whole certificate.
                    certificateBytes = publicKey.GetEncoded();
                }
                catch (CertificateEncodingException)
                {
                    return false;
                }

                var hash = messageDigest.Digest(certificateBytes);
                var foundFingerprint = BytesToHexString(hash);

                // String.Equals is ordinal and case-sensitive, which works because
                // BytesToHexString always writes uppercase digits. One mismatching signature
                // rejects the whole package.
                if (!expectedFingerprint.Equals(foundFingerprint))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Formats bytes as uppercase hex pairs joined by colons; for example, bytes 0x0A and 0xFF
        /// become "0A:FF". The capacity of three characters per byte covers two digits plus a
        /// separator.
        /// </summary>
        private static string BytesToHexString(byte[] bytes)
        {
            var builder = new StringBuilder(bytes.Length * 3);
            var length = bytes.Length;
            for (var index = 0; index < length; index++)
            {
                // A C# byte is already unsigned, so the mask leaves the value as it is and only
                // widens it to int.
                var unsignedByte = bytes[index] & 0xff;
                // Values below 16 print one hex digit, so a zero is added in front; 0x0A becomes
                // "0A", not "A".
                if (unsignedByte < 0x10)
                {
                    builder.Append('0');
                }

                builder.Append(unsignedByte.ToString("X"));
                // A colon follows every byte except the last, so the string has no trailing
                // separator.
                if (index != length - 1)
                {
                    builder.Append(':');
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// Read-only holder for the values ParseChargeSuccess reads; any of them may be null when
        /// the extra was missing.
        /// </summary>
        public class Success
        {
            public Success(string clientTransactionId, string serverTransactionId, string requestMetadata)
            {
                ClientTransactionId = clientTransactionId;
                ServerTransactionId = serverTransactionId;
                RequestMetadata = requestMetadata;
            }

            public string ClientTransactionId { get; }
            public string ServerTransactionId { get; }
            public string RequestMetadata { get; }
        }

        /// <summary>
        /// Read-only holder for the values ParseChargeError reads; Code holds whatever string came
        /// back under ResultErrorCode, or null.
        /// </summary>
        public class Error
        {
            public Error(string code, string debugDescription, string requestMetadata)
            {
                Code = code;
                DebugDescription = debugDescription;
                RequestMetadata = requestMetadata;
            }

            public string Code { get; }
            public string DebugDescription { get; }
            public string RequestMetadata { get; }
        }
    }
}
