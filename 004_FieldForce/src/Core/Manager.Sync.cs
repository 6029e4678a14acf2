using System;
using System.Threading;
using System.Threading.Tasks;

namespace FieldForce.Core
{
	public partial class Manager
	{
		#region Sync

		public SyncProcessor SyncProcessor { get; } = new SyncProcessor();

		int _isSyncing;

		/// <summary>
		/// Receives the jobs once in the background; a call while a run is going does nothing.
		/// </summary>
		public void TriggerSync()
		{
			if (Interlocked.Exchange(ref _isSyncing, 1) == 1)
			{
				return;
			}
			Task.Run(async () =>
			{
				await BeginInvokeOnMainThreadAsync(() => SyncProcessor.IsBusy = true);
				try
				{
					await ReceiveAsync(CancellationToken.None);
				}
				catch (Exception ex)
				{
					Log(ex, "Sync failed");
				}
				finally
				{
					Interlocked.Exchange(ref _isSyncing, 0);
					await BeginInvokeOnMainThreadAsync(() => SyncProcessor.IsBusy = false);
				}
			});
		}

		#endregion
	}
}
