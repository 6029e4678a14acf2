namespace FieldForce.Managers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Core;
    using FieldForce.Model.Lock;
    using Xamarin.Essentials;

    /// <summary>
    /// The LockManager is the manager for Lock specific issues.
    /// </summary>
    [Expose(IsSingleton = true)]
    public class LockManager
    {
        #region Constructors

        /// <summary>
        /// Initialises a new instance of the <see cref="LockManager"/> class.
        /// </summary>
        /// <param name="manager">The manager.</param>
        /// <param name="lock">The lock.</param>
        public LockManager(Manager manager, ILock @lock)
        {
            // Cache the parameters
            this.Manager = manager;
            // The lock may be null on unsupported devices. Every public entry point checks it
            // before use.
            this.Lock = @lock;

            if (this.Lock != null)
            {
                // The handler subscribes here and is never unsubscribed, so device updates for the
                // lifetime of the lock refresh the matched device list.
                this.Lock.DevicesUpdated += this.OnDevicesUpdated;
            }

            // Initialise the members
            this.PhoneKeys = new PhoneKey[0];
            // Both start as empty arrays, not null, so a device update before InitialiseAsync runs
            // matches nothing instead of failing.
            this.LockDevices = new LockDevice[0];
        }
        #endregion

        #region Events

        /// <summary>
        /// Handles the event for Devices Updated
        /// </summary>
        /// <param name="sender">The Sender</param>
        /// <param name="e">The Event Args</param>
        private void OnDevicesUpdated(object sender, EventArgs e)
        {
            // Exceptions are swallowed so a failed refresh inside the lock's event cannot crash
            // the raising code. The previous device list stays in place.
            try
            {
                this.UpdateLockDevices();
            }
            catch
            {
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Updates the lock devices
        /// </summary>
        private void UpdateLockDevices()
        {
            // Get the best phone key for each device, if a device is not matched we remove it from the list of devices
            var newDevices = new List<LockDevice>();
            foreach (var device in this.Lock.LockDevices)
            {
                // This is the same object as device, so PhoneKey is set on the lock's own device
                // instance.
                var lockDevice = device;
                // The key with the latest end time wins among matching keys. When PhoneKeys is
                // null after ClearKeyCache, the key is null and the device is dropped.
                lockDevice.PhoneKey = this.PhoneKeys?.Where(k => this.Match(k, device)).OrderByDescending(k => k.KeyEndTime).FirstOrDefault();
                if (device.PhoneKey != null)
                {
                    newDevices.Add(device);
                }
            }

            // The event fires only when the matched set changes, which avoids extra UI refreshes
            // while scanning.
            if (!NotifyBase.ArraysEqual(this.LockDevices, newDevices))
            {
                this.LockDevices = newDevices.ToArray();
                this.LockDevicesUpdated?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Clears the key cache
        /// </summary>
        public void ClearKeyCache()
        {
            // The manager holds the cache
            this.Manager.ClearPhoneKeys();
            // Null, not empty, makes the next InitialiseAsync fetch keys from the cloud again.
            this.PhoneKeys = null;
        }

        /// <summary>
        /// Determines if the phone key matches the lock device
        /// </summary>
        /// <param name="phoneKey">The phone key.</param>
        /// <param name="lockDevice">The lock device.</param>
        /// <returns>True if they match else False.</returns>
        private bool Match(PhoneKey phoneKey, LockDevice lockDevice)
        {
            // The auth codes must match, ignoring case, before any door rule is checked. The door
            // type then picks which location IDs must also match.
            if (string.Equals(phoneKey.AuthCode, lockDevice.AuthCode, StringComparison.InvariantCultureIgnoreCase))
            {
                switch (lockDevice.DoorType)
                {
                    case 1:
                        // Check Public Door ID
                        return phoneKey.PublicDoorId == lockDevice.PublicDoorID;
                    case 2:
                        // Check AreaId
                        return phoneKey.AreaId == lockDevice.AreaID;
                    case 3:
                        // Check Building ID
                        return phoneKey.BuildingId == lockDevice.BuildingID;
                    case 4:
                        // Check Building ID, Floor ID
                        return phoneKey.BuildingId == lockDevice.BuildingID && phoneKey.FloorId == lockDevice.FloorID;
                    case 5:
                        // Check Area ID, Building ID, Floor ID, Room ID
                        return phoneKey.AreaId == lockDevice.AreaID && phoneKey.BuildingId == lockDevice.BuildingID && phoneKey.FloorId == lockDevice.FloorID && phoneKey.RoomId == lockDevice.RoomID;
                    case 6:
                        // Check Area ID, Building ID, Floor ID, Room ID, Suite ID
                        return phoneKey.AreaId == lockDevice.AreaID && phoneKey.BuildingId == lockDevice.BuildingID && phoneKey.FloorId == lockDevice.FloorID && phoneKey.RoomId == lockDevice.RoomID && phoneKey.SuiteId == lockDevice.SuiteID;
                    case 13:
                        // Check Public Door ID
                        return phoneKey.PublicDoorId == lockDevice.PublicDoorID;
                    // Unlisted door types never match, so those devices are hidden from the list.
                    default:
                        return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Initialises the lock manager
        /// </summary>
        /// <param name="companyCode">The company code</param>
        /// <param name="companyLicence">The company licence</param>
        /// <param name="hotelCode">The hotel code</param>
        /// <param name="hotelName">The hotel name</param>
        /// <param name="hotelKeyCode">The hotel key code</param>
        /// <param name="emailAddress">The device email address</param>
        /// <returns>The <see cref="LockResult"/>.</returns>
        public async Task<LockResult> InitialiseAsync(string companyCode, string companyLicence, string hotelCode, string hotelName, string hotelKeyCode, string emailAddress)
        {
            // Check if we are supported
            if (this.Lock == null)
            {
                // This is a failure result, not an exception, so callers handle an unsupported
                // device like any other error.
                return new LockResult { IsSuccess = false, Code = "LockNotSupported", Message = "Lock not supported on this device" };
            }

            // Request permissions for location, as we will need it later for discovery devices
            await Permissions.RequestAsync<Permissions.LocationWhenInUse>();

            // Initialise the lock service
            this.Lock.Initialise();

            // Fetch our cached keys
            this.PhoneKeys = this.Manager.FetchPhoneKeys();
            // The count of cached keys is taken before any refetch, so the result can report
            // previous versus new key counts.
            int previousKeyCount = this.PhoneKeys?.Length ?? 0;

            // Keys are refetched when the cache is missing or empty, or when any cached key
            // belongs to a different email, so one user never uses another's cached keys.
            if (this.PhoneKeys == null || !this.PhoneKeys.Any() || this.PhoneKeys.Any(k => !string.Equals(k.EmailAddress, emailAddress, StringComparison.InvariantCultureIgnoreCase)))
            {
                // Fetch our token from the Cloud
                var fetchTokenResult = await this.Lock.FetchTokenAsync(companyCode, companyLicence, hotelCode, hotelName, hotelKeyCode);

                // Check that we have a successful result
                if (fetchTokenResult.Code != 0)
                {
                    // Any nonzero code stops the process before keys are fetched. The cached keys
                    // and devices are left as they were.
                    return this.ParseLockResult(fetchTokenResult.Code);
                }

                // Get the phone keys
                var phoneKeyResult = await this.Lock.FetchPhoneKeysAsync(emailAddress);

                // Check that we have a successful result
                if (phoneKeyResult.Code != 0)
                {
                    return this.ParseLockResult(phoneKeyResult.Code);
                }

                // Store the new Keys
                this.PhoneKeys = phoneKeyResult.PhoneKeys;
                // Keys are persisted through the manager before the empty check, so an empty
                // result is cached too. The next call still refetches, because the set is empty.
                this.Manager.StorePhoneKeys(this.PhoneKeys);

                // Are there any keys?
                if (!this.PhoneKeys.Any())
                {
                    return new LockResult { IsSuccess = false, Code = "KeyNoneFound", Message = "No keys have been found, please try again later", PreviousKeyCount = previousKeyCount, KeyCount = 0 };
                }
            }

            // Update the Lock Devices
            this.UpdateLockDevices();
            // The event is raised even if UpdateLockDevices already raised it, so listeners always
            // refresh after initialising.
            this.LockDevicesUpdated?.Invoke(this, EventArgs.Empty);

            // Raise the notification
            this.PhoneKeysUpdated?.Invoke(this, EventArgs.Empty);

            // Success is reported once keys exist. This does not mean any nearby device matched.
            return new LockResult { IsSuccess = true, PreviousKeyCount = previousKeyCount, KeyCount = this.PhoneKeys?.Length ?? 0 };
        }

        /// <summary>
        /// Returns a lock result for the code.
        /// </summary>
        /// <param name="code">The code to process.</param>
        /// <returns>The <see cref="LockResult"/>.</returns>
        private LockResult ParseLockResult(int code)
        {
            string lockCode;
            string message;

            // These are the lock service's numeric error codes mapped to stable app codes and user
            // messages. Any code not listed becomes KeyUnknownError.
            switch (code)
            {
                case 2000:
                    lockCode = "KeyNoInternet";
                    message = "No Internet access, please check your connection";
                    break;
                case 2001:
                    lockCode = "KeyFailedConnect";
                    message = "Failed to connect to the Cloud, please restart the application";
                    break;
                case 2002:
                    lockCode = "KeyEmailRequired";
                    message = "Email is required";
                    break;
                case 2004:
                    lockCode = "KeyEmailIncorrect";
                    message = "Email must be an email address";
                    break;
                case 2012:
                    lockCode = "KeyErrorDownloadingKey";
                    message = "Error download the Mobile Key";
                    break;
                case 2013:
                    lockCode = "KeyHotelNotExist";
                    message = "The hotel is not existed";
                    break;
                case 2015:
                    lockCode = "KeyFailedToGetHotel";
                    message = "Fail to get the hotel info";
                    break;
                case 2016:
                    lockCode = "KeyHotelFrozen";
                    message = "The hotel is under frozen status";
                    break;
                case 2019:
                    lockCode = "KeyUserNotFound";
                    message = "User not found, please check";
                    break;
                case 2020:
                    lockCode = "KeyFailedToGetUser";
                    message = "Fail to obtain user info, please check connection";
                    break;
                case 2028:
                    lockCode = "KeyErrorDecryptingKey";
                    message = "There is error when obtaining the key decryption information";
                    break;
                case 2053:
                    lockCode = "KeySoftwareOutdated";
                    message = "Software outdated, please update";
                    break;
                case 2055:
                    lockCode = "KeyFailedToGetToken";
                    message = "Fail to get the token of log in";
                    break;
                case 2056:
                    lockCode = "KeyLoginInfoWrong";
                    message = "The token of login info is wrong";
                    break;
                case 2058:
                    lockCode = "KeyFailedToParse";
                    message = "Fail to parse the parameter";
                    break;
                case 2059:
                    lockCode = "KeySystemMaintenance";
                    message = "The system is under maintenance";
                    break;
                case 2060:
                    lockCode = "KeyThirdPartyNotExist";
                    message = "The 3rd party interface is not existed";
                    break;
                case 2061:
                    lockCode = "KeyFailedToGetThirdParty";
                    message = "Fail to get 3rd party interface";
                    break;
                case 2062:
                    lockCode = "KeyThirdPartyFrozen";
                    message = "The 3rd part interface is under frozen status";
                    break;
                case 2063:
                    lockCode = "KeyOperationExpired";
                    message = "The operation is expired.";
                    break;
                default:
                    lockCode = "KeyUnknownError";
                    message = "Unfortunately there has been an unknown error, seek assistance";
                    break;
            }

            // The key counts are left unset on these failures, unlike the KeyNoneFound result.
            return new LockResult { IsSuccess = false, Code = lockCode, Message = message };
        }

        /// <summary>
        /// Request the lock server starts scanning.
        /// </summary>
        public void StartScan()
        {
            // Both scan calls do nothing when no lock is available.
            this.Lock?.StartScan();
        }

        /// <summary>
        /// Request the lock server stops scanning.
        /// </summary>
        public void StopScan()
        {
            this.Lock?.StopScan();
        }

        /// <summary>
        /// Tries to open the lock with the specified phone keys.
        /// </summary>
        /// <param name="phoneKey">The phone key.</param>
        /// <param name="lockDevice">The lock device.</param>
        /// <returns>A <see cref="LockResult"/>.</returns>
        public async Task<LockResult> OpenAsync(PhoneKey phoneKey, LockDevice lockDevice)
        {
            if (this.Lock == null)
            {
                return new LockResult { IsSuccess = false, Code = "LockNotSupported", Message = "Lock not supported on this device" };
            }

            // Whether the key fits the device is not checked here; the lock implementation
            // decides.
            return await this.Lock.OpenLockAsync(phoneKey, lockDevice);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the instance of the Lock.
        /// </summary>
        public ILock Lock { get; }

        /// <summary>
        /// Gets the instance of the Manager.
        /// </summary>
        public Manager Manager { get; }

        /// <summary>
        /// Gets or sets the cache keys
        /// </summary>
        public PhoneKey[] PhoneKeys { get; set; }

        /// <summary>Gets or sets the lock devices.</summary>
        public LockDevice[] LockDevices { get; set; }

        #endregion

        #region Events

        /// <summary>
        /// Occurs when the PhoneKeys have been updated.
        /// </summary>
        public event EventHandler PhoneKeysUpdated;

        /// <summary>
        /// An event raised when the nearby lock devices have updated.
        /// </summary>
        public event EventHandler LockDevicesUpdated;
        #endregion

        /// <summary>Gets or sets the token.</summary>
        public string Token { get; set; }
    }
}
