/*
 * Downloads server messages into local storage and maps message, configuration and settings paths
 * onto the underlying file layer. ReceiveAsync picks search parameters from configuration, saves
 * each new message and queues its attachments as a Download. It then removes local messages the
 * server no longer lists and hands "SystemMessage" forms to the system message handlers.
 * Attachment and configuration files can be served from stores named by checksum and size.
 * InitialiseDataStore and InitialiseConfigurationStore must fill those lists before any lookup.
 * Housekeeping removes archive and log entries older than 30 days.
 */
using FieldForce.Core;
using FieldForce.Model;
using FieldForce.Model.Transfers;
using FieldForce.ViewModels;
using FormsService.Rest.Connector;
using FormsService.Rest.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using Message = FieldForce.Model.Message;

namespace FieldForce.Core
{
	public partial class Manager : NotifyBase
	{
		async Task ReceiveAsync(CancellationToken cancellationToken)
		{
			
			var imdb = FetchConfigurationValue("MessageListParameters", null);
			Dictionary<string, string> parameters;
			// The configured value names which dictionary seeds the search; an unknown or missing
			// value searches with no parameters.
			switch (imdb)
			{
				case "SessionImdb":
				// A copy is passed so the search gets its own dictionary rather than the live
				// session or persisted one.
				parameters = new Dictionary<string, string>(SessionImdb);
				break;

				case "PersistedImdb":
				parameters = new Dictionary<string, string>(PersistedImdb);
				break;

				case "LoginImdb":
				parameters = (FetchLoginImdb()) ?? new Dictionary<string, string>();
				break;

				default:
				parameters = new Dictionary<string, string>();
				break;
			}
			var messageHeaders = await Client.MessageSearchAsync(parameters);
			
			// Ids of locally stored server messages are captured before anything is saved, so the
			// deletion step below only considers messages that existed before this receive.
			var messageIds = new List<Guid>(Messages.Where(m => m.MessageSource == MessageSource.Message).Select(m => m.Id));
			var systemMessageHeaders = messageHeaders.Where(downloadHeader => downloadHeader.Form.StartsWith("SystemMessage")).ToArray();
			// A header counts as new only if its id is not stored locally and its form is not a
			// system message, so already stored messages are never fetched again here.
			var newMessageHeaders = messageHeaders.Where(downloadHeader => !messageIds.Contains(downloadHeader.Id) && !downloadHeader.Form.StartsWith("SystemMessage")).ToArray();

			// Stopping here means nothing has been fetched or written yet when an upload is
			// waiting.
			if (PendingBlockingUploads)
			{
				throw new RestartProcessorException("Cannot receive, message upload has been queued");
			}

			foreach (var serverMessageHeader in newMessageHeaders)
			{
				Log($"Downloading message {serverMessageHeader.Id}");
				var serverMessage = await Client.MessageFetchAsync(serverMessageHeader.Id);
				Log($"Downloaded message {serverMessage.Id} with form {serverMessage.Form} on configuration package {serverMessage.Version}");

				//Check for pending blocking uploads again, before we write anything
				if (PendingBlockingUploads)
				{
					throw new RestartProcessorException("Cannot receive, message upload has been queued");
				}
				
				// The package for the message's version is requested before it is resolved, so the
				// Message below can refer to it.
				DownloadConfigurationPackage(serverMessage.Version);

				var configurationPackage = await ResolveConfigurationPackageOnlineAsync(serverMessage.Version);
				if (serverMessage.Attachments?.Any() == true)
				{
					// The title takes the Imdb value under the configured reference key and falls
					// back to "job" when that value is null or empty.
					var transfer = new Download
					{
						Id = Guid.NewGuid(),
						Title = "Data for " + serverMessage.Imdb.TryGetValue(FetchConfigurationValue("Branding.MessageProcessorReference", null)).IfNullOrEmpty("job"),
						Ticks = DateTime.UtcNow.Ticks,
						LocalPath = $@"Message\{serverMessage.Id}",
						TransferType = DownloadType.Message,
						MessageId = serverMessage.Id,
						Items = serverMessage.Attachments.Select(a => new DownloadItem { RemotePath = a.Id, LocalPath = a.LocalPath, Checksum = a.Checksum, Size = a.Size, IsArchive = a.IsZipped }).ToArray()
					};

					var pendingItems = new List<DownloadItem>();
					foreach (var item in transfer.Items)
					{
						// Any attachment path that could leave Message\{id} aborts the whole
						// receive before the download is queued.
						if (!IsRelativeToFolder(item.LocalPath))
						{
							throw new InvalidDataException($"Attachment path for message {serverMessage.Id} is outside the message folder");
						}
						// Attachments already held in the data store with the same checksum and
						// size are written straight into the message folder with encryption off;
						// only the rest stay pending.
						var data = TryGetFromDataStore(item.Checksum, item.Size);
						if (data != null)
						{
							WriteData($@"Message\{serverMessage.Id}\{item.LocalPath}", data, false);
						}
						else
						{
							pendingItems.Add(item);
						}
					}
					transfer.PendingItems = pendingItems.ToArray();

					//Check for direct transfer
					if (FetchConfigurationValue("Configuration.EnableDirectTransfer", false))
					{
						// With direct transfer on, the server returns one URI covering all pending
						// items, which becomes the transfer's RemotePath.
						var directUri = await Client.DownloadDirectAsync(transfer.PendingItems.Select(i => new BinaryFileHeader { Uri = i.RemotePath, Size = i.Size }).ToArray());
						transfer.RemotePath = directUri.ToString();
					}

					QueueDownload(transfer);
				}

				var message = new Message
				{
					Id = serverMessage.Id,
					ThreadId = serverMessage.ThreadId,
					ConfigurationPackage = configurationPackage,
					Form = serverMessage.Form,
					Owner = serverMessage.Owner,
					Sender = serverMessage.Sender,
					Imdb = new Imdb(serverMessage.Imdb),
					MessageSource = MessageSource.Message,
					DataPending = serverMessage.Attachments?.Any() == true
				};
				// Properties are set before saving so the stored message already carries them.
				message.SetProperties();
				SaveMessage(message);
			}

			// Example: local ids {A, B} and server headers {B, C} leave A to be deleted.
			var deletedMessageIds = messageIds.Where(m => messageHeaders.All(mh => mh.Id != m)).ToArray();
			foreach (var messageId in deletedMessageIds)
			{
				var currentViewModel = FetchCurrentViewModel();
				// If the removed message is open, it is closed on the main thread and the user is
				// alerted before its files go.
				if (currentViewModel is MessageProcessorViewModel messageProcessorViewModel && messageProcessorViewModel.Message.Id == messageId)
				{
					await BeginInvokeOnMainThreadAsync(async () =>
					{
						await messageProcessorViewModel.CloseAsync();
					});
					await DisplayLocalisedAlertAsync(CurrentLocalisation, "Messages.MessageHasBeenRemoved");
				}
				DeleteMessage(messageId);
			}

			await ProcessSystemMessagesAsync(systemMessageHeaders);

		}

		/// <summary>
		/// Accepts only paths that stay inside the folder they are joined to. Null, a leading slash
		/// or backslash, any colon (drive letters, URIs) and rooted paths are refused. Every
		/// segment is then checked after trimming: "Forms\a.xml" passes, while "a\ ..\b" fails
		/// because " .." trims to "..".
		/// </summary>
		static bool IsRelativeToFolder(string relativePath)
		{
			if (relativePath == null)
			{
				return false;
			}
			if (relativePath.StartsWith("\\") || relativePath.StartsWith("/") || relativePath.Contains(":") || Path.IsPathRooted(relativePath))
			{
				return false;
			}
			return relativePath.Split('\\', '/').All(segment => segment.Trim() != "..");
		}

		/// <summary>
		/// Each header is fetched in full and dispatched on its form; unknown forms are only
		/// logged. The deletion is sent after handling, including for unknown forms, but an
		/// exception in a handler skips it.
		/// </summary>
		async Task ProcessSystemMessagesAsync(MessageHeader[] systemMessageHeaders)
		{
			foreach (var systemMessageHeader in systemMessageHeaders)
			{
				var systemMessage = await Client.MessageFetchAsync(systemMessageHeader.Id);



				switch (systemMessage.Form)
				{
					case "SystemMessage":
					await ProcessSystemMessageAsync(systemMessage);
					break;
					case "SystemMessageDownload":
					ProcessSystemMessageDownload(systemMessage);
					break;
					case "SystemMessageDelete":
					ProcessSystemMessageDelete(systemMessage);
					break;
					case "SystemMessageMerge":
					await ProcessSystemMessageMergeAsync(systemMessage);
					break;
					default:
					Log("Unknown SystemMessage " + systemMessage.Form + " received, ignoring");
					break;
				}

				SendMessageDeletion(systemMessage.Id, true);
			}
		}

		/// <summary>
		/// Merges the system message's Imdb into the target message. Keys it carries overwrite or
		/// add entries, and keys it lacks are kept. An open copy of the target is saved and closed
		/// first, so the merge is not overwritten by the view. If the target is not stored locally,
		/// the system message is dropped.
		/// </summary>
		async Task ProcessSystemMessageAsync(FormsService.Rest.Model.Message systemMessage)
		{
			Log($"Processing System Message {systemMessage.Id} for message {systemMessage.ThreadId}");

			var messageProcessorViewModel = FetchCurrentViewModel() as MessageProcessorViewModel;
			if (messageProcessorViewModel?.Message.Id == systemMessage.ThreadId)
			{
				Log("Message is currently open, closing before continuing");
				await messageProcessorViewModel.SaveAsync(false);
				await BeginInvokeOnMainThreadAsync(async () =>
				{
					await messageProcessorViewModel.CloseAsync();
				});
				await DisplayLocalisedAlertAsync(CurrentLocalisation, "Messages.MessageHasBeenUpdated");
			}

			var message = LoadMessage(systemMessage.ThreadId);
			if (message == null)
			{
				Log("Message can not be found, SystemMessage discarded");
				return;
			}

			foreach (var entry in systemMessage.Imdb)
			{
				message.Imdb[entry.Key] = entry.Value;
			}
			SaveMessage(message);
		}

		void ProcessSystemMessageDownload(FormsService.Rest.Model.Message systemMessage)
		{
			// The job is fetched again as new by the next receive.
			Log($"Downloading message {systemMessage.ThreadId} again");
			// Removing the local copy means its id is missing from the snapshot in ReceiveAsync,
			// so the next receive treats its header as new.
			DeleteMessage(systemMessage.ThreadId);
			TriggerSync();
		}

		void ProcessSystemMessageDelete(FormsService.Rest.Model.Message systemMessage)
		{
			Log($"Deleting message {systemMessage.ThreadId}");
			DeleteMessage(systemMessage.ThreadId);
		}

		/// <summary>
		/// Folder names must start with a tick count before "-"; long.Parse throws on any other
		/// name. Ticks are compared against UtcNow, and folders more than 30 days old are cleared.
		/// </summary>
		void HousekeepArchiveUploadsFolder()
		{
			foreach (var folder in ListFolders("ArchiveUploads"))
			{
				var ticks = long.Parse(folder.SubstringBefore("-"));
				var timestamp = new DateTime(ticks);
				if (DateTime.UtcNow - timestamp > TimeSpan.FromDays(30))
				{
					ClearFolder(Path.Combine("ArchiveUploads", folder));
				}
			}
		}

		/// <summary>
		/// Same rule as the archive uploads folder, applied to files, which are deleted rather than
		/// cleared.
		/// </summary>
		void HousekeepArchiveFolder()
		{
			foreach (var file in ListFiles("Archive"))
			{
				var ticks = long.Parse(file.SubstringBefore("-"));
				var timestamp = new DateTime(ticks);
				if (DateTime.UtcNow - timestamp > TimeSpan.FromDays(30))
				{
					DeleteFile(Path.Combine("Archive", file));
				}
			}
		}

		void HousekeepLogFolder()
		{
			foreach (var file in ListFiles("Log"))
			{
				// Log files must be named yyyy-MM-dd; ParseExact throws on any other name,
				// stopping housekeeping of the remaining files.
				var timestamp = DateTime.ParseExact(Path.GetFileNameWithoutExtension(file), "yyyy-MM-dd", CultureInfo.CurrentCulture);
				if (DateTime.UtcNow - timestamp > TimeSpan.FromDays(30))
				{
					DeleteFile(Path.Combine("Log", file));
				}
			}
		}

		#region Message Storage

		/// <summary>
		/// Every message member below resolves its path under Message\{message.Id}\, so callers
		/// pass paths relative to the message's own folder.
		/// </summary>
		public bool MessageFileExists(Message message, string path)
		{
			return FileExists($@"Message\{message.Id}\{path}");
		}

		public string[] ListMessageFolders(Message message, string path)
		{
			return ListFolders($@"Message\{message.Id}\{path}");
		}

		public string[] ListMessageFiles(Message message, string path)
		{
			return ListFiles($@"Message\{message.Id}\{path}");
		}

		public void CopyMessageFolders(Message sourceMessage, Message targetMessage)
		{
			CopyMessageFolders(sourceMessage, targetMessage, string.Empty);
		}

		/// <summary>
		/// Walks folders depth first: each subfolder is created in the target, its files are
		/// copied, then its own subfolders. Files lying directly in the starting folder are not
		/// copied, only those inside subfolders.
		/// </summary>
		void CopyMessageFolders(Message sourceMessage, Message targetMessage, string path)
		{
			foreach (var folderName in ListMessageFolders(sourceMessage, path))
			{
				var messageFolderName = Path.Combine(path, folderName);
				CreateFolder($@"Message\{targetMessage.Id}\{messageFolderName}");
				foreach (var fileName in ListMessageFiles(sourceMessage, messageFolderName))
				{
					CopyFile($@"Message\{sourceMessage.Id}\{messageFolderName}\{fileName}", $@"Message\{targetMessage.Id}\{messageFolderName}\{fileName}");
				}
				CopyMessageFolders(sourceMessage, targetMessage, messageFolderName);
			}
		}

		public byte[] LoadMessageData(Message message, string path)
		{
			return ReadData($@"Message\{message.Id}\{path}");
		}

		/// <summary>
		/// Streams are decrypted by default; pass false to read the stored bytes as they are.
		/// </summary>
		public Stream OpenMessageStream(Message message, string path, bool decrypt = true)
		{
			var stream = OpenStream($@"Message\{message.Id}\{path}");
			return decrypt ? DecryptStream(stream) : stream;
		}

		public Stream OpenMessageWriteStream(Message message, string path, bool encrypt = true)
		{
			var stream = OpenWriteStream($@"Message\{message.Id}\{path}");
			return encrypt ? EncryptStream(stream) : stream;
		}

		public void SaveMessageData(Message message, string path, byte[] data, bool encrypted = true)
		{
			WriteData($@"Message\{message.Id}\{path}", data, encrypted);
		}

		public void DeleteMessageFile(Message message, string path)
		{
			DeleteFile($@"Message\{message.Id}\{path}");
		}

		public void MarkMessageDataAsReadOnly(Message message, string path)
		{
			MarkAsReadOnly($@"Message\{message.Id}\{path}");
		}

		public async Task<bool> LaunchMessageDataAsync(Message message, string path)
		{
			return await LaunchAsync($@"Message\{message.Id}\{path}");
		}

		public async Task<bool> LaunchTempMessageDataDecryptedAsync(Message message, string path)
		{
			// The null second argument is passed to LaunchTempAsync unchanged.
			return await LaunchTempAsync($@"Message\{message.Id}\{path}", null);
		}

		#endregion

		#region DataStore

		/// <summary>
		/// Caches the file names once; files added outside TryAddToDataStore after this call are
		/// not seen by lookups.
		/// </summary>
		public void InitialiseDataStore()
		{
			DataStore = new List<string>(ListFiles("DataStore"));
		}

		/// <summary>
		/// Entries are named "{timestamp}_{checksum}_{length}.dat", and lookups match only the
		/// suffix. For example, checksum "ab12" with 2048 bytes is stored once, however often it is
		/// offered.
		/// </summary>
		public void TryAddToDataStore(byte[] data, string checksum)
		{
			if (!DataStore.Any(s => s.EndsWith($"_{checksum}_{data.Length}.dat")))
			{
				var path = $"{DateTime.UtcNow:yyyy-MM-dd-HH-mm-ss}_{checksum}_{data.Length}.dat";
				WriteData(@"DataStore\" + path, data, true);
				DataStore.Add(path);
			}
		}

		/// <summary>
		/// Returns null when no entry ends with the matching checksum and size, which ReceiveAsync
		/// takes to mean the attachment must be downloaded.
		/// </summary>
		public byte[] TryGetFromDataStore(string checksum, int size)
		{
			var key = DataStore.FirstOrDefault(s => s.EndsWith($"_{checksum}_{size}.dat"));
			if (key == null)
			{
				return null;
			}
			return ReadData(@"DataStore\" + key);
		}

		List<string> DataStore { get; set; }

		#endregion

		#region ConfigurationStore

		public void InitialiseConfigurationStore()
		{
			ConfigurationStore = new List<string>(ListFiles("ConfigurationStore"));
		}

		/// <summary>
		/// Configuration entries are named exactly "{checksum}_{size}.dat" with no timestamp, so
		/// membership is an exact name match.
		/// </summary>
		public void TryAddToConfigurationStore(byte[] data, string checksum)
		{
			if (!CheckConfigurationStore(checksum, data.Length))
			{
				WriteData($@"ConfigurationStore\{checksum}_{data.Length}.dat", data, true);
				ConfigurationStore.Add($"{checksum}_{data.Length}.dat");
			}
		}

		public bool CheckConfigurationStore(string checksum, int size)
		{
			return ConfigurationStore.Contains($"{checksum}_{size}.dat");
		}

		List<string> ConfigurationStore { get; set; }

		/// <summary>
		/// Turns a configuration path into the store file that holds the same content when the file
		/// is not on disk. Slashes become backslashes. Non-configuration paths, package manifests
		/// and files present on disk come back unchanged, as does any path whose package, file
		/// entry or store entry is missing. Example: "Configuration/P1/Forms/a.xml" looks up
		/// package "P1", file "Forms\a.xml", and becomes
		/// "ConfigurationStore\{checksum}_{size}.dat".
		/// </summary>
		public string RedirectFromStore(string path)
		{
			path = path.Replace("/", @"\");

			if (!path.StartsWith("Configuration\\"))
			{
				return path;
			}

			if (path.EndsWith("ConfigurationPackage.xml"))
			{
				return path;
			}

			if (FileExists(path))
			{
				return path;
			}

			var trim = path.SubstringAfter("Configuration\\");
			var configurationId = trim.SubstringBefore(@"\");
			var localPath = trim.SubstringAfter(@"\");
			var configurationPackageFile = ConfigurationPackages.FirstOrDefault(cp => string.Equals(cp.Id, configurationId, StringComparison.CurrentCultureIgnoreCase))?.Files.FirstOrDefault(ci => string.Equals(ci.Path, localPath, StringComparison.OrdinalIgnoreCase));
			if (configurationPackageFile == null)
			{
				return path;
			}

			if (!ConfigurationStore.Contains($"{configurationPackageFile.Checksum}_{configurationPackageFile.Size}.dat"))
			{
				return path;
			}

			return $@"ConfigurationStore\{configurationPackageFile.Checksum}_{configurationPackageFile.Size}.dat";
		}

		/// <summary>
		/// Lists immediate child folder names using the package's file list. With files
		/// "Forms\A\x.xml", "Forms\A\y.xml" and "Forms\b.xml", the path Configuration\P1\Forms
		/// yields just "A".
		/// </summary>
		private string[] EnumerateFoldersFromStore(string path)
		{
			path = path.Replace("/", @"\");

			if (!path.StartsWith("Configuration\\"))
			{
				return new string[] { };
			}

			var trim = path.SubstringAfter("Configuration\\");
			var configurationId = trim.SubstringBefore(@"\");
			var localPath = trim.SubstringAfter(@"\") + @"\";

			return ConfigurationPackages.FirstOrDefault(cp => string.Equals(cp.Id, configurationId, StringComparison.CurrentCultureIgnoreCase))?.Files.Where(ci => ci.Path.StartsWith(localPath, StringComparison.OrdinalIgnoreCase)).Select(ci => ci.Path.SubstringAfter(localPath, StringComparison.OrdinalIgnoreCase)).Where(p => p.Contains(@"\")).Select(p => p.SubstringBefore(@"\")).Distinct(StringComparer.OrdinalIgnoreCase).ToArray() ?? new string[] { };
		}

		/// <summary>
		/// Lists only immediate child files. The trailing backslash is trimmed before one is added,
		/// so "Forms" and "Forms\" both yield "b.xml" from the example file list above.
		/// </summary>
		private string[] EnumerateFilesFromStore(string path)
		{
			path = path.Replace("/", @"\");

			if (!path.StartsWith("Configuration\\"))
			{
				return new string[] { };
			}

			if (path.EndsWith("ConfigurationPackage.xml"))
			{
				return new string[] { };
			}

			var trim = path.SubstringAfter("Configuration\\");
			var configurationId = trim.SubstringBefore(@"\");
			var localPath = trim.SubstringAfter(@"\").TrimEnd('\\') + @"\";

			return ConfigurationPackages.FirstOrDefault(cp => string.Equals(cp.Id, configurationId, StringComparison.CurrentCultureIgnoreCase))?.Files.Where(ci => ci.Path.StartsWith(localPath, StringComparison.OrdinalIgnoreCase)).Select(ci => ci.Path.SubstringAfter(localPath, StringComparison.OrdinalIgnoreCase)).Where(p => !p.Contains(@"\")).ToArray() ?? new string[] { };
		}

		#endregion

		#region Configuration Storage

		public bool ConfigurationFileExists(string configurationPackage, string path)
		{
			return FileExists(RedirectFromStore(@"Configuration\" + configurationPackage + @"\" + path));
		}

		/// <summary>
		/// Store entries and files on disk are merged, so a folder lists complete even when some of
		/// its files exist only in the store.
		/// </summary>
		public string[] ListConfigurationFiles(string configurationPackage, string path)
		{
			var folder = @"Configuration\" + configurationPackage + @"\" + path;
			return EnumerateFilesFromStore(folder).Concat(ListFiles(folder)).Distinct().ToArray();
		}

		public string[] ListConfigurationFolders(string configurationPackage, string path)
		{
			var folder = @"Configuration\" + configurationPackage + @"\" + path;
			return EnumerateFoldersFromStore(folder).Concat(ListFolders(folder)).Distinct().ToArray();
		}

		public byte[] LoadConfigurationData(string configurationPackage, string path)
		{
			return ReadData(RedirectFromStore(@"Configuration\" + configurationPackage + @"\" + path));
		}

		public Stream OpenConfigurationStream(string configurationPackage, string path)
		{
			var stream = OpenStream(RedirectFromStore(@"Configuration\" + configurationPackage + @"\" + path));
			return DecryptStream(stream);
		}

		/// <summary>
		/// Outside UWP, parsed XML is cached under the unredirected path and the same XElement
		/// instance goes to every caller until ClearConfigurationCache runs. On UWP every call
		/// reads the file again.
		/// </summary>
		public XElement LoadConfigurationXElement(string configurationPackage, string path)
		{
			if (Xamarin.Forms.Device.RuntimePlatform == "UWP")
			{
				return ReadXElement(RedirectFromStore(@"Configuration\" + configurationPackage + @"\" + path));
			}

			var cacheKey = @"Configuration\" + configurationPackage + @"\" + path;
			if (ConfigurationCache.TryGetValue(cacheKey, out var xml))
			{
				return xml;
			}
			xml = ReadXElement(RedirectFromStore(cacheKey));
			ConfigurationCache[cacheKey] = xml;
			return xml;
		}

		public void ClearConfigurationCache()
		{
			ConfigurationCache.Clear();
		}

		#endregion

		#region Settings Storage

		public byte[] LoadSettingsData(string path)
		{
			// Settings paths go straight to Settings\ with no store redirection.
			return ReadData(@"Settings\" + path);
		}

		#endregion
	}
}
