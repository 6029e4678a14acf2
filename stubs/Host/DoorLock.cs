// Stands in for 005's Lock (the lock vendor's cloud and its Bluetooth door locks, through the 013
// binding): this machine has neither, so hotels, their phone keys and doors come from a file,
// locks.json in the app's folder (else the Locks.json shipped beside this program). Signing in
// checks the hotel's codes, keys are those of the hotel for the email, scanning finds the doors
// marked InRange (the file is read again while scanning, so a door comes and goes with its mark)
// and a door opens when it is in range and the key is for it and in its time.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FieldForce.Core;
using FieldForce.Model.Lock;
using Newtonsoft.Json;

namespace FieldForce.Host
{
	[Expose(typeof(ILock))]
	public class DoorLock : ILock
	{
		/// <summary>
		/// A hotel of the file, with its sign-in codes, the keys it has issued (each naming its
		/// owner's EmailAddress) and its doors.
		/// </summary>
		public class Hotel
		{
			public string CompanyCode { get; set; }
			public string CompanyLicence { get; set; }
			public string HotelCode { get; set; }
			public string HotelName { get; set; }
			public string HotelKeyCode { get; set; }
			public PhoneKey[] Keys { get; set; } = new PhoneKey[0];
			public DoorEntry[] Doors { get; set; } = new DoorEntry[0];
		}

		/// <summary>
		/// A door's lock as the file gives it; InRange is whether the phone can reach it now.
		/// </summary>
		public class DoorEntry
		{
			public string Name { get; set; }
			public int DoorType { get; set; }
			public int AreaID { get; set; }
			public int BuildingID { get; set; }
			public int FloorID { get; set; }
			public int RoomID { get; set; }
			public int SuiteID { get; set; }
			public int PublicDoorID { get; set; }
			public int LiftID { get; set; }
			public string AuthCode { get; set; }
			public bool InRange { get; set; }
		}

		class Door : LockDevice
		{
			readonly DoorEntry entry;

			public Door(DoorEntry entry) => this.entry = entry;

			public override int DoorType => entry.DoorType;
			public override int AreaID => entry.AreaID;
			public override int BuildingID => entry.BuildingID;
			public override int FloorID => entry.FloorID;
			public override int RoomID => entry.RoomID;
			public override int SuiteID => entry.SuiteID;
			public override int PublicDoorID => entry.PublicDoorID;
			public override int LiftID => entry.LiftID;
			public override string AuthCode => entry.AuthCode;
			public override string Name => entry.Name;
		}

		readonly AsyncLock openLock = new AsyncLock();
		readonly object devicesLock = new object();
		Door[] devices = new Door[0];
		Hotel signedIn;
		Timer scan;
		bool initialised;

		public event EventHandler DevicesUpdated;

		public LockDevice[] LockDevices
		{
			get
			{
				lock (devicesLock)
					return devices.ToArray<LockDevice>();
			}
		}

		static Hotel[] ReadHotels()
		{
			var file = Path.Combine(Xamarin.Essentials.FileSystem.AppDataDirectory, "locks.json");
			if (!File.Exists(file))
				file = Path.Combine(AppContext.BaseDirectory, "Locks.json");
			return JsonConvert.DeserializeObject<Hotel[]>(File.ReadAllText(file));
		}

		public void Initialise()
		{
			initialised = true;
		}

		/// <summary>
		/// Code 0 with a token for a hotel whose codes all agree; 2013 for an unknown hotel code,
		/// 2056 when a code or the name is wrong.
		/// </summary>
		public Task<FetchTokenResult> FetchTokenAsync(string companyCode, string companyLicence, string hotelCode, string hotelName, string hotelKeyCode)
		{
			var hotel = ReadHotels().FirstOrDefault(h => h.HotelCode == hotelCode);
			if (hotel == null)
				return Task.FromResult(new FetchTokenResult { Code = 2013 });
			if (hotel.CompanyCode != companyCode || hotel.CompanyLicence != companyLicence || hotel.HotelName != hotelName || hotel.HotelKeyCode != hotelKeyCode)
				return Task.FromResult(new FetchTokenResult { Code = 2056 });
			signedIn = hotel;
			return Task.FromResult(new FetchTokenResult { Code = 0, Token = Guid.NewGuid().ToString("N") });
		}

		/// <summary>
		/// The signed-in hotel's keys for the email; 2055 before a sign-in, 2002 without an email,
		/// 2019 when the hotel has no key for it.
		/// </summary>
		public Task<FetchPhoneKeysResult> FetchPhoneKeysAsync(string emailAddress)
		{
			if (signedIn == null)
				return Task.FromResult(new FetchPhoneKeysResult { Code = 2055 });
			if (string.IsNullOrEmpty(emailAddress))
				return Task.FromResult(new FetchPhoneKeysResult { Code = 2002 });
			var keys = ReadHotels().First(h => h.HotelCode == signedIn.HotelCode).Keys.Where(k => string.Equals(k.EmailAddress, emailAddress, StringComparison.OrdinalIgnoreCase)).ToArray();
			return Task.FromResult(keys.Length == 0 ? new FetchPhoneKeysResult { Code = 2019 } : new FetchPhoneKeysResult { Code = 0, PhoneKeys = keys });
		}

		public void StartScan()
		{
			if (!initialised)
				throw new InvalidOperationException("The lock service is not initialised.");
			scan?.Dispose();
			scan = new Timer(_ => Scan(), null, 0, 250);
		}

		public void StopScan()
		{
			scan?.Dispose();
			scan = null;
		}

		/// <summary>
		/// Finds the doors in range and loses those gone out of it, telling of each change.
		/// </summary>
		void Scan()
		{
			DoorEntry[] inRange;
			try
			{
				inRange = ReadHotels().SelectMany(h => h.Doors).Where(d => d.InRange).ToArray();
			}
			catch (Exception ex) when (ex is IOException || ex is JsonException)
			{
				// The file is being written; the next round reads it.
				return;
			}
			Door changed;
			while ((changed = Change(inRange)) != null)
			{
				Console.WriteLine($"DoorLock: {changed.Name} {(inRange.Any(d => d.Name == changed.Name) ? "found" : "lost")}");
				DevicesUpdated?.Invoke(this, EventArgs.Empty);
			}
		}

		Door Change(DoorEntry[] inRange)
		{
			lock (devicesLock)
			{
				var found = inRange.FirstOrDefault(d => devices.All(l => l.Name != d.Name));
				var lost = devices.FirstOrDefault(l => inRange.All(d => d.Name != l.Name));
				if (found != null)
					devices = devices.Append(new Door(found)).ToArray();
				else if (lost != null)
					devices = devices.Where(l => l != lost).ToArray();
				return found != null ? devices.Last() : lost;
			}
		}

		/// <summary>
		/// One open at a time: the door must be in range, the key for its hotel's code and for this
		/// door by its type, and now within the key's times.
		/// </summary>
		public async Task<LockResult> OpenLockAsync(PhoneKey phoneKey, LockDevice lockDevice)
		{
			using (await openLock.LockAsync())
			{
				var door = ReadHotels().SelectMany(h => h.Doors).FirstOrDefault(d => d.Name == lockDevice.Name && d.InRange);
				var result = door == null ? Refuse("BleConnectTimeout", "Connect time out")
					: !Fits(phoneKey, door) ? Refuse("BleIncorrectDoor", "Unfortunately your key is for a different door")
					: !InTime(phoneKey) ? Refuse("BleKeyExpired", "Unfortunately your key has expired")
					: new LockResult { IsSuccess = true };
				Console.WriteLine($"DoorLock: {lockDevice.Name} {(result.IsSuccess ? "opened" : "refused: " + result.Code)}");
				return result;
			}
		}

		static LockResult Refuse(string code, string message) => new LockResult { IsSuccess = false, Code = code, Message = message };

		/// <summary>
		/// What the lock reads from the key: its hotel's code, then the place its door type asks
		/// for (public door; area; building; building and floor; the room; the suite).
		/// </summary>
		static bool Fits(PhoneKey key, DoorEntry door)
		{
			if (!string.Equals(key.AuthCode, door.AuthCode, StringComparison.OrdinalIgnoreCase))
				return false;
			var area = key.AreaId == door.AreaID;
			var building = key.BuildingId == door.BuildingID;
			var floor = key.FloorId == door.FloorID;
			var room = area && building && floor && key.RoomId == door.RoomID;
			return door.DoorType == 1 || door.DoorType == 13 ? key.PublicDoorId == door.PublicDoorID
				: door.DoorType == 2 ? area
				: door.DoorType == 3 ? building
				: door.DoorType == 4 ? building && floor
				: door.DoorType == 5 ? room
				: door.DoorType == 6 && room && key.SuiteId == door.SuiteID;
		}

		/// <summary>
		/// Key times are "yyyy-MM-dd HH:mm:ss"; a time missing is no limit.
		/// </summary>
		static bool InTime(PhoneKey key)
		{
			DateTime? Time(string text) => DateTime.TryParseExact(text, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out var time) ? time : (DateTime?)null;
			var now = DateTime.Now;
			return !(Time(key.KeyStartTime) > now) && !(Time(key.KeyEndTime) < now);
		}
	}
}
