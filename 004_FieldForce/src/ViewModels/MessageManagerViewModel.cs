using FieldForce.Core;
using FieldForce.Model;
using FieldForce.Model.Header;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Layout = FieldForce.Model.Header.Layout;

namespace FieldForce.ViewModels
{
	/// <summary>
	/// The list of jobs: a row per message showing its reference (the Imdb key named by
	/// Branding.MessageProcessorReference) and form, narrowed by the search text and the chosen
	/// form, in the chosen order; a row opens its job. The header opens the settings form and the
	/// shift form ("form=package" in MessageManager.SettingsConfiguration / ShiftConfiguration),
	/// creates jobs from MessageManager.CreateConfiguration ("form=package,form=package"), opens
	/// the help links of MessageManager.HelpUris ("label=uri,label=uri") and syncs.
	/// </summary>
	[Expose(IsSingleton = true)]
	public class MessageManagerViewModel : ViewModelBase
	{
		string _currentSearch;
		string _currentFilter;
		string _currentSort;
		string _reference;
		string _settingsConfiguration;
		string _shiftConfiguration;
		LayoutDefinition _layoutDefinition;
		ObservableCollection<MessageManagerLayout> _filteredLayouts = new ObservableCollection<MessageManagerLayout>();

		public MessageManagerViewModel(Manager manager)
			: base(manager)
		{
			OpenMessageCommand = new DebounceRelayCommand<string>(OpenMessageAsync);
			ClearSearchCommand = new RelayCommand(() => CurrentSearch = null);
			ShowSettingsCommand = new DebounceRelayCommand(() => LoadFormAsync("Settings", _settingsConfiguration));
			ProcessHelpUriCommand = new DebounceRelayCommand<string>(ProcessHelpUriAsync);
			OpenShiftCommand = new DebounceRelayCommand(() => LoadFormAsync("Create", _shiftConfiguration));
			CreateMessageCommand = new DebounceRelayCommand<string>(configuration => LoadFormAsync("Create", configuration));
			FilterCommand = new RelayCommand<string>(filter => { _currentFilter = filter; Refresh(); });
			SortCommand = new RelayCommand<string>(sort => { _currentSort = sort; Refresh(); });
			SyncCommand = new RelayCommand(Manager.TriggerSync);
			Manager.Messages.CollectionChanged += (s, e) => Device.BeginInvokeOnMainThread(Refresh);
			// The labels follow the language.
			Manager.PropertyChanged += (s, e) =>
			{
				if (e.PropertyName == nameof(Manager.CurrentLocalisation))
					Device.BeginInvokeOnMainThread(() => RaisePropertyChanged(string.Empty));
			};
		}

		/// <summary>
		/// Reads the settings again on every visit, so a changed configuration shows at once.
		/// </summary>
		public override Task OnNavigatedToAsync(Dictionary<string, string> parameters)
		{
			Title = Manager.FetchConfigurationValue("Branding.MessageManagerTitle", "Messages");
			IsSearchEnabled = Manager.FetchConfigurationValue("MessageManager.EnableSearch", true);
			_reference = Manager.FetchConfigurationValue("Branding.MessageProcessorReference");
			_settingsConfiguration = Manager.FetchConfigurationValue("MessageManager.SettingsConfiguration");
			_shiftConfiguration = Manager.FetchConfigurationValue("MessageManager.ShiftConfiguration");
			ShiftIcon = Manager.FetchConfigurationValue("MessageManager.ShiftIcon", "Clock");
			HelpUris = FetchOptions("MessageManager.HelpUris");
			CreateJobActions = new Dictionary<string, string>();
			foreach (var configuration in Manager.FetchConfigurationValue("MessageManager.CreateConfiguration").CsvSplit(StringSplitOptions.RemoveEmptyEntries))
				CreateJobActions[Localise(configuration.SubstringBefore("="), configuration.SubstringBefore("="))] = configuration;

			var headers = new List<HeaderDefinition>();
			if (_reference != null)
				headers.Add(new HeaderFieldDefinition { DataSource = _reference, IsBold = true, FontSize = 20 });
			headers.Add(new HeaderFieldDefinition { Row = headers.Count, DataSource = "Message.Form", IsBold = _reference == null, FontSize = headers.Count == 0 ? 20 : 16 });
			_layoutDefinition = new LayoutDefinition
			{
				Rows = headers.Select(h => new HeaderRowDefinition { Height = 1, Unit = Unit.Auto }).ToArray(),
				Headers = headers.ToArray()
			};

			Sorts = new Dictionary<string, string> { { Localise("MessageManager.SortReceived", "Received"), "" }, { Localise("MessageManager.SortForm", "Form"), "Message.Form" } };
			if (_reference != null)
				Sorts[Localise("MessageManager.SortReference", "Reference")] = _reference;

			RaisePropertyChanged(string.Empty);
			Refresh();
			return Task.CompletedTask;
		}

		/// <summary>
		/// Builds the rows again from the messages, and the form filters from their forms.
		/// </summary>
		void Refresh()
		{
			if (_layoutDefinition == null)
				return;
			// The sync changes the messages on its own thread, under their lock.
			Model.Message[] messages;
			lock (Manager.Messages)
				messages = Manager.Messages.ToArray();
			var filters = new Dictionary<string, string> { { Localise("MessageManager.All", "All"), "" } };
			foreach (var form in messages.Select(m => m.Form).Where(f => f != null).Distinct())
				filters[Localise(form, form)] = form;
			Filters = filters;

			var shown = messages.Where(m => _currentFilter.IsNullOrEmpty() || m.Form == _currentFilter)
				.Where(m => !CurrentSearch.HasContent() || m.Imdb.Values.Any(v => v?.IndexOf(CurrentSearch, StringComparison.CurrentCultureIgnoreCase) >= 0));
			if (_currentSort.HasContent())
				shown = shown.OrderBy(m => m.Imdb[_currentSort], StringComparer.CurrentCultureIgnoreCase);

			foreach (var old in FilteredLayouts)
				old.Layout.Dispose();
			FilteredLayouts = new ObservableCollection<MessageManagerLayout>(shown.Select(m => new MessageManagerLayout
			{
				MessageManagerViewModel = this,
				Layout = new Layout(Manager, l => ((Manager)l).CurrentLocalisation, Manager, m, m.Imdb, m.Id.ToString(), null, _layoutDefinition)
			}));
		}

		string Localise(string id, string defaultValue) => Manager.CurrentLocalisation?.FetchValue(id, defaultValue) ?? defaultValue;

		Dictionary<string, string> FetchOptions(string key)
		{
			var options = new Dictionary<string, string>();
			foreach (var option in Manager.FetchConfigurationValue(key).CsvSplit(StringSplitOptions.RemoveEmptyEntries))
				options[option.SubstringBefore("=")] = option.SubstringAfter("=");
			return options;
		}

		async Task OpenMessageAsync(string id)
		{
			try
			{
				await Manager.LoadMessageProcessorAsync(new Dictionary<string, string> { { "Action", "Open" }, { "Id", id } });
			}
			catch (Exception ex)
			{
				Manager.Log(ex);
				await Manager.DisplayLocalisedAlertAsync(Manager.CurrentLocalisation, "Messages.FailedToOpenMessage");
			}
		}

		/// <summary>
		/// Opens the form of a "form=package" configuration with the given action (Create or
		/// Settings), starting the package's download when it is not here yet.
		/// </summary>
		async Task LoadFormAsync(string action, string configuration)
		{
			try
			{
				var form = configuration.SubstringBefore("=");
				var package = configuration.SubstringAfter("=");
				Manager.DownloadConfigurationPackage(package);
				var version = Manager.ResolveConfigurationPackageVersion(package);
				if (version == null)
				{
					await Manager.DisplayAlertAsync(Manager.CurrentLocalisation, $"Missing configuration package {package} for form {form}");
					return;
				}
				await Manager.LoadMessageProcessorAsync(new Dictionary<string, string> { { "Action", action }, { "Form", form }, { "ConfigurationPackage", version } });
			}
			catch (Exception ex)
			{
				Manager.Log(ex);
				await Manager.DisplayLocalisedAlertAsync(Manager.CurrentLocalisation, "Messages.FailedToCreateMessage");
			}
		}

		async Task ProcessHelpUriAsync(string uri)
		{
			try
			{
				await Xamarin.Essentials.Launcher.OpenAsync(uri);
			}
			catch (Exception ex)
			{
				Manager.Log(ex, $"Failed to open {uri}");
			}
		}

		#region Public properties

		public ICommand OpenMessageCommand { get; }
		public ICommand ClearSearchCommand { get; }
		public ICommand ShowSettingsCommand { get; }
		public ICommand ProcessHelpUriCommand { get; }
		public ICommand OpenShiftCommand { get; }
		public ICommand CreateMessageCommand { get; }
		public ICommand FilterCommand { get; }
		public ICommand SortCommand { get; }
		public ICommand SyncCommand { get; }

		public string Title { get; private set; }
		public bool IsSearchEnabled { get; private set; }
		public bool HasSettings => _settingsConfiguration.HasContent();
		public bool EnableShift => _shiftConfiguration.HasContent();
		public string ShiftIcon { get; private set; }
		public Dictionary<string, string> HelpUris { get; private set; }
		public Dictionary<string, string> CreateJobActions { get; private set; }
		public Dictionary<string, string> Sorts { get; private set; }

		Dictionary<string, string> _filters;

		public Dictionary<string, string> Filters
		{
			get => _filters;
			private set => SetProperty(ref _filters, value);
		}

		public ObservableCollection<MessageManagerLayout> FilteredLayouts
		{
			get => _filteredLayouts;
			private set => SetProperty(ref _filteredLayouts, value);
		}

		public string CurrentSearch
		{
			get => _currentSearch;
			set
			{
				if (SetProperty(ref _currentSearch, value))
					Refresh();
			}
		}

		public string SettingsLabel => Localise("MessageManager.Settings", "Settings");
		public string HelpLabel => Localise("MessageManager.Help", "Help");
		public string ShiftLabel => Localise("MessageManager.Shift", "Shift");
		public string CreateLabel => Localise("MessageManager.Create", "Create");
		public string FilterLabel => Localise("MessageManager.Filter", "Filter");
		public string SortLabel => Localise("MessageManager.Sort", "Sort");
		public string SyncLabel => Localise("MessageManager.Sync", "Sync");

		#endregion
	}
}
