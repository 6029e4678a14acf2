using System;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using FieldForce.Model;
using FormsService.Rest.Connector;
using Message = FieldForce.Model.Message;

namespace FieldForce.Core
{
	public partial class Manager
	{
		#region Sync

		public SyncProcessor SyncProcessor { get; } = new SyncProcessor();

		/// <summary>
		/// Raised after each sync that reached the server.
		/// </summary>
		public event EventHandler ConnectionCompleted;

		int _isSyncing;
		int _isSyncRequested;

		/// <summary>
		/// Syncs in the background: sends the queued uploads and the records in Complete\, receives
		/// the jobs, then fetches their files. A call while a sync runs makes it run once more.
		/// </summary>
		public void TriggerSync()
		{
			Interlocked.Exchange(ref _isSyncRequested, 1);
			if (Interlocked.Exchange(ref _isSyncing, 1) == 1)
			{
				return;
			}
			Task.Run(async () =>
			{
				await BeginInvokeOnMainThreadAsync(() => SyncProcessor.IsBusy = true);
				try
				{
					while (Interlocked.Exchange(ref _isSyncRequested, 0) == 1)
					{
						try
						{
							await SyncAsync();
							ConnectionCompleted?.Invoke(this, EventArgs.Empty);
						}
						catch (RestartProcessorException ex)
						{
							Log(ex.Message);
							Interlocked.Exchange(ref _isSyncRequested, 1);
						}
						catch (Exception ex)
						{
							Log(ex, "Sync failed");
						}
					}
				}
				finally
				{
					Interlocked.Exchange(ref _isSyncing, 0);
					await BeginInvokeOnMainThreadAsync(() => SyncProcessor.IsBusy = false);
				}
			});
		}

		async Task SyncAsync()
		{
			await EnsureSessionAsync();
			await ProcessUploadsAsync();
			// Deletions go before the receive, or a job done with here would come back as new.
			await ProcessCompletedAsync();
			await ReceiveAsync(CancellationToken.None);
			await ProcessCompletedAsync();
			await ProcessDownloadsAsync();
		}

		/// <summary>
		/// Sends the records in Complete\: a "-Complete" record deletes its message on the server,
		/// any other holds a message to send whose files are already uploaded.
		/// </summary>
		async Task ProcessCompletedAsync()
		{
			foreach (var file in ListFiles("Complete").OrderBy(f => f, StringComparer.Ordinal))
			{
				var path = $@"Complete\{file}";
				if (file.EndsWith("-Complete.json"))
				{
					var processed = Read<MessageProcessed>(path);
					Log($"Deleting message {processed.Id} on the server");
					try
					{
						await Client.MessageDeleteAsync(processed.Id);
					}
					catch (RequestException ex) when (ex.StatusCode == HttpStatusCode.NotFound)
					{
						Log($"Message {processed.Id} was already gone");
					}
				}
				else
				{
					var message = Read<Message>(path);
					Log($"Sending message {message.Id}");
					await Client.MessageSendAsync(new FormsService.Rest.Model.Message
					{
						Id = message.Id,
						ThreadId = message.ThreadId,
						Owner = message.Owner,
						Sender = message.Sender,
						Version = message.ConfigurationPackage,
						Form = message.Form,
						Imdb = new System.Collections.Generic.Dictionary<string, string>(message.Imdb),
						Attachments = message.Attachments?.Select(a => new FormsService.Rest.Model.BinaryFile { Id = a.TransferId.ToString(), LocalPath = a.Path, Size = a.Size, Checksum = a.Checksum }).ToArray()
					});
				}
				DeleteFile(path);
			}
		}

		#endregion
	}
}
