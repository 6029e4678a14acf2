using FieldForce.Managers;

namespace FieldForce.Core
{
	public partial class Manager
	{
		#region Sync connect

		/// <summary>
		/// The sync-connect session, shown on the SyncConnect page.
		/// </summary>
		public SyncConnectManager SyncConnectManager { get; } = new SyncConnectManager();

		#endregion
	}
}
