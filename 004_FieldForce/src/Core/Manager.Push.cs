using System.Threading;

namespace FieldForce.Core
{
	public partial class Manager
	{
		#region Push

		/// <summary>
		/// The device has a new push token: pushes sent before it may not have reached the app, so
		/// it syncs to fetch what they announced.
		/// </summary>
		public void ResetNotification()
		{
			Log("Push notifications reset");
			TriggerSync();
		}

		/// <summary>
		/// The app is closing: a sync that is running does not go round again for the requests made
		/// while it ran.
		/// </summary>
		public void StopKeepAlive()
		{
			Interlocked.Exchange(ref _isSyncRequested, 0);
		}

		#endregion
	}
}
