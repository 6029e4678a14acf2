using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using FieldForce.ViewModels;
using FieldForce.Views;

namespace FieldForce.Core
{
	public partial class Manager
	{
		#region Safe Mode

		/// <summary>
		/// True when the app has no reset protection, or the user typed its current password; false
		/// when the prompt was left or the password is wrong.
		/// </summary>
		public async Task<bool> ValidateProtectionPasswordAsync()
		{
			var protection = Container.FetchAssemblyAttribute<PasswordProtectionAttribute>();
			if (protection == null || !protection.IsResetProtectionEnabled)
			{
				return true;
			}
			var entry = new TaskCompletionSource<string>();
			await NavigateAsync(new RequestProtectionPassword(new RequestProtectionPasswordViewModel(this, entry)));
			var password = await entry.Task;
			Log(password == null ? "Protection password cancelled" : "Protection password entered");
			return password != null && password.Trim() == FetchProtectionPassword(protection, DateTime.UtcNow);
		}

		/// <summary>
		/// The first 8 hex digits of SHA-256 over the salt, and the UTC day for Mode.Daily; support
		/// works the same out from the salt.
		/// </summary>
		static string FetchProtectionPassword(PasswordProtectionAttribute protection, DateTime now)
		{
			var text = protection.Mode == Mode.Daily ? $"{protection.Salt}:{now:yyyy-MM-dd}" : protection.Salt ?? string.Empty;
			using (var sha = SHA256.Create())
			{
				return string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(text)).Take(4).Select(b => b.ToString("x2")));
			}
		}

		/// <summary>
		/// The uploads still waiting in Uploads\.
		/// </summary>
		public int FetchPendingUploadCounter()
		{
			return ListFolders("Uploads").Length;
		}

		/// <summary>
		/// Removes the user, the jobs, the configuration, the door keys and the transfers still waiting, then goes
		/// to the login page.
		/// </summary>
		public async Task ResetProfileAsync()
		{
			foreach (var folder in new[] { "Message", "Configuration", "ConfigurationStore", "DataStore", "Uploads", "Downloads", "Complete" })
			{
				ClearFolder(folder);
			}
			foreach (var file in new[] { "User.json", "LoginImdb.json", "PersistedImdb.json", "PhoneKeys.json" })
			{
				DeleteFile(file);
			}
			User = null;
			_client = null;
			SessionImdb = new System.Collections.Generic.Dictionary<string, string>();
			InitialiseDataStore();
			InitialiseConfigurationStore();
			ClearConfigurationCache();
			await BeginInvokeOnMainThreadAsync(() =>
			{
				Messages.Clear();
				ConfigurationPackages.Clear();
				UploadProcessor.Clear();
				DownloadProcessor.Clear();
			});
			await LoadLoginAsync();
		}

		/// <summary>
		/// Zips the storage folder into Archive\ for support.
		/// </summary>
		public Task GenerateArchiveAsync()
		{
			return Task.Run(() => CreateArchive());
		}

		/// <summary>
		/// Makes a new archive and sends it to the server in blocks, sending again any the server
		/// reports missing; returns the name it is kept under there.
		/// </summary>
		public async Task<string> UploadArchiveAsync()
		{
			var name = CreateArchive();
			var data = File.ReadAllBytes(MapPath($@"Archive\{name}"));
			var blockCount = (data.Length + BlockSize - 1) / BlockSize;
			// Safe mode is entered before the stored user is loaded; the upload goes in their session.
			User = Read<Model.User>("User.json");
			await EnsureSessionAsync();
			var transferId = await Client.UploadBeginAsync(name, blockCount);
			await UploadBlocksAsync(transferId, data, Enumerable.Range(0, blockCount).ToArray(), $"archive {name}");
			Log($"Uploaded archive {name}");
			return name;
		}

		/// <summary>
		/// Writes Archive\{ticks}-{id}.zip with every file under the storage folder except zips
		/// (so no archive holds another) and folders starting with a dot; returns its name.
		/// </summary>
		string CreateArchive()
		{
			var name = $"{DateTime.UtcNow.Ticks}-{Guid.NewGuid()}.zip";
			using (var stream = OpenWriteStream($@"Archive\{name}"))
			using (var zip = new ZipArchive(stream, ZipArchiveMode.Create))
			{
				foreach (var file in Directory.EnumerateFiles(StoragePath, "*", SearchOption.AllDirectories))
				{
					var entry = file.Substring(StoragePath.Length + 1).Replace(Path.DirectorySeparatorChar, '/');
					if (!entry.EndsWith(".zip", StringComparison.OrdinalIgnoreCase) && !entry.Split('/').Any(part => part.StartsWith(".")))
					{
						zip.CreateEntryFromFile(file, entry);
					}
				}
			}
			Log($"Generated archive {name}");
			return name;
		}

		#endregion
	}
}
