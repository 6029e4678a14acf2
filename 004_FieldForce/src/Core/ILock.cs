using System;
using System.Threading.Tasks;
using FieldForce.Model.Lock;

namespace FieldForce.Core
{
    /// <summary>
    /// The phone's door-lock service (the lock cloud and the Bluetooth locks); the platform's host
    /// registers it with [Expose(typeof(ILock))]. LockManager uses it, or answers LockNotSupported
    /// when none is registered.
    /// </summary>
    public interface ILock
    {
        /// <summary>
        /// Raised when a lock comes in or goes out of range.
        /// </summary>
        event EventHandler DevicesUpdated;

        /// <summary>
        /// The locks in range.
        /// </summary>
        LockDevice[] LockDevices { get; }

        void Initialise();

        /// <summary>
        /// Signs in at the lock cloud for the hotel; Code 0 on success, else the cloud's error code.
        /// </summary>
        Task<FetchTokenResult> FetchTokenAsync(string companyCode, string companyLicence, string hotelCode, string hotelName, string hotelKeyCode);

        /// <summary>
        /// The keys the signed-in hotel holds for the email address.
        /// </summary>
        Task<FetchPhoneKeysResult> FetchPhoneKeysAsync(string emailAddress);

        Task<LockResult> OpenLockAsync(PhoneKey phoneKey, LockDevice lockDevice);

        void StartScan();

        void StopScan();
    }
}
