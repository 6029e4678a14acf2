using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using FieldForce.Helpers;
using FieldForce.Model;
using FieldForce.Views;
using Xamarin.Forms;

namespace FieldForce.Core
{
	[Expose(IsSingleton = true)]
	public partial class Manager
	{
		#region Start

		/// <summary>
		/// Prepares the stores, tidies old files, loads the branding and shows the splash page.
		/// </summary>
		public void Start()
		{
			Log("Starting");
			try
			{
				CreateFolder("Log");
				InitialiseDataStore();
				InitialiseConfigurationStore();
				HousekeepLogFolder();
				HousekeepArchiveFolder();
				HousekeepArchiveUploadsFolder();
			}
			catch (Exception ex)
			{
				Log(ex, "Failed to initialise storage");
			}
			Branding = LoadBranding();
			var splash = new FastSplash();
			Application.Current.MainPage = Root(splash);
			_ = NavigatedToAsync(splash, null);
		}

		/// <summary>
		/// Settings\Branding.xml when there is one, else the built-in colours.
		/// </summary>
		Branding LoadBranding()
		{
			try
			{
				var definition = ReadXElement(@"Settings\Branding.xml") ?? new XElement("Branding");
				return Branding.LoadBrandingAsync(definition, path => Task.FromResult(LoadSettingsData(path))).Result;
			}
			catch (Exception ex)
			{
				Log(ex, "Failed to load branding");
				return Branding.LoadBrandingAsync(new XElement("Branding"), path => Task.FromResult<byte[]>(null)).Result;
			}
		}

		public void ReloadBranding()
		{
			Branding = LoadBranding();
		}

		Branding _branding;

		public Branding Branding
		{
			get => _branding;
			private set => SetProperty(ref _branding, value);
		}

		static int _splashDelay = 1;

		/// <summary>
		/// Seconds the splash page waits, giving time to choose safe mode.
		/// </summary>
		public int SplashDelay => _splashDelay;

		public void SetSplashDelay(int seconds)
		{
			_splashDelay = seconds;
		}

		/// <summary>
		/// Goes to the page the app starts on: the migration of an older install, an automatic
		/// login asked for by a link or launch extras, the store, the login page, or the messages.
		/// </summary>
		public async Task LoadInitialNavigationAsync()
		{
			if (Directory.Exists(Path.Combine(RootStoragePath, "Migration")))
			{
				await LoadRootAsync(new Migration());
				return;
			}

			await InitialiseUserAsync();
			var credentials = ProtocolArgs.Instance?.Imdb ?? IntentArgs.Instance?.Imdb;
			if (HasCredentials(credentials))
			{
				ProtocolArgs.Instance = null;
				IntentArgs.Instance = null;
				await LoadRootAsync(new AutoLogin(credentials["ClientId"], credentials["Username"], credentials["Password"]));
				return;
			}

			if (StoreAttribute != null)
			{
				await LoadRootAsync(new Store());
				return;
			}

			if (User == null)
			{
				await LoadLoginAsync();
				return;
			}

			await LoadMessageManagerAsync(true);
		}

		public async Task LoadLoginAsync()
		{
			await LoadRootAsync(new Login());
		}

		public async Task LoadSafeModeAsync()
		{
			await LoadRootAsync(new SafeMode());
		}

		static bool HasCredentials(Dictionary<string, string> imdb)
		{
			return imdb != null && imdb.ContainsKey("ClientId") && imdb.ContainsKey("Username") && imdb.ContainsKey("Password");
		}

		/// <summary>
		/// A link that arrives while the app runs: one carrying credentials logs in with them.
		/// </summary>
		public async Task ProcessProtocolArgsAsync()
		{
			var imdb = ProtocolArgs.Instance?.Imdb;
			Log($"Protocol {ProtocolArgs.Instance?.Action}");
			if (HasCredentials(imdb))
			{
				await LoadInitialNavigationAsync();
			}
		}

		/// <summary>
		/// Launch extras that arrive while the app runs: extras carrying credentials log in with them.
		/// </summary>
		public void ProcessIntentArgs()
		{
			var imdb = IntentArgs.Instance?.Imdb;
			if (HasCredentials(imdb))
			{
				_ = BeginInvokeOnMainThreadAsync(LoadInitialNavigationAsync);
			}
		}

		#endregion
	}
}
