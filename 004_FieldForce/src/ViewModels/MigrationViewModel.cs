/*
 * Imports data from an older storage layout under RootStoragePath/Migration into the current
 * store. It decrypts XML definitions for the user, configuration packages, messages, drafts,
 * completed items, pending transfers, downloads and data-store files, turns them into model
 * objects saved with Manager.Write, and copies their payload files under Manager.StoragePath.
 * Source files are reached through IFileSystem: LocalFileSystem when Files.xml is absent,
 * otherwise FilesFileSystem, which maps logical folders to physical ones. The import runs on a
 * background task started on navigation. When it finishes, the Migration folder is moved to a
 * tick-stamped archive and the application start is run on the main thread.
 */
using System;
using FieldForce.Model.Transfers;
using System.Linq;
using System.Xml.Linq;
using FieldForce.Core;
using FieldForce.Model;
using System.IO;
using System.Text.RegularExpressions;
using System.Text;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Runtime.Serialization;

namespace FieldForce.ViewModels
{
	[Expose(typeof(MigrationViewModel), true)]
	public class MigrationViewModel : ViewModelBase
	{
		protected MigrationViewModel(Manager manager) : base(manager)
		{
		}

		/// <summary>
		/// Starts the import without awaiting it and returns a completed task, so navigation is not
		/// held up; MigrateAsync catches and logs its own exceptions.
		/// </summary>
		public override Task OnNavigatedToAsync(Dictionary<string, string> parameters)
		{
			Task.Run(async () =>
			{
				await MigrateAsync();
			});

			return Task.CompletedTask;
		}

		private async Task MigrateAsync()
		{
			try
			{
				Manager.Log("Starting import process");

				var rootFolder = Path.Combine(Manager.RootStoragePath, "Migration");
				IFileSystem fileSystem;

				// A Files.xml index means folders are remapped, so FilesFileSystem resolves them;
				// otherwise LocalFileSystem reads a plain directory tree.
				if (!File.Exists(Path.Combine(rootFolder, "Files.xml")))
				{
					fileSystem = new LocalFileSystem(rootFolder);
				}
				else
				{
					fileSystem = new FilesFileSystem(rootFolder);
				}

				// LoadDefinition returns null only when decryption yields null or the XML fails to
				// parse. In that case nothing is imported, but the folder is still archived and
				// the application still starts.
				var userXml = LoadDefinition(fileSystem, "User.xml");

				if (userXml != null)
				{
					Manager.Log("Importing user");

					// A missing Configuration element gives an empty dictionary; duplicate Id
					// values make ToDictionary throw, which aborts the whole import.
					var user = new User
					{
						ClientId = userXml.AttributeValue("ClientId"),
						Id = userXml.AttributeValue("Id", Guid.Empty),
						Username = userXml.AttributeValue("Username"),
						Name = userXml.AttributeValue("Name"),
						Password = userXml.AttributeValue("Password"),
						IsStandalone = userXml.AttributeValue("IsStandalone", false),
						Configuration = userXml.Element("Configuration")?.Elements().ToDictionary(e => e.AttributeValue("Id"), e => e.AttributeValue("Value")) ?? new Dictionary<string, string>()
					};

					Manager.Write("User.json", user);

					foreach (var configurationFolder in fileSystem.EnumerateFolders("Configuration"))
					{
						Manager.Log($"Importing Configuration {configurationFolder}");

						var path = Path.Combine("Configuration", configurationFolder);
						var configurationElement = LoadDefinition(fileSystem, Path.Combine(path, "ConfigurationPackage.xml"));

						if (configurationElement == null)
						{
							continue;
						}

						// Zipped entries are left out of the package file list; a missing Size
						// becomes 0.
						var files = configurationElement.Elements().Where(e => !e.AttributeValue("IsZipped", false)).Select(e => new ConfigurationPackageFile
						{
							Path = e.AttributeValue("LocalPath"),
							Checksum = e.AttributeValue("Checksum"),
							Size = e.AttributeValue("Size", 0)
						}).ToList();

						foreach (var file in files)
						{
							// Stored files are keyed by checksum and size, for example checksum
							// abc and size 1024 give ConfigurationStore\abc_1024.dat. An existing
							// store copy is preferred over the copy in the package folder.
							// CopyFile skips sources that do not exist.
							var storedFile = Path.Combine("ConfigurationStore", $"{file.Checksum}_{file.Size}.dat");

							if (File.Exists(fileSystem.GetPath(storedFile)))
							{
								CopyFile(fileSystem, storedFile, storedFile);
							}
							else
							{
								CopyFile(fileSystem, Path.Combine(path, file.Path), storedFile);
							}
						}

						// Files found by walking the package's subfolders are appended to the same
						// list, so the written package covers both the XML entries and the scanned
						// files.
						foreach (var folder in fileSystem.EnumerateFolders(Path.Combine("Configuration", configurationFolder)))
						{
							ProcessConfigurationPackageFolder(fileSystem, files, path, folder);
						}

						var package = new ConfigurationPackage
						{
							Id = configurationElement.AttributeValue("Id").SubstringAfter("Configuration\\", StringComparison.Ordinal),
							Files = files.ToArray()
						};

						Manager.Write(Path.Combine("Configuration", configurationFolder, "ConfigurationPackage.json"), package);
					}

					// Messages and drafts both land under Message. ProcessMessage names the data
					// file by message Id but copies attachment folders under the source folder
					// name.
					foreach (var folder in fileSystem.EnumerateFolders("Messages"))
					{
						ProcessMessage(fileSystem, Path.Combine("Messages", folder), Path.Combine("Message", folder));
					}

					foreach (var folder in fileSystem.EnumerateFolders("Draft"))
					{
						ProcessMessage(fileSystem, Path.Combine("Draft", folder), Path.Combine("Message", folder));
					}

					// Each completed entry is either a deletion, saved as a MessageProcessed named
					// after the source file with a -Complete suffix, or a sent message saved under
					// the source file's base name.
					foreach (var file in fileSystem.EnumerateFiles("Complete"))
					{
						var deletionXml = LoadDefinition(fileSystem, Path.Combine("Complete", file));

						if (deletionXml.Name == "MessageDeletion")
						{
							var messageProcessed = new MessageProcessed
							{
								Id = deletionXml.AttributeValue("Id", Guid.Empty)
							};

							Manager.Log($"Importing MessageDeletion {messageProcessed.Id}");

							Manager.Write($"Complete\\{Path.GetFileNameWithoutExtension(file)}-Complete.json", messageProcessed);
						}
						else if (deletionXml.Name == "Message")
						{
							var message = DeserialiseMessage(deletionXml);

							// Replaces the attachments built by DeserialiseMessage, which get
							// fresh transfer Ids, so that the transfer Ids recorded in the XML are
							// kept.
							message.Attachments = deletionXml.Elements("BinaryFile").Select(b => new Attachment
							{
								TransferId = b.AttributeValue("Id", Guid.Empty),
								Path = b.AttributeValue("LocalPath"),
								Size = b.AttributeValue("Size", 0),
								Checksum = b.AttributeValue("Checksum")
							}).ToArray();

							Manager.Log($"Importing Message send {message.Id}");

							Manager.Write($"Complete\\{Path.GetFileNameWithoutExtension(file)}.json", message);
						}
					}

					foreach (var transferFolder in fileSystem.EnumerateFolders("BinaryTransfer"))
					{
						var transferDefinition = LoadDefinition(fileSystem, Path.Combine("BinaryTransfer", transferFolder, "BinaryTransfer.xml"));

						// Only unfinished transfers are carried over; a transfer type other than
						// Download or Upload is ignored.
						if (transferDefinition != null && transferDefinition.AttributeValue("TransferStatus") != "Complete")
						{
							switch (transferDefinition.AttributeValue("TransferType"))
							{
							case "Download":
								{
									// Here, continue skips to the next transfer folder, so only
									// downloads that target message storage are imported.
									if (!transferDefinition.AttributeValue("LocalPath").StartsWith("Messages"))
									{
										continue;
									}

									var download = new Download
									{
										Id = Guid.NewGuid(),
										Ticks = DateTime.UtcNow.Ticks,
										MessageId = transferDefinition.AttributeValue("Id", Guid.Empty),
										LocalPath = transferDefinition.AttributeValue("LocalPath"),
										Items = transferDefinition.Elements("Transfer").Select(t => new DownloadItem
										{
											IsArchive = t.AttributeValue("IsZipped", false),
											Checksum = t.AttributeValue("Checksum"),
											Size = t.AttributeValue("Size", 0),
											LocalPath = t.AttributeValue("LocalPath"),
											RemotePath = t.AttributeValue("Id")
										}).ToArray(),
										Title = transferDefinition.AttributeValue("Title"),
										TransferType = DownloadType.Message
									};

									// Nothing of the download has been fetched in the new format
									// yet, so every item starts as pending.
									download.PendingItems = download.Items;

									Manager.Log($"Importing message download {download.Id}");

									Manager.Write($"Downloads\\{download.Ticks}-{download.Id}.json", download);
								}
								break;

							case "Upload":
								{
									var groupUpload = ImportUploadGroup(fileSystem, transferFolder, null, transferDefinition);

									Manager.Log($"Importing upload {groupUpload.Id}");

									// The folder name must match the one ImportUploadGroup uses
									// for the copied item files, so both use the root group's
									// Ticks and Id.
									Manager.Write($"Uploads\\{groupUpload.Ticks}-{groupUpload.Id}\\Upload.json", groupUpload);
								}
								break;
							}
						}
					}

					// Downloads already saved as JSON in the old store are decrypted and re-saved,
					// along with their .data file under the same Ticks-Id name. Files that fail to
					// read are skipped.
					foreach (var downloadTransferFile in fileSystem.EnumerateFiles("Downloads").Where(f => f.EndsWith(".json")))
					{
						var download = Read<Download>(fileSystem, Path.Combine("Downloads", downloadTransferFile));

						if (download == null)
						{
							continue;
						}

						Manager.Log($"Importing download {download.Id}");

						Manager.Write($"Downloads\\{download.Ticks}-{download.Id}.json", download);

						CopyFile(fileSystem, $"Downloads\\{download.Ticks}-{download.Id}.data", $"Downloads\\{download.Ticks}-{download.Id}.data");
					}

					foreach (var dataStoreFile in fileSystem.EnumerateFiles("DataStore"))
					{
						// Swaps the second and third underscore-separated parts, for example
						// a_b_c.dat becomes a_c_b.dat. Names that do not match the pattern are
						// copied unchanged.
						var renamedFile = Regex.Replace(dataStoreFile, @"^([^_]+)_([^_]+)_([^_]+).dat$", "$1_$3_$2.dat");

						Manager.Log($"Importing DataStore file {dataStoreFile}");

						CopyFile(fileSystem, Path.Combine("DataStore", dataStoreFile), Path.Combine("DataStore", renamedFile));
					}
				}

				var migrationPath = Path.Combine(Manager.RootStoragePath, "Migration");
				// The tick-stamped name keeps archives from earlier runs from colliding. This line
				// is reached only if no exception occurred, so a failed import leaves the
				// Migration folder where it was.
				Directory.Move(migrationPath, Path.Combine(Manager.RootStoragePath, $"{DateTime.UtcNow.Ticks}_MigrationArchive"));
				await Manager.BeginInvokeOnMainThreadAsync(StartApplicationAsync);
			}
			catch (Exception e)
			{
				Manager.Log(e);
			}
		}

		/// <summary>
		/// Builds one upload group and recurses into nested TransferGroup elements as child
		/// uploads. Every item file in the tree is copied into the root group's folder, named by
		/// the item's new Id, even though each child gets its own Ticks and Id.
		/// </summary>
		private Upload ImportUploadGroup(IFileSystem fileSystem, string binaryTransferFolder, Upload rootUpload, XElement definition)
		{
			var groupUpload = new Upload
			{
				GroupAttachments = definition.AttributeValue("GroupAttachments", false),
				Id = Guid.NewGuid(),
				Title = definition.AttributeValue("Title"),
				Ticks = DateTime.UtcNow.Ticks,
				Items = definition.Elements("Transfer").Select(t => new UploadItem
				{
					Id = Guid.NewGuid(),
					LocalPath = t.AttributeValue("LocalPath"),
					Size = t.AttributeValue("Size", 0),
					Messages = t.Elements("Message").Select(DeserialiseMessage).ToArray()
				}).ToArray(),
				Messages = definition.Elements("Message").Select(DeserialiseMessage).ToArray()
			};

			// The root is fixed before the recursion below, so every nested group receives the
			// top-level upload rather than its direct parent.
			rootUpload = rootUpload ?? groupUpload;

			groupUpload.Uploads = definition.Elements("TransferGroup").Select(tg => ImportUploadGroup(fileSystem, binaryTransferFolder, rootUpload, tg)).ToArray();

			foreach (var item in groupUpload.Items)
			{
				CopyFile(fileSystem, Path.Combine("BinaryTransfer", binaryTransferFolder, item.LocalPath), $"Uploads\\{rootUpload.Ticks}-{rootUpload.Id}\\{item.Id}.data");
			}

			return groupUpload;
		}

		/// <summary>
		/// Any failure, including a missing file, a decryption error or bad JSON, is turned into
		/// null so the caller can skip the entry.
		/// </summary>
		private T Read<T>(IFileSystem fileSystem, string path)
			where T : class
		{
			try
			{
				var data = Manager.Decrypt(File.ReadAllBytes(fileSystem.GetPath(path)));

				if (data == null)
				{
					return null;
				}

				return JsonConvert.DeserializeObject<T>(Encoding.UTF8.GetString(data, 0, data.Length));
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Walks a package subfolder recursively, with path relative to the package folder. Each
		/// file is decrypted, hashed, stored once by checksum and length, and added to files.
		/// Identical content found in several packages shares one store entry.
		/// </summary>
		private void ProcessConfigurationPackageFolder(IFileSystem fileSystem, List<ConfigurationPackageFile> files, string sourcePath, string path)
		{
			var fullPath = Path.Combine(sourcePath, path);

			foreach (var file in fileSystem.EnumerateFiles(fullPath))
			{
				Manager.Log($"Import configuration package file {Path.Combine(path, file)}");

				var data = Manager.Decrypt(File.ReadAllBytes(fileSystem.GetPath(Path.Combine(fullPath, file))));
				var checksum = Md5.GetHashString(data);
				var storeFile = Path.Combine("ConfigurationStore", $"{checksum}_{data.Length}.dat");

				if (!Manager.FileExists(storeFile))
				{
					Manager.WriteData(storeFile, data, true);
				}

				files.Add(new ConfigurationPackageFile
				{
					Path = Path.Combine(path, file),
					Checksum = checksum,
					Size = data.Length
				});
			}

			foreach (var childFolder in fileSystem.EnumerateFolders(fullPath))
			{
				ProcessConfigurationPackageFolder(fileSystem, files, sourcePath, Path.Combine(path, childFolder));
			}
		}

		/// <summary>
		/// A message without a readable Data.xml is skipped along with its subfolders. The data is
		/// written by message Id, while subfolders go under targetPath.
		/// </summary>
		private void ProcessMessage(IFileSystem fileSystem, string sourcePath, string targetPath)
		{
			Manager.Log($"Importing message {sourcePath}");

			var messageXml = LoadDefinition(fileSystem, Path.Combine(sourcePath, "Data.xml"));

			if (messageXml != null)
			{
				var message = DeserialiseMessage(messageXml);

				Manager.Write($"Message\\{message.Id}\\Data.json", message);

				foreach (var folder in fileSystem.EnumerateFolders(sourcePath))
				{
					CopyMessageData(fileSystem, Path.Combine(sourcePath, folder), Path.Combine(targetPath, folder));
				}
			}
		}

		/// <summary>
		/// Reading the file happens outside the try, so a missing file throws to the caller; only a
		/// null decryption result or an XML parse error becomes null.
		/// </summary>
		private XElement LoadDefinition(IFileSystem fileSystem, string path)
		{
			var data = Manager.Decrypt(File.ReadAllBytes(fileSystem.GetPath(path)));

			if (data == null)
			{
				return null;
			}

			try
			{
				using (var stream = new MemoryStream(data))
				{
					return XElement.Load(stream);
				}
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Mirrors a folder tree into StoragePath, creating directories and overwriting existing
		/// files.
		/// </summary>
		private void CopyMessageData(IFileSystem fileSystem, string sourcePath, string targetPath)
		{
			Directory.CreateDirectory(Path.Combine(Manager.StoragePath, targetPath));

			foreach (var file in fileSystem.EnumerateFiles(sourcePath))
			{
				var sourceFileName = fileSystem.GetPath(Path.Combine(sourcePath, file));
				var targetFileName = Path.Combine(Manager.StoragePath, targetPath, file);
				File.Copy(sourceFileName, targetFileName, true);
			}

			foreach (var folder in fileSystem.EnumerateFolders(sourcePath))
			{
				CopyMessageData(fileSystem, Path.Combine(sourcePath, folder), Path.Combine(targetPath, folder));
			}
		}

		private void CopyFile(IFileSystem fileSystem, string sourcePath, string targetPath)
		{
			// Backslash-separated logical paths are converted to the platform separator. A null
			// path from FilesFileSystem.GetPath makes File.Exists false, so unmapped sources are
			// skipped.
			var fileName = fileSystem.GetPath(sourcePath.Replace('\\', Path.DirectorySeparatorChar));

			if (!File.Exists(fileName))
			{
				return;
			}

			var targetFileName = Path.Combine(Manager.StoragePath, targetPath.Replace('\\', Path.DirectorySeparatorChar));

			Directory.CreateDirectory(Path.GetDirectoryName(targetFileName));
			File.Copy(fileName, targetFileName, true);
		}

		private Message DeserialiseMessage(XElement configuration)
		{
			// An explicit MessageSource attribute wins; otherwise IsDraft decides between Draft
			// and Local.
			var defaultSource = configuration.AttributeValue("IsDraft", false) ? MessageSource.Draft : MessageSource.Local;
			var source = configuration.AttributeValue("MessageSource", defaultSource);
			// The Guid constructor throws on a missing or malformed Id, which aborts the current
			// import step.
			var id = new Guid(configuration.AttributeValue("Id"));

			return new Message
			{
				Id = id,
				ThreadId = configuration.AttributeValue("ThreadId", id),
				Owner = configuration.AttributeValue("Owner"),
				Sender = configuration.AttributeValue("Sender"),
				Form = configuration.AttributeValue("Form"),
				ConfigurationPackage = configuration.AttributeValue("Version"),
				IsLocalOnly = configuration.AttributeValue("IsLocalOnly", false),
				Opened = configuration.AttributeValue("Opened", false),
				MessageSource = source,
				Imdb = new Imdb(configuration.Elements("Data").ToDictionary(e => e.ElementValue("ID"), e => e.ElementValue("Value"))),
				Attachments = configuration.Elements("BinaryFile").Select(f => new Attachment
				{
					Path = f.AttributeValue("LocalPath"),
					Checksum = f.AttributeValue("Checksum"),
					Size = f.AttributeValue("Size", 0),
					TransferId = Guid.NewGuid()
				}).ToArray(),
				DataPending = false
			};
		}

		/// <summary>
		/// The user must be initialised before the first navigation is loaded.
		/// </summary>
		private async Task StartApplicationAsync()
		{
			await Manager.InitialiseUserAsync();
			await Manager.LoadInitialNavigationAsync();
		}

		/// <summary>
		/// Paths are relative to the migration root; the enumerate methods return bare names, and a
		/// missing folder gives an empty array.
		/// </summary>
		public interface IFileSystem
		{
			string GetPath(string path);

			string[] EnumerateFolders(string path);

			string[] EnumerateFiles(string path);
		}

		public class LocalFileSystem : IFileSystem
		{
			/// <summary>
			/// LocalFileSystem.json holds the data folder path, combined with the root.
			/// Path.Combine returns that path unchanged when it is absolute.
			/// </summary>
			public LocalFileSystem(string rootPath)
			{
				var localPath = File.ReadAllText(Path.Combine(rootPath, "LocalFileSystem.json"));
				RootPath = Path.Combine(rootPath, localPath);
			}

			private string RootPath { get; }

			public string[] EnumerateFiles(string path)
			{
				var folder = Path.Combine(RootPath, path);

				if (!Directory.Exists(folder))
				{
					return new string[0];
				}

				return Directory.GetFiles(folder).Select(Path.GetFileName).ToArray();
			}

			public string[] EnumerateFolders(string path)
			{
				var folder = Path.Combine(RootPath, path);

				if (!Directory.Exists(folder))
				{
					return new string[0];
				}

				return Directory.GetDirectories(folder).Select(Path.GetFileName).ToArray();
			}

			public string GetPath(string path)
			{
				return Path.Combine(RootPath, path);
			}
		}

		public class FilesFileSystem : IFileSystem
		{
			/// <summary>
			/// Files.xml holds a DataContract-serialised dictionary from logical folder paths with
			/// trailing backslashes to physical folders under the root. It is copied into a
			/// case-insensitive dictionary so lookups ignore case.
			/// </summary>
			public FilesFileSystem(string rootPath)
			{
				RootPath = rootPath;

				using (Stream stream = new MemoryStream(File.ReadAllBytes(Path.Combine(RootPath, "Files.xml"))))
				{
					var serialiser = new DataContractSerializer(typeof(Dictionary<string,string>));
					Folders = new Dictionary<string, string>((Dictionary<string, string>)serialiser.ReadObject(stream), StringComparer.OrdinalIgnoreCase);
				}
			}

			private string RootPath { get; }

			private Dictionary<string, string> Folders { get; }

			public string[] EnumerateFiles(string path)
			{
				path = EnsureTrailingSlash(path);

				if (!Folders.ContainsKey(path))
				{
					return new string[0];
				}

				return Directory.GetFiles(Path.Combine(RootPath, Folders[path])).Select(Path.GetFileName).ToArray();
			}

			public string[] EnumerateFolders(string path)
			{
				path = EnsureTrailingSlash(path);

				// Derives immediate child folders from the index keys. For Messages, keys
				// Messages\A\, Messages\A\Att\ and Messages\B\ give A, A\Att (cut to A) and B, so
				// the result is A and B. The key Messages\ itself becomes empty and is dropped.
				return Folders.Keys.ToArray().Where(f => f.StartsWith(path, StringComparison.OrdinalIgnoreCase)).Select(f => f.Substring(path.Length).TrimEnd('\\')).Select(f => f.Contains('\\') ? f.Substring(0, f.IndexOf('\\')) : f).Where(f => !string.IsNullOrEmpty(f)).Distinct().ToArray();
			}

			public string GetPath(string path)
			{
				// For a root-level file, GetDirectoryName returns an empty string, which is looked
				// up as the key for the root folder. An unmapped folder yields null.
				var folder = Path.GetDirectoryName(path);

				if (!string.IsNullOrEmpty(folder))
				{
					folder = EnsureTrailingSlash(folder);
				}

				if (!Folders.ContainsKey(folder))
				{
					return null;
				}

				return Path.Combine(RootPath, Folders[folder], Path.GetFileName(path));
			}

			/// <summary>
			/// Normalises keys to match the index format: Configuration/Pkg becomes
			/// Configuration\Pkg\, and null or empty becomes an empty string.
			/// </summary>
			public static string EnsureTrailingSlash(string value)
			{
				if (string.IsNullOrEmpty(value))
				{
					return string.Empty;
				}

				value = value.Replace("/", "\\");

				if (!value.EndsWith("\\"))
				{
					return value + "\\";
				}

				return value;
			}
		}
	}
}
