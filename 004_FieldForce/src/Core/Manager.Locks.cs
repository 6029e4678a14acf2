using FieldForce.Model.Lock;

namespace FieldForce.Core
{
	public partial class Manager
	{
		#region Locks

		/// <summary>
		/// The door keys last fetched from the lock cloud; null when none are kept.
		/// </summary>
		public PhoneKey[] FetchPhoneKeys()
		{
			return Read<PhoneKey[]>("PhoneKeys.json");
		}

		/// <summary>
		/// Keeps the door keys, encrypted like the app's other stores.
		/// </summary>
		public void StorePhoneKeys(PhoneKey[] phoneKeys)
		{
			Write("PhoneKeys.json", phoneKeys);
		}

		public void ClearPhoneKeys()
		{
			DeleteFile("PhoneKeys.json");
		}

		#endregion
	}
}
