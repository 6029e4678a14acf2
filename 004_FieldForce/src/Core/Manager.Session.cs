using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Xml.Linq;
using FieldForce.Model;
using FormsService.Rest.Connector;

namespace FieldForce.Core
{
	public partial class Manager
	{
		#region Session

		/// <summary>
		/// The FormsService server's address, a setting the host passes to the app.
		/// </summary>
		public string ServerAddress
		{
			get => _serverAddress;
			set
			{
				_serverAddress = value;
				_client = null;
			}
		}

		string _serverAddress;
		Client _client;

		public Client Client => _client ?? (_client = new Client(ServerAddress));

		User _user;

		/// <summary>
		/// The user of this device; null until one has logged in.
		/// </summary>
		public User User
		{
			get => _user;
			private set
			{
				SetProperty(ref _user, value);
				IsStandalone = value?.IsStandalone ?? false;
			}
		}

		bool _isStandalone;

		public bool IsStandalone
		{
			get => _isStandalone;
			set => SetProperty(ref _isStandalone, value);
		}

		public StoreAttribute StoreAttribute => Container.FetchAssemblyAttribute<StoreAttribute>();

		/// <summary>
		/// Values of this session: the login's parameters and who logged in.
		/// </summary>
		public Dictionary<string, string> SessionImdb { get; private set; } = new Dictionary<string, string>();

		/// <summary>
		/// Values kept from one session to the next.
		/// </summary>
		public Dictionary<string, string> PersistedImdb { get; private set; } = new Dictionary<string, string>();

		/// <summary>
		/// The parameters the user last logged in with.
		/// </summary>
		Dictionary<string, string> FetchLoginImdb()
		{
			return Read<Dictionary<string, string>>("LoginImdb.json");
		}

		/// <summary>
		/// Logs in at the server and keeps the user with the password (User.json is encrypted), for
		/// offline login and for a new session after a restart. A wrong password throws
		/// UnauthorisedException.
		/// </summary>
		public async Task LoginAsync(string clientId, string username, string password, Dictionary<string, string> parameters)
		{
			Log($"Logging in {clientId}/{username}");
			var user = await Client.LoginAsync(clientId, username, password, parameters);
			User = new User
			{
				ClientId = clientId,
				Id = user.Id,
				Username = user.Username ?? username,
				Name = user.Name,
				Password = password,
				IsStandalone = user.Roles?.Contains("Standalone") == true,
				Configuration = user.Configuration ?? new Dictionary<string, string>()
			};
			Write("User.json", User);
			Write("LoginImdb.json", parameters ?? new Dictionary<string, string>());
			StartSession();
		}

		/// <summary>
		/// Logs the stored user in without the server; false when the password is not theirs.
		/// </summary>
		public Task<bool> LoginOfflineAsync(string password)
		{
			if (User == null || User.Password != password)
			{
				return Task.FromResult(false);
			}
			StartSession();
			return Task.FromResult(true);
		}

		/// <summary>
		/// Logs the stored user in again through the store's client.
		/// </summary>
		public Task LoginStoreAsync()
		{
			return LoginAsync(StoreAttribute.ClientId, User.Username, "TAAPSTORE", FetchLoginImdb());
		}

		/// <summary>
		/// Loads the stored user, if there is one, with the persisted values and the jobs and packages
		/// on this device.
		/// </summary>
		public Task InitialiseUserAsync()
		{
			User = Read<User>("User.json");
			PersistedImdb = Read<Dictionary<string, string>>("PersistedImdb.json") ?? new Dictionary<string, string>();
			InitialiseMessages();
			InitialiseConfigurationPackages();
			ClearConfigurationCache();
			return Task.CompletedTask;
		}

		void StartSession()
		{
			SessionImdb = new Dictionary<string, string>(FetchLoginImdb() ?? new Dictionary<string, string>())
			{
				["ClientId"] = User.ClientId,
				["Username"] = User.Username,
				["UserId"] = User.Id.ToString(),
				["Name"] = User.Name
			};
			PersistedImdb = Read<Dictionary<string, string>>("PersistedImdb.json") ?? new Dictionary<string, string>();
			TriggerSync();
		}

		/// <summary>
		/// Logs the stored user in at the server again when the Client has no session, as after an
		/// offline login or a restart; the server calls of sync and uploads come after it.
		/// </summary>
		async Task EnsureSessionAsync()
		{
			if (!Client.IsAuthenticated && User != null)
			{
				Log($"Starting a session for {User.ClientId}/{User.Username}");
				await Client.LoginAsync(User.ClientId, User.Username, User.Password, FetchLoginImdb());
			}
		}

		/// <summary>
		/// A value of the user's configuration, or defaultValue when it has none.
		/// </summary>
		public string FetchConfigurationValue(string key)
		{
			return FetchConfigurationValue(key, (string)null);
		}

		public string FetchConfigurationValue(string key, string defaultValue)
		{
			return User?.Configuration != null && User.Configuration.TryGetValue(key, out var value) ? value : defaultValue;
		}

		public T FetchConfigurationValue<T>(string key, T defaultValue)
		{
			var value = FetchConfigurationValue(key, (string)null);
			if (value == null)
			{
				return defaultValue;
			}
			try
			{
				return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
			}
			catch (FormatException)
			{
				return defaultValue;
			}
		}

		#endregion

		#region Localisation

		IEnumerable<Localisation> _localisations;

		/// <summary>
		/// The languages the app's texts come in, from its Localisations.xml.
		/// </summary>
		public IEnumerable<Localisation> Localisations => _localisations ?? (_localisations = LoadLocalisations());

		static Localisation[] LoadLocalisations()
		{
			using (var stream = typeof(Manager).Assembly.GetManifestResourceStream("FieldForce.Assets.Localisations.xml"))
			{
				return XElement.Load(stream).Elements("Localisation").Select(l => new Localisation(l)).ToArray();
			}
		}

		Localisation _currentLocalisation;

		public Localisation CurrentLocalisation
		{
			get => _currentLocalisation ?? (_currentLocalisation = Localisations.FirstOrDefault());
			private set => SetProperty(ref _currentLocalisation, value);
		}

		ICommand _setSelectedCultureCommand;

		/// <summary>
		/// Switches to the language whose Culture is the parameter.
		/// </summary>
		public ICommand SetSelectedCultureCommand => _setSelectedCultureCommand ?? (_setSelectedCultureCommand = new RelayCommand<string>(culture =>
			CurrentLocalisation = Localisations.FirstOrDefault(l => l.Culture == culture) ?? CurrentLocalisation));

		#endregion
	}
}
