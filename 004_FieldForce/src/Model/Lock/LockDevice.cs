using Newtonsoft.Json;

namespace FieldForce.Model.Lock
{
    /// <summary>
    /// A phone door key as delivered with its door location and state values. Start, end and
    /// last-open times stay as strings, so no date format is enforced here.
    /// </summary>
    public class PhoneKey
    {
        public long KeyId { get; set; }

        public string HotelName { get; set; }

        public string HotelCode { get; set; }

        public string DoorName { get; set; }

        public string KeyStartTime { get; set; }

        public string KeyEndTime { get; set; }

        public string KeyContent { get; set; }

        public string AuthCode { get; set; }

        /// <summary>
        /// These location ids match the abstract id properties on LockDevice, which have one extra
        /// id of their own, LiftID.
        /// </summary>
        public int DoorType { get; set; }

        public int AreaId { get; set; }

        public int BuildingId { get; set; }

        public int FloorId { get; set; }

        public int RoomId { get; set; }

        public int SuiteId { get; set; }

        public int PublicDoorId { get; set; }

        public string DoorDetailInfo { get; set; }

        public int HandsFreeState { get; set; }

        public int SemiHandsFreeState { get; set; }

        public int DoubleLockState { get; set; }

        public int LockStayOpenState { get; set; }

        public string LastOpenTime { get; set; }

        public string LastOpenDoorName { get; set; }

        public string EmailAddress { get; set; }
    }

    /// <summary>
    /// Outcome of a lock operation. The two key counts give the number of keys before and after it,
    /// so a caller can compare them to see whether keys were added or removed.
    /// </summary>
    public class LockResult
    {
        public bool IsSuccess { get; set; }

        public string Code { get; set; }
        
        public string Message { get; set; }

        public int PreviousKeyCount { get; set; }

        public int KeyCount { get; set; }
    }

    /// <summary>
    /// Result of fetching a token. Code is numeric here, while LockResult.Code is a string.
    /// </summary>
    public class FetchTokenResult
    {
        public int Code { get; set; }

        public string Token { get; set; }
    }

    public class FetchPhoneKeysResult
    {
        public int Code { get; set; }

        public PhoneKey[] PhoneKeys { get; set; }
    }

    /// <summary>
    /// Base for lockable devices. Derived types supply the location ids and the authorization code.
    /// The attached PhoneKey is excluded from JSON, so serialized devices never carry key content.
    /// </summary>
    public abstract class LockDevice
    {
        [JsonIgnore]
        public PhoneKey PhoneKey { get; set; }

        #region Abstract Properties

        /// <summary>
        /// The lockable device door type.
        /// </summary>
        public abstract int DoorType { get; }

        /// <summary>
        /// The lockable device area id.
        /// </summary>
        public abstract int AreaID { get; }

        /// <summary>
        /// The lockable device building id.
        /// </summary>
        public abstract int BuildingID { get; }

        /// <summary>
        /// The lockable device floor id.
        /// </summary>
        public abstract int FloorID { get; }

        /// <summary>
        /// The lockable device room id.
        /// </summary>
        public abstract int RoomID { get; }

        /// <summary>
        /// The lockable device suite id.
        /// </summary>
        public abstract int SuiteID { get; }

        /// <summary>
        /// The lockable device public door id.
        /// </summary>
        public abstract int PublicDoorID { get; }

        /// <summary>
        /// The lockable device lift id.
        /// </summary>
        public abstract int LiftID { get; }

        /// <summary>
        /// The lockable device authorization code.
        /// </summary>
        public abstract string AuthCode { get; }

        /// <summary>
        /// The lockable device name.
        /// </summary>
        public abstract string Name { get; }

        #endregion
    }
} //namespace FieldForce.Model.Lock
