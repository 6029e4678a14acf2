/*
 * Exposes ILock over a native BLE lock SDK. FetchTokenAsync and FetchPhoneKeysAsync run blocking
 * SDK requests on the thread pool, and the token stored by the first is reused by the second and
 * by OnDoorOpened, so it is fetched first. Initialise creates the BLE object and registers this
 * instance for its callbacks; StartScan, StopScan and OpenLockAsync use that object, so they
 * follow Initialise. Found, connected and disconnected callbacks maintain the device list behind
 * LockDevices and raise DevicesUpdated. OpenLockAsync turns the callback-driven door open into an
 * awaitable result through a TaskCompletionSource that OnDoorOpened or OnDoorOpenFail completes
 * and clears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.OS;
using Android.Runtime;
using Com.Elnevio.Ndk_sc;
using Com.Elnevio.Ndk_sc.Base;
using Com.Elnevio.Ndk_sc.Ble;
using FieldForce.Core;
using FieldForce.Model.Lock;
using Xamarin.Essentials;

namespace FieldForce.Droid.Core
{
    [Expose(typeof(ILock))]
    public class Lock : Java.Lang.Object, ILV_BleCallback, ILock
    {
        /// <summary>
        /// Guards only the check-and-replace of LockOpenCompletionSource in OpenLockAsync; the door
        /// callbacks read and clear that property without taking it.
        /// </summary>
        private readonly AsyncLock _asyncLock = new AsyncLock();

        public Lock()
        {
            LockDeviceList = new List<NativeLockDevice>();
        }

        /// <summary>
        /// Entries are unique by BluetoothDevice.Name: the found and connected callbacks add only
        /// unseen names, and the disconnected callback removes by name.
        /// </summary>
        private List<NativeLockDevice> LockDeviceList { get; }

        /// <summary>
        /// Set only when FetchTokenAsync succeeds; until then it is null and is still passed as-is
        /// to GetPhoneKeyRecords and AddKeyOpenRecord.
        /// </summary>
        private string Token { get; set; }

        public LockDevice[] LockDevices
        {
            get
            {
                // ToArray takes a snapshot, so later callback changes to the list do not affect an
                // array already handed out; array covariance lets the NativeLockDevice array be
                // returned as LockDevice[].
                LockDevice[] devices = LockDeviceList.ToArray();

                return devices;
            }
        }

        public event EventHandler DevicesUpdated;

        /// <summary>
        /// A non-zero "result" code is returned without a token and leaves any earlier Token in
        /// place; for example code 0 stores "accessToken" and returns it with the code.
        /// </summary>
        public async Task<FetchTokenResult> FetchTokenAsync(string companyCode, string companyLicence, string hotelCode, string hotelName, string hotelKeyCode)
        {
            return await Task.Run(() =>
            {
                IDictionary<string, Java.Lang.Object> result = LV_RequestAction.AuthToken(companyCode, companyLicence, hotelCode, hotelName, hotelKeyCode);

                // The SDK returns its values as Java objects, so they are converted with explicit
                // casts.
                int code = (int) result["result"];

                if (code != 0)
                {
                    return new FetchTokenResult
                    {
                        Code = code
                    };
                }

                Token = (string) result["accessToken"];

                return new FetchTokenResult
                {
                    Code = code, 
                    Token = Token
                };
            });
        }

        public async Task<FetchPhoneKeysResult> FetchPhoneKeysAsync(string emailAddress)
        {
            return await Task.Run(() =>
            {
                // Uses the stored Token, so keys are fetched under whatever token the last
                // successful FetchTokenAsync stored.
                IList<LV_PhoneKeyRecord> result = LV_RequestAction.GetPhoneKeyRecords(Token, emailAddress);

                FetchPhoneKeysResult fetchPhoneKeysResult = new FetchPhoneKeysResult
                {
                    PhoneKeys = result.Select(k => k.PhoneKey.ToModel(emailAddress))
                };

                return fetchPhoneKeysResult;
            });
        }

        /// <summary>
        /// The null check makes repeated calls harmless; the BLE object is created and initialised
        /// only once.
        /// </summary>
        public void Initialise()
        {
            if (BleLock == null)
            {
                BleLock = new LV_BLELock();
                BleLock.SetScanTimeout(-1);
                // Registers this instance as the ILV_BleCallback, which is how the On* methods
                // below get called.
                BleLock.Init(Platform.CurrentActivity, this);
            }
        }

        private LV_BLELock BleLock { get; set; }

        /// <summary>
        /// Holds the pending open's source from when OpenLockAsync installs it until a door
        /// callback completes and clears it.
        /// </summary>
        private TaskCompletionSource<LockResult> LockOpenCompletionSource { get; set; }

        /// <summary>
        /// Waits for any earlier open to finish, installs a new source, asks the SDK to open the
        /// door and then awaits the callback result; failures from the lock arrive as IsSuccess
        /// false rather than as exceptions.
        /// </summary>
        public async Task<LockResult> OpenLockAsync(PhoneKey phoneKey, LockDevice lockDevice)
        {
            TaskCompletionSource<LockResult> tcs = new TaskCompletionSource<LockResult>();

            using (await _asyncLock.LockAsync())
            {
                // Only one open is outstanding at a time: a later call waits here until the
                // earlier source is completed by a callback or cancelled below.
                TaskCompletionSource<LockResult> pending = LockOpenCompletionSource;

                if (pending != null)
                {
                    // A cancelled source throws when awaited; that is swallowed so the next open
                    // still proceeds.
                    try
                    {
                        await pending.Task;
                    }
                    catch
                    {
                    }
                }

                // Set while still holding the lock, so two callers cannot both see no pending
                // source and both install their own.
                LockOpenCompletionSource = tcs;
            }

            try
            {
                // The cast succeeds only for devices taken from LockDevices; any other LockDevice
                // throws here and takes the cancel-and-rethrow path.
                NativeLockDevice device = (NativeLockDevice)lockDevice;

                BleLock.OpenDoor(device.BluetoothDevice, phoneKey.FromModel(), phoneKey.EmailAddress);
            }
            catch
            {
                // Cancelling the already installed source releases any caller queued behind it;
                // the rethrow hands the original exception to this caller.
                tcs.TrySetCanceled();

                throw;
            }

            LockResult result = await tcs.Task;

            return result;
        }

        public void StartScan()
        {
            BleLock.StartScan();
        }

        public void StopScan()
        {
            BleLock.StopScan();
        }

        public void OnDeviceConnected(LV_BluetoothLeDevice bluetoothDevice)
        {
            // OnDeviceFound performs the same check, so a device reported by both callbacks
            // appears once, and DevicesUpdated fires only when the list really changes.
            if (!LockDeviceList.Any(l => l.BluetoothDevice.Name == bluetoothDevice.Name))
            {
                LockDeviceList.Add(new NativeLockDevice(bluetoothDevice));

                DevicesUpdated?.Invoke(this, new EventArgs());
            }
        }

        public void OnDeviceDisconnected(LV_BluetoothLeDevice bluetoothDevice)
        {
            // Matches by name only, since entries are keyed that way.
            NativeLockDevice device = LockDeviceList.FirstOrDefault(d => d.BluetoothDevice.Name == bluetoothDevice.Name);

            if (device != null)
            {
                LockDeviceList.Remove(device);

                DevicesUpdated?.Invoke(this, new EventArgs());
            }
        }

        public void OnDeviceFound(LV_BluetoothLeDevice bluetoothDevice)
        {
            if (!LockDeviceList.Any(l => l.BluetoothDevice.Name == bluetoothDevice.Name))
            {
                LockDeviceList.Add(new NativeLockDevice(bluetoothDevice));

                DevicesUpdated?.Invoke(this, new EventArgs());
            }
        }

        public void OnDeviceServicesDiscoveredFailure(LV_BluetoothLeDevice bluetoothDevice, int p1)
        {
        }

        /// <summary>
        /// Maps the SDK error to a code and message for LockResult; KeyOtherError and any unlisted
        /// error both map to BleUnknownError.
        /// </summary>
        public void OnDoorOpenFail(LV_BluetoothLeDevice bluetoothDevice, LV_BLEError bleError, int p2)
        {
            string code;
            string message;

            if (bleError == LV_BLEError.ConnectTimeout)
            {
                code = "BleConnectTimeout";
                message = "Connect time out";
            }
            else if (bleError == LV_BLEError.DiscoverServicesFailure)
            {
                code = "BleDiscoverServiceFailure";
                message = "Discover ble device services failure";
            }
            else if (bleError == LV_BLEError.GetCharacteristicError)
            {
                code = "BleDiscoverCharacteristicFailure";
                message = "Got ble device characteristic failure";
            }
            else if (bleError == LV_BLEError.WriterCharacteristicError)
            {
                code = "BleWriteMessageError";
                message = "Write ble device characteristic failure";
            }
            else if (bleError == LV_BLEError.RevMessageError)
            {
                code = "BleReviceMessageError";
                message = "The message revice from ble device is incorrect";
            }
            else if (bleError == LV_BLEError.KeyDoublelock)
            {
                code = "BleDeadlockApplied";
                message = "Unfortunately the Deadbolt is applied from the inside";
            }
            else if (bleError == LV_BLEError.KeyTimeError)
            {
                code = "BleKeyExpired";
                message = "Unfortunately your key has expired";
            }
            else if (bleError == LV_BLEError.KeyRoomError)
            {
                code = "BleIncorrectDoor";
                message = "Unfortunately your key is for a different door";
            }
            else if (bleError == LV_BLEError.KeyReplaceError)
            {
                code = "BleKeyReplaced";
                message = "Unfortunately your key has been replaced, seek assistance";
            }
            else if (bleError == LV_BLEError.KeyForbiddenError)
            {
                code = "BleDoorForbidden";
                message = "Unfortunately the door is in Forbidden mode";
            }
            else if (bleError == LV_BLEError.KeyOtherError)
            {
                code = "BleUnknownError";
                message = "Unfortunately there has been an unknown error, seek assistance";
            }
            else if (bleError == LV_BLEError.ScanTimeout)
            {
                code = "BleScanTimeout";
                message = "Scan Timeout";
            }
            else if (bleError == LV_BLEError.ConnectFailure)
            {
                code = "BleConnectFailure";
                message = "Connect device failure";
            }
            else if (bleError == LV_BLEError.GetServiceError)
            {
                code = "BleGetServiceError";
                message = "Got ble device services failure";
            }
            else if (bleError == LV_BLEError.EnableNotifyErorr)
            {
                code = "BleEnableNotifyError";
                message = "Enable ble device notification failure";
            }
            else if (bleError == LV_BLEError.CommunicationTimeouts)
            {
                code = "BleCommunicationTimeout";
                message = "Communication timeout";
            }
            else
            {
                code = "BleUnknownError";
                message = "Unfortunately there has been an unknown error, seek assistance";
            }

            // TrySetResult tolerates a source already completed; clearing it first lets the
            // next open proceed without waiting.
            TaskCompletionSource<LockResult> failed = LockOpenCompletionSource;

            LockOpenCompletionSource = null;

            failed?.TrySetResult(new LockResult
            {
                IsSuccess = false,
                Code = code,
                Message = message
            });
        }

        /// <summary>
        /// The waiting caller is released before the open record is uploaded, so OpenLockAsync
        /// returns without waiting for the upload. Exceptions are caught because one escaping an
        /// async void method would be raised on the synchronisation context.
        /// </summary>
        public async void OnDoorOpened(LV_BluetoothLeDevice bluetoothDevice, LV_KeyOpenRecord keyOpenRecord)
        {
            try
            {
                TaskCompletionSource<LockResult> opened = LockOpenCompletionSource;

                LockOpenCompletionSource = null;

                opened?.TrySetResult(new LockResult
                {
                    IsSuccess = true
                });

                await Task.Run(() =>
                {
                    // Uses the stored Token.
                    LV_RequestAction.AddKeyOpenRecord(Token, keyOpenRecord);
                });
            }
            catch
            {
            }
        }

        public void OnScanTimeOut()
        {
        }
    }

    /// <summary>
    /// Adapts an SDK device to LockDevice; every member reads through to the wrapped object, so
    /// values always reflect its current state.
    /// </summary>
    public class NativeLockDevice : LockDevice
    {
        public NativeLockDevice(LV_BluetoothLeDevice bluetoothDevice)
        {
            BluetoothDevice = bluetoothDevice;
        }

        public LV_BluetoothLeDevice BluetoothDevice { get; }

        public override int DoorType => BluetoothDevice.DoorType;

        public override int AreaID => BluetoothDevice.AreaID;

        public override int BuildingID => BluetoothDevice.BuildingID;

        public override int FloorID => BluetoothDevice.FloorID;

        public override int RoomID => BluetoothDevice.RoomID;

        public override int SuiteID => BluetoothDevice.SuiteID;

        public override int PublicDoorID => BluetoothDevice.PublicDoorID;

        public override int LiftID => BluetoothDevice.LiftID;

        public override string AuthCode => BluetoothDevice.AuthCode;

        public override string Name => BluetoothDevice.Name;
    }

    public static class LockExtensions
    {
        /// <summary>
        /// Copies the SDK key field for field, mapping Kid to KeyId and attaching the email address
        /// the key was fetched for.
        /// </summary>
        public static PhoneKey ToModel(this LV_PhoneKey phoneKey, string emailAddress)
        {
            return new PhoneKey
            {
                AreaId = phoneKey.AreaId,
                AuthCode = phoneKey.AuthCode,
                BuildingId = phoneKey.BuildingId,
                DoorDetailInfo = phoneKey.DoorDetailInfo,
                DoorName = phoneKey.DoorName,
                DoorType = phoneKey.DoorType,
                DoubleLockState = phoneKey.DoubleLockState,
                FloorId = phoneKey.FloorId,
                HandsFreeState = phoneKey.HandsFreeState,
                HotelCode = phoneKey.HotelCode,
                HotelName = phoneKey.HotelName,
                KeyContent = phoneKey.KeyContent,
                KeyEndTime = phoneKey.KeyEndTime,
                KeyStartTime = phoneKey.KeyStartTime,
                KeyId = phoneKey.Kid,
                LastOpenDoorName = phoneKey.LastOpenDoorName,
                LastOpenTime = phoneKey.LastOpenTime,
                LockStayOpenState = phoneKey.LockStayOpenState,
                PublicDoorId = phoneKey.PublicDoorId,
                RoomId = phoneKey.RoomId,
                SemiHandsFreeState = phoneKey.SemiHandsFreeState,
                SuiteId = phoneKey.SuiteId,
                EmailAddress = emailAddress
            };
        }

        /// <summary>
        /// Inverse of ToModel; EmailAddress is not copied, which is why OpenLockAsync passes
        /// phoneKey.EmailAddress to OpenDoor separately.
        /// </summary>
        public static LV_PhoneKey FromModel(this PhoneKey phoneKey)
        {
            return new LV_PhoneKey
            {
                AreaId = phoneKey.AreaId,
                AuthCode = phoneKey.AuthCode,
                BuildingId = phoneKey.BuildingId,
                DoorDetailInfo = phoneKey.DoorDetailInfo,
                DoorName = phoneKey.DoorName,
                DoorType = phoneKey.DoorType,
                DoubleLockState = phoneKey.DoubleLockState,
                FloorId = phoneKey.FloorId,
                HandsFreeState = phoneKey.HandsFreeState,
                HotelCode = phoneKey.HotelCode,
                HotelName = phoneKey.HotelName,
                KeyContent = phoneKey.KeyContent,
                KeyEndTime = phoneKey.KeyEndTime,
                KeyStartTime = phoneKey.KeyStartTime,
                Kid = phoneKey.KeyId,
                LastOpenDoorName = phoneKey.LastOpenDoorName,
                LastOpenTime = phoneKey.LastOpenTime,
                LockStayOpenState = phoneKey.LockStayOpenState,
                PublicDoorId = phoneKey.PublicDoorId,
                RoomId = phoneKey.RoomId,
                SemiHandsFreeState = phoneKey.SemiHandsFreeState,
                SuiteId = phoneKey.SuiteId
            };
        }
    }
}
