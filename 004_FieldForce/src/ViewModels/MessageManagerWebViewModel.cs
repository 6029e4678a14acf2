/*
 * Drives a web-based message list screen. On navigation it reads its settings from the manager's
 * configuration, requests the configured package and points Location at a path inside the local
 * package version. Page script calls reach ExecuteScript, which passes them to WebManager or, in
 * legacy mode, dispatches them by method name to handlers whose results go back through named
 * JavaScript callbacks on WebView. Package-download and connection events from the manager
 * re-resolve Location or notify the page on the main thread. Barcode scanning is attached on
 * demand and forwards scans to the page.
 */
using FieldForce.Core;
using FieldForce.Managers;
using FieldForce.Model;
using FieldForce.Model.Web;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace FieldForce.ViewModels
{
	[Expose(IsSingleton = true)]
	public class MessageManagerWebViewModel : ViewModelBase, IWebViewModel
	{
		private string _settingsConfiguration;		
		private string _location;
		private string _title;
		private bool _hideTopChrome;
		private bool _hideBottomChrome;

		/// <summary>
		/// Subscriptions are made here rather than on navigation, so package downloads and
		/// connection events are handled for the object's whole lifetime, including while another
		/// page is shown.
		/// </summary>
		protected MessageManagerWebViewModel(Manager manager)
		   : base(manager)
		{
			ShowSettingsCommand = new DebounceRelayCommand(ShowSettingsAsync);
			WebManager = new WebManager(Manager, this);
			Manager.ConfigurationPackages.CollectionChanged += OnConfigurationPackageDownloaded;
			Manager.ConnectionCompleted += OnConnectionCompleted;			
		}

		public override void OnNavigatedBack()
		{
			// A callback name registered by the page takes precedence over the default
			// onNavigated.
			WebView?.InvokeScript(OnNavigatedCallback ?? "onNavigated");
		}

		public override void OnNavigatedAway(bool isDisposing)
		{
			WebManager.DisableBusyIndicator();
		}

		/// <summary>
		/// Settings are re-read on every navigation so configuration changes take effect. Clearing
		/// LoadedConfigurationPackgeId and Location forces TrySetLocation to assign Location again,
		/// even when the same package version is already local.
		/// </summary>
		public override Task OnNavigatedToAsync(Dictionary<string, string> parameters)
		{
			ConfigurationPackageId = Manager.FetchConfigurationValue("MessageManager.ConfigurationPackageId", null as string);
			ConfigurationLocation = Manager.FetchConfigurationValue("MessageManager.ConfigurationLocation", null as string);
			SettingsConfiguration = Manager.FetchConfigurationValue("MessageManager.SettingsConfiguration", null as string);
			EnableBarcode = Manager.FetchConfigurationValue("MessageManager.EnableBarcode", false);
			Title = Manager.FetchConfigurationValue("Branding.MessageManagerTitle", "Messages");
			EnableLegacyInterface = Manager.FetchConfigurationValue("Configuration.EnableLegacyInterface", false);
			ReloadOnConfigurationPackageChange = Manager.FetchConfigurationValue("MessageManager.ReloadOnConfigurationPackageChange", false);
			HideTopChrome = Manager.FetchConfigurationValue("MessageManager.HideTopChrome", false);
			HideBottomChrome = Manager.FetchConfigurationValue("MessageManager.HideBottomChrome", false);
			LoadedConfigurationPackgeId = null;
			Location = null;

			// The download request is not awaited. If the package is already local, TrySetLocation
			// resolves it at once; otherwise OnConfigurationPackageDownloaded retries when the
			// package collection changes.
			Manager.DownloadConfigurationPackage(ConfigurationPackageId);
			TrySetLocation();
			LocationType = LocationType.Local;
						  
			return Task.CompletedTask;		
        }

        /// <summary>
        /// Assigns Location only when a local version exists and differs from the loaded one, so
        /// repeated events for the same version do not reload the page. Example: with "12" loaded
        /// and ConfigurationLocation "index.html", resolving "12" again does nothing, while
        /// resolving "13" sets Location to Configuration\13\index.html.
        /// </summary>
        private void TrySetLocation()
		{			
			string localConfigurationPackageVersion = Manager.ResolveConfigurationPackageVersion(ConfigurationPackageId);
					    
			if (localConfigurationPackageVersion != null
				&& localConfigurationPackageVersion != LoadedConfigurationPackgeId)
			{
				LoadedConfigurationPackgeId = localConfigurationPackageVersion;
				Location = $"Configuration\\{localConfigurationPackageVersion}\\{ConfigurationLocation}";				
			}
		}	

		private void OnConfigurationPackageDownloaded(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
            // After the first load, later package changes are ignored unless
            // ReloadOnConfigurationPackageChange is set. TrySetLocation is queued to the main
            // thread rather than run on the event's thread.
            if (LoadedConfigurationPackgeId == null || ReloadOnConfigurationPackageChange)
            {
				Device.BeginInvokeOnMainThread(TrySetLocation);
			}
		}

		private void OnConnectionCompleted(object sender, EventArgs e)
		{
			// WebView is null-checked because no page may be attached when the connection
			// completes.
			Manager.Log(OnConnectionCompletedCallback ?? "onConnectionCompleted");

			Device.BeginInvokeOnMainThread(() => WebView?.InvokeScript(OnConnectionCompletedCallback ?? "onConnectionCompleted"));
		}

		#region Public properties

		public bool HideTopChrome
		{
			get => _hideTopChrome;
			set => SetProperty(ref _hideTopChrome, value);
		}

		public bool HideBottomChrome
		{
			get => _hideBottomChrome;
			set => SetProperty(ref _hideBottomChrome, value);
		}

		public string ConfigurationPackageId { get; set; }
		public string LoadedConfigurationPackgeId { get; set; }
		private string ConfigurationLocation { get; set; }
		public bool EnableBarcode { get; private set; }
		public WebManager WebManager { get; }

		/// <summary>
		/// Setting this also raises a change for HasSettings, which is computed from it and has no
		/// backing field.
		/// </summary>
		public string SettingsConfiguration
		{
			get => _settingsConfiguration;
			set
			{
				SetProperty(ref _settingsConfiguration, value);
				RaisePropertyChanged(() => HasSettings);
			}
		}

		public string Location
		{
			get => _location;
			set => SetProperty(ref _location, value);
		}

		public LocationType LocationType { get; set; }
		public bool HasSettings => SettingsConfiguration.HasContent();
		public ICommand ShowSettingsCommand { get; }

		/// <summary>
		/// SettingsConfiguration is split on '=' into form and package. For example, "Prefs=PkgA"
		/// gives form "Prefs" and package "PkgA". If the value has no '=', indexing element 1
		/// throws, and the exception is only logged.
		/// </summary>
		private async Task ShowSettingsAsync()
		{
			try
			{
				var settingsConfigurationSplit = SettingsConfiguration.Split(new[] { '=' });
				var form = settingsConfigurationSplit[0];
				var messageConfigurationPackage = settingsConfigurationSplit[1];
				Manager.DownloadConfigurationPackage(messageConfigurationPackage);

				var settingsConfigurationPackage = Manager.ResolveConfigurationPackageVersion(messageConfigurationPackage);

				// The version is resolved right after the download request, so a package that is
				// not yet local produces an alert, and no form opens.
				if (settingsConfigurationPackage == null)
				{
					await Manager.DisplayAlertAsync(Manager.CurrentLocalisation, $"Missing configuration package {messageConfigurationPackage} for creating settings form {form}");
					return;
				}				

				// Passes the resolved version, not the package id, as ConfigurationPackage.
				await Manager.LoadMessageProcessorAsync(
					new Dictionary<string, string>
					{
						{ "Action", "Settings" },
						{ "Form", form },
						{ "ConfigurationPackage", settingsConfigurationPackage }
					});
			}
			catch (Exception ex)
			{
				Manager.Log(ex);
			}
		}

		public string Title
		{
			get => _title;
			set => SetProperty(ref _title, value);
		}

		public bool EnableLegacyInterface { get; set; }
		public bool ReloadOnConfigurationPackageChange { get; set; }

		/// <summary>
		/// Because this is async void, callers cannot observe failures. The whole body is therefore
		/// wrapped, and any exception becomes a localised alert plus a log entry.
		/// </summary>
		public async void ExecuteScript(ScriptModel scriptModel)
		{					
			try
			{
				// Unless legacy mode is on, every call goes to WebManager and the switch below is
				// never reached.
				if (!EnableLegacyInterface)
				{
					await WebManager.InvokeAsync(scriptModel);
					return;
				}

				Manager.Log(scriptModel.Method);

				// Method names that match no case are ignored. Cases that answer the page fall
				// back to a default callback name when no Callback parameter is given.
				switch (scriptModel.Method)
				{
					case "FetchMessages":
						{
							var callback = scriptModel.Parameters.TryGetValue("Callback") ?? "onFetchMessages";
							FetchMessages(callback);
						}
						break;
					case "FetchPersistedImdb":
						{
							var callback = scriptModel.Parameters.TryGetValue("Callback") ?? "onFetchPersistedImdb";
							FetchPersistedImdb(callback);
						}
						break;
					case "SetPersistedImdb":
						// Copies every parameter into the persisted store, overwriting keys that
						// already exist, and keeps the store for the next session.
						foreach (var parameter in scriptModel.Parameters)
						{
							Manager.PersistedImdb[parameter.Key] = parameter.Value;
						}
						Manager.Write("PersistedImdb.json", Manager.PersistedImdb);
						break;
					case "OpenMessage":
						{
							var id = scriptModel.Parameters.TryGetValue("MessageId");
							await OpenMessageAsync(id);
						}	
						break;
					case "CreateMessage":
						{
						var form = scriptModel.Parameters.TryGetValue("Form");
						// When the page names no package, the resolved local version of this
						// screen's own package is used.
						var configurationPackage = scriptModel.Parameters.TryGetValue("ConfigurationPackage") ?? Manager.ResolveConfigurationPackageVersion(ConfigurationPackageId);						
						await CreateMessageAsync(configurationPackage, form);
						}
						break;
					case "Sync":
						Manager.TriggerSync();
						break;
					case "ShowMessage":
						{
							var message = scriptModel.Parameters.TryGetValue("Message");
							await Manager.DisplayAlertAsync(Manager.CurrentLocalisation, message);
						}
						break;
					case "FetchGpsPosition":
						{
							// The timeout defaults to 30 when the page omits it.
							var timeout = scriptModel.Parameters.TryGetValue("Timeout", 30);
							var callback = scriptModel.Parameters.TryGetValue("Callback") ?? "onFetchGpsPosition";
							await FetchGpsPositionAsync(callback, timeout);
						}
						break;
				}
			}
			catch (Exception ex)
			{			
				await Manager.DisplayLocalisedAlertAsync(Manager.CurrentLocalisation, "Messages.FailedToProcessCommand");
				Manager.Log(ex, $"Failed to process command {scriptModel?.Method}");
			}
		}
			    
		/// <summary>
		/// Serialises the position and passes it as the single argument of the page's callback.
		/// </summary>
		private async Task FetchGpsPositionAsync(string callback, int timeout)
		{
			var position = await Manager.FetchGpsPositionAsync(timeout);
			var positionData = position.SerializeObject();
			WebView.InvokeScript(callback, positionData);
		}

		private void FetchMessages(string callback)
		{			
			// The collection is copied with ToArray before projecting, and the page receives a
			// JSON array of each message's Imdb, not whole message objects.
			var data = Manager.Messages.ToArray().Select(m => m.Imdb).ToArray().SerializeObject();
			WebView.InvokeScript(callback, data);
		}

		private void FetchPersistedImdb(string callback)
		{			
			var data = Manager.PersistedImdb.SerializeObject();			
			WebView.InvokeScript(callback, data);
		}

		/// <summary>
		/// Failures are caught here with a specific alert, so they never reach ExecuteScript's
		/// generic failure alert.
		/// </summary>
		private async Task OpenMessageAsync(string messageId)
		{
			try
			{
				await Manager.LoadMessageProcessorAsync(new Dictionary<string, string> { { "Action", "Open" }, { "Id", messageId } });
			}
			catch (Exception ex)
			{
				Manager.Log(ex);
				await Manager.DisplayLocalisedAlertAsync(Manager.CurrentLocalisation, "Messages.FailedToOpenMessage");
			}			
		}

		private async Task CreateMessageAsync(string configurationPackage, string form)
		{
			try
			{
				await Manager.LoadMessageProcessorAsync(new Dictionary<string, string> { { "Action", "Create" }, { "ConfigurationPackage", configurationPackage }, { "Form", form } });
			}
			catch (Exception ex)
			{
				Manager.Log(ex);
				await Manager.DisplayLocalisedAlertAsync(Manager.CurrentLocalisation, "Messages.FailedToCreateMessage");
			}
		}

		/// <summary>
		/// When the container has no barcode service, returns false without attaching a scan
		/// handler. Otherwise each scan is routed to OnBarcodeScanned, and the result is whether
		/// scanning could be enabled.
		/// </summary>
		public async Task<bool> TryEnableBarcodeAsync()
		{
			Barcode = Container.Resolve<IBarcode>();

			if (Barcode == null)
			{
				return false;
			}

			Barcode.BarcodeScannedCommand = new RelayCommand<string>(OnBarcodeScanned);
			return await Barcode.TryEnableScanningAsync();
		}

		private void OnBarcodeScanned(string barcode)
		{
			Manager.Log(barcode);

			// Scans are always logged but are forwarded only when the page has registered a
			// callback. Unlike the other callbacks, there is no default name here.
			if (OnBarcodeReceivedCallback.HasContent())
			{
				Device.BeginInvokeOnMainThread(() => WebView?.InvokeScript(OnBarcodeReceivedCallback, barcode));
			}
		}

		/// <summary>
		/// Dropping the reference means a later TryEnableBarcodeAsync resolves the service again.
		/// </summary>
		public void DisableBarcode()
		{
			Barcode?.DisableScanning();
			Barcode = null;
		}

		#endregion

		#region IWebViewModel interface implementation

		public IWebView WebView { get; set; }
		/// <summary>
		/// This is the manager side of IWebViewModel, so it has no message processor and
		/// MessageManager refers to itself.
		/// </summary>
		public MessageProcessorViewModel MessageProcessor => null;
		public MessageManagerWebViewModel MessageManager => this;
		/// <summary>
		/// Callback names set by the page. When these are null, the handlers above use their
		/// default names, except OnBarcodeReceivedCallback.
		/// </summary>
		public string OnConnectionCompletedCallback { get; set; }
		public string OnInternetConnectivityChangedCallback { get; set; }
		public string OnNavigatedCallback { get; set; }
		public string OnPushNotificationReceivedCallback { get; set; }
		public string OnBarcodeReceivedCallback { get; set; }
		public IBarcode Barcode { get; set; }
		public string OnLockConnectedCallback { get; set; }
		public string OnLockDisconnectedCallback { get; set; }

		#endregion
	}
}
