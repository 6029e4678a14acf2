using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using FieldForce.Model;
using FieldForce.Model.Transfers;
using Message = FieldForce.Model.Message;

namespace FieldForce.Core
{
	public partial class Manager
	{
		#region Transfers

		const int BlockSize = 65536;

		/// <summary>
		/// The uploads waiting to be sent, first the one being sent.
		/// </summary>
		public UploadProcessor UploadProcessor { get; } = new UploadProcessor();

		/// <summary>
		/// The downloads waiting for their files.
		/// </summary>
		public DownloadProcessor DownloadProcessor { get; } = new DownloadProcessor();

		/// <summary>
		/// The downloads whose archives are being unpacked.
		/// </summary>
		public ExtractProcessor ExtractProcessor { get; } = new ExtractProcessor();

		/// <summary>
		/// Queues the message to be sent with the files of its folder: a copy of each goes into
		/// Uploads\{ticks}-{id}\, then the next sync uploads them in blocks and sends the message.
		/// </summary>
		public void SendMessage(Message message)
		{
			var upload = new Upload
			{
				Id = Guid.NewGuid(),
				Title = message.Imdb[FetchConfigurationValue("Branding.MessageProcessorReference", "Message.Form")].IfNullOrEmpty(message.Form),
				Ticks = DateTime.UtcNow.Ticks,
				Messages = new[] { message }
			};
			var folder = $@"Uploads\{upload.Ticks}-{upload.Id}";
			var messageFolder = MapPath($@"Message\{message.Id}");
			var files = Directory.Exists(messageFolder)
				? Directory.GetFiles(messageFolder, "*", SearchOption.AllDirectories).Select(f => f.Substring(messageFolder.Length + 1).Replace(Path.DirectorySeparatorChar, '\\')).Where(f => f != "Data.json")
				: Enumerable.Empty<string>();
			upload.Items = files.Select(file =>
			{
				var data = ReadData($@"Message\{message.Id}\{file}");
				var item = new UploadItem { Id = Guid.NewGuid(), LocalPath = file, Size = data.Length, Checksum = Md5.GetHashString(data) };
				WriteData($@"{folder}\{item.Id}.data", data, true);
				return item;
			}).ToArray();
			Write($@"{folder}\Upload.json", upload);
			Log($"Queued message {message.Id} with {upload.Items.Length} files as upload {upload.Id}");
			_ = BeginInvokeOnMainThreadAsync(() => UploadProcessor.Add(upload));
			TriggerSync();
		}

		/// <summary>
		/// Sends each queued upload in turn; once all its files are on the server its messages go
		/// to Complete\ to be sent, and the upload leaves the queue.
		/// </summary>
		async Task ProcessUploadsAsync()
		{
			foreach (var folder in ListFolders("Uploads").OrderBy(f => f, StringComparer.Ordinal))
			{
				var path = $@"Uploads\{folder}";
				// The stored upload is the one sent, as after a restart; the queue shows it.
				var upload = Read<Upload>($@"{path}\Upload.json");
				await BeginInvokeOnMainThreadAsync(() =>
				{
					var index = UploadProcessor.IndexOf(UploadProcessor.FirstOrDefault(u => u.Id == upload.Id));
					if (index < 0)
					{
						UploadProcessor.Add(upload);
					}
					else
					{
						UploadProcessor[index] = upload;
					}
				});
				var items = Flatten(upload).SelectMany(u => u.Items ?? new UploadItem[0]).ToArray();
				foreach (var item in items.Where(i => !i.IsComplete))
				{
					await SendUploadItemAsync(path, upload, item);
					upload.Complete = (double)items.Count(i => i.IsComplete) / items.Length;
				}
				foreach (var group in Flatten(upload))
				{
					foreach (var item in group.Items ?? new UploadItem[0])
					{
						foreach (var message in item.Messages ?? new Message[0])
						{
							CompleteMessage(upload, message, new[] { item });
						}
					}
					foreach (var message in group.Messages ?? new Message[0])
					{
						CompleteMessage(upload, message, group.Items ?? new UploadItem[0]);
					}
				}
				ClearFolder(path);
				Log($"Uploaded {upload.Id}");
				await BeginInvokeOnMainThreadAsync(() => UploadProcessor.Remove(upload));
			}
		}

		static IEnumerable<Upload> Flatten(Upload upload)
		{
			return new[] { upload }.Concat((upload.Uploads ?? new Upload[0]).SelectMany(Flatten));
		}

		void CompleteMessage(Upload upload, Message message, UploadItem[] items)
		{
			message.Attachments = items.Select(i => new Attachment { TransferId = i.Id, Path = i.LocalPath, Size = i.Size, Checksum = i.Checksum }).ToArray();
			Write($@"Complete\{upload.Ticks}-{message.Id}.json", message);
		}

		/// <summary>
		/// Sends the item's data in blocks. The transfer is recorded before the first block, so an
		/// interrupted upload resumes by sending only the blocks the server reports missing.
		/// </summary>
		async Task SendUploadItemAsync(string path, Upload upload, UploadItem item)
		{
			var data = ReadData($@"{path}\{item.Id}.data");
			int[] missing;
			if (item.TransferId == Guid.Empty)
			{
				var blockCount = Math.Max(1, (data.Length + BlockSize - 1) / BlockSize);
				item.TransferId = await Client.UploadBeginAsync(item.Id.ToString(), blockCount);
				Write($@"{path}\Upload.json", upload);
				missing = Enumerable.Range(0, blockCount).ToArray();
			}
			else
			{
				missing = await Client.UploadCheckMissingAsync(item.TransferId);
			}
			await UploadBlocksAsync(item.TransferId, data, missing, $"{item.LocalPath} of upload {upload.Id}");
			item.IsComplete = true;
			Write($@"{path}\Upload.json", upload);
		}

		/// <summary>
		/// Sends the blocks, with their MD5, then those the server still misses, up to three rounds;
		/// then ends the transfer.
		/// </summary>
		async Task UploadBlocksAsync(Guid transferId, byte[] data, int[] blocks, string name)
		{
			for (var attempt = 0; attempt < 3 && blocks.Length > 0; attempt++)
			{
				foreach (var block in blocks)
				{
					var bytes = data.Skip(block * BlockSize).Take(BlockSize).ToArray();
					await Client.UploadAsync(transferId, block, Md5.GetHashString(bytes), bytes);
				}
				blocks = await Client.UploadCheckMissingAsync(transferId);
			}
			if (!await Client.UploadEndAsync(transferId))
			{
				throw new InvalidOperationException($"The server did not take {name}");
			}
		}

		/// <summary>
		/// The server's file, fetched in blocks.
		/// </summary>
		async Task<byte[]> DownloadFileAsync(string id)
		{
			var transfer = await Client.DownloadBeginAsync(id);
			var data = new List<byte>();
			for (var block = 0; block < transfer.BlockCount; block++)
			{
				data.AddRange(await Client.DownloadAsync(transfer.Id, block));
			}
			await Client.DownloadEndAsync(transfer.Id);
			return data.ToArray();
		}

		/// <summary>
		/// Fetches the files of each queued download. Each file is recorded as it arrives, so an
		/// interrupted download goes on with the rest; a job's data is no longer pending once all
		/// are in.
		/// </summary>
		async Task ProcessDownloadsAsync()
		{
			foreach (var file in ListFiles("Downloads").Where(f => f.EndsWith(".json")).OrderBy(f => f, StringComparer.Ordinal))
			{
				var path = $@"Downloads\{Path.GetFileNameWithoutExtension(file)}";
				var download = Read<Download>(path + ".json");
				if (!DownloadProcessor.Any(d => d.Id == download.Id))
				{
					await BeginInvokeOnMainThreadAsync(() => DownloadProcessor.Add(download));
				}
				try
				{
					await FetchDownloadAsync(path, download);
				}
				catch (Exception ex)
				{
					// The download stays queued for the next sync; the others go on.
					Log(ex, $"Failed to download {download.Title}");
				}
			}
		}

		/// <summary>
		/// Fetches the download's pending files, directly or in blocks, then takes it off the queue.
		/// </summary>
		async Task FetchDownloadAsync(string path, Download download)
		{
			if (download.RemotePath != null)
			{
				// A direct download is one zip of the pending files, each under its remote path.
				if (!FileExists(path + ".data"))
				{
					using (var client = new HttpClient())
					{
						WriteData(path + ".data", await client.GetByteArrayAsync(download.RemotePath), true);
					}
				}
				using (var zip = new ZipArchive(new MemoryStream(ReadData(path + ".data"))))
				{
					foreach (var item in download.PendingItems)
					{
						await StoreDownloadItemAsync(download, item, ReadEntry(zip.GetEntry(item.RemotePath)));
					}
				}
			}
			else
			{
				foreach (var item in download.PendingItems.ToArray())
				{
					await StoreDownloadItemAsync(download, item, await DownloadFileAsync(item.RemotePath));
					download.PendingItems = download.PendingItems.Where(i => i != item).ToArray();
					Write(path + ".json", download);
				}
			}
			DeleteFile(path + ".json");
			DeleteFile(path + ".data");
			if (download.TransferType == DownloadType.Message && LoadMessage(download.MessageId) is Message message)
			{
				message.DataPending = false;
				SaveMessage(message);
			}
			Log($"Downloaded {download.Title}");
			await BeginInvokeOnMainThreadAsync(() => DownloadProcessor.Remove(DownloadProcessor.FirstOrDefault(d => d.Id == download.Id)));
		}

		/// <summary>
		/// Writes a fetched file under the download's folder and keeps a copy in the data store; an
		/// archive is unpacked into the folder instead.
		/// </summary>
		async Task StoreDownloadItemAsync(Download download, DownloadItem item, byte[] data)
		{
			if (!item.IsArchive)
			{
				WriteData($@"{download.LocalPath}\{item.LocalPath}", data, false);
				TryAddToDataStore(data, item.Checksum);
				return;
			}
			await BeginInvokeOnMainThreadAsync(() => ExtractProcessor.Add(download));
			try
			{
				using (var zip = new ZipArchive(new MemoryStream(data)))
				{
					foreach (var entry in zip.Entries.Where(e => e.Name != string.Empty))
					{
						if (!IsRelativeToFolder(entry.FullName))
						{
							throw new InvalidDataException($"Archive entry {entry.FullName} of {download.Title} is outside its folder");
						}
						WriteData($@"{download.LocalPath}\{entry.FullName.Replace('/', '\\')}", ReadEntry(entry), false);
					}
				}
			}
			finally
			{
				await BeginInvokeOnMainThreadAsync(() => ExtractProcessor.Remove(download));
			}
		}

		static byte[] ReadEntry(ZipArchiveEntry entry)
		{
			using (var stream = entry.Open())
			using (var data = new MemoryStream())
			{
				stream.CopyTo(data);
				return data.ToArray();
			}
		}

		#endregion
	}
}
