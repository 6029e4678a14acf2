using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using System.Xml.XPath;
using FieldForce.Model;
using ConfigurationPackage = FieldForce.Model.ConfigurationPackage;
using ConfigurationPackageFile = FieldForce.Model.ConfigurationPackageFile;

namespace FieldForce.Core
{
	public partial class Manager
	{
		#region Configuration Packages

		/// <summary>
		/// The packages on this device, from Configuration\{id}\ConfigurationPackage.json.
		/// </summary>
		public ObservableCollection<ConfigurationPackage> ConfigurationPackages { get; } = new ObservableCollection<ConfigurationPackage>();

		void InitialiseConfigurationPackages()
		{
			ConfigurationPackages.Clear();
			foreach (var package in ListFolders("Configuration").Select(folder => Read<ConfigurationPackage>($@"Configuration\{folder}\ConfigurationPackage.json")).Where(p => p != null))
			{
				ConfigurationPackages.Add(package);
			}
		}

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
				if (id == null || ResolveConfigurationPackageVersion(id) != null || _packageDownloads.TryGetValue(id, out var running) && !running.IsCompleted)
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
			await EnsureSessionAsync();
			var package = await Client.FetchConfigurationPackageAsync(id);
			var items = package.ConfigurationItems ?? new FormsService.Rest.Model.BinaryFile[0];
			foreach (var item in items.Where(i => !CheckConfigurationStore(i.Checksum, i.Size)))
			{
				TryAddToConfigurationStore(await DownloadFileAsync(item.Id), item.Checksum);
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

		/// <summary>
		/// The form {formId}.xml of the package. A form that holds a Master and Client templates
		/// gives the form of the template for clientTemplate (Master's when no client matches).
		/// </summary>
		public XElement LoadForm(string configurationPackage, string formId, string clientTemplate)
		{
			var form = LoadConfigurationXElement(configurationPackage, formId + ".xml");
			if (form?.Element("Master") == null)
			{
				return form;
			}
			return LoadConfigurationXElement(configurationPackage, FormDefinition.GetConfigurationById(form, clientTemplate).Template + ".xml");
		}

		/// <summary>
		/// The texts the XPath expression selects from element: each node's value, or the one
		/// value it computes.
		/// </summary>
		public string[] XPathEvaluate(XElement element, string expression)
		{
			var result = element.XPathEvaluate(expression);
			if (result is IEnumerable<object> nodes)
			{
				return nodes.Select(n => n is XElement e ? e.Value : n is XAttribute a ? a.Value : n.ToString()).ToArray();
			}
			return new[] { Convert.ToString(result, System.Globalization.CultureInfo.InvariantCulture) };
		}

		#endregion
	}
}
