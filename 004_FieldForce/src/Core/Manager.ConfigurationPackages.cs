using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using ConfigurationPackage = FieldForce.Model.ConfigurationPackage;
using ConfigurationPackageFile = FieldForce.Model.ConfigurationPackageFile;

namespace FieldForce.Core
{
	public partial class Manager
	{
		#region Configuration Packages

		ObservableCollection<ConfigurationPackage> _configurationPackages;

		/// <summary>
		/// The packages on this device, from Configuration\{id}\ConfigurationPackage.json.
		/// </summary>
		public ObservableCollection<ConfigurationPackage> ConfigurationPackages => _configurationPackages ?? (_configurationPackages = new ObservableCollection<ConfigurationPackage>(
			ListFolders("Configuration").Select(folder => Read<ConfigurationPackage>($@"Configuration\{folder}\ConfigurationPackage.json")).Where(p => p != null)));

		Dictionary<string, XElement> ConfigurationCache { get; } = new Dictionary<string, XElement>();

		readonly Dictionary<string, Task> _packageDownloads = new Dictionary<string, Task>();

		/// <summary>
		/// The package's id when it is on this device, else defaultPackage.
		/// </summary>
		public string ResolveConfigurationPackageVersion(string package, string defaultPackage = null)
		{
			return ConfigurationPackages.Any(p => p.Id == package) ? package : defaultPackage;
		}

		/// <summary>
		/// Starts fetching the package unless it is here or on its way.
		/// </summary>
		public void DownloadConfigurationPackage(string id)
		{
			lock (_packageDownloads)
			{
				if (id == null || ResolveConfigurationPackageVersion(id) != null || _packageDownloads.TryGetValue(id, out var running) && !running.IsFaulted)
				{
					return;
				}
				_packageDownloads[id] = FetchConfigurationPackageAsync(id);
			}
		}

		/// <summary>
		/// The package's id once it has been fetched; null when it could not be.
		/// </summary>
		async Task<string> ResolveConfigurationPackageOnlineAsync(string version)
		{
			DownloadConfigurationPackage(version);
			Task download;
			lock (_packageDownloads)
			{
				_packageDownloads.TryGetValue(version ?? string.Empty, out download);
			}
			try
			{
				await (download ?? Task.CompletedTask);
			}
			catch (Exception ex)
			{
				Log(ex, $"Failed to download configuration package {version}");
			}
			return ResolveConfigurationPackageVersion(version);
		}

		/// <summary>
		/// Fetches the package's files into the configuration store, then records the package.
		/// </summary>
		async Task FetchConfigurationPackageAsync(string id)
		{
			Log($"Downloading configuration package {id}");
			var package = await Client.FetchConfigurationPackageAsync(id);
			var items = package.ConfigurationItems ?? new FormsService.Rest.Model.BinaryFile[0];
			foreach (var item in items.Where(i => !CheckConfigurationStore(i.Checksum, i.Size)))
			{
				var transfer = await Client.DownloadBeginAsync(item.Id);
				var data = new List<byte>();
				for (var block = 0; block < transfer.BlockCount; block++)
				{
					data.AddRange(await Client.DownloadAsync(transfer.Id, block));
				}
				await Client.DownloadEndAsync(transfer.Id);
				TryAddToConfigurationStore(data.ToArray(), item.Checksum);
			}
			var local = new ConfigurationPackage
			{
				Id = id,
				Files = items.Select(i => new ConfigurationPackageFile { Path = i.LocalPath.Replace('/', '\\'), Size = i.Size, Checksum = i.Checksum }).ToArray()
			};
			Write($@"Configuration\{id}\ConfigurationPackage.json", local);
			await BeginInvokeOnMainThreadAsync(() => ConfigurationPackages.Add(local));
			Log($"Downloaded configuration package {id}");
		}

		#endregion
	}
}
