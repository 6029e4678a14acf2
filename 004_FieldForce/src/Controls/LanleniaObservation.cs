/*
 * Edits one observation for an acceptance criterion, either as free text or by picking a response
 * option from ResponseLibrary.xml files. InitialiseAsync reads the step, criterion, equipment and
 * response type from parent Imdb records and loads the matching options. It then binds Value and
 * three persisted keys, and restores an earlier choice from the serialised option or from the
 * "file;id" reference. Selecting an option stores those keys and loads the option's field
 * controls. UpdateFormattedText, attached with AttachDelay, then builds the observation text from
 * the option's text lines and the current Imdb values. IsTextMode switches between free text and
 * option display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Xml.Linq;
using FieldForce.Binding;
using FieldForce.Core;
using FieldForce.Model;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace FieldForce.Controls
{
	[Expose(typeof(Control))]
	public class LanleniaObservation : Control
	{
		/// <summary>
		/// Placed on both sides of every substituted field value in FormattedText, so the display
		/// can tell inserted values apart from template text; Value receives the same text without
		/// it.
		/// </summary>
		public static readonly string Delimiter = "c3F_!@dNr7?kmMrH";

		private string? _formattedText;
		private bool _isTextMode;
		private bool _isObservationSelected;
		private string? _value;
		private string? _snippet;
		private string? _originalOption;
		private string? _serialisedResponseOption;
		private bool _isSnippet;
		private LanleniaResponseOption[]? _responseOptions;
		private Control[]? _responseOptionControls;

		public LanleniaObservation(Manager manager)
			: base(manager)
		{
			SelectResponseOptionCommand = new DebounceRelayCommand<LanleniaResponseOption>(SelectResponseOptionAsync);
			ShowEditTextCommand = new RelayCommand(ShowEditText);
			ShowResponseOptionSelectorCommand = new DebounceRelayCommand(ShowResponseOptionSelector);
		}

		protected override async Task InitialiseAsync()
		{
			CreateLocalisationBinding(() => Label, Definition.AttributeValue("LocalisationId"), Definition.AttributeValue(nameof(Label)));

			DataSource = PrefixDataSource(Definition.AttributeValue(nameof(DataSource)));

			// The relative paths read the step's Name, Equipment and ResponseType from two levels
			// up and the criterion's Name from one level up.
			InspectionStep = (string)Imdb[PrefixDataSource("../../Name")];
			AcceptanceCriteria = (string)Imdb[PrefixDataSource("../Name")];
			Equipment = (string)Imdb[PrefixDataSource("../../Equipment")];
			ResponseType = (string)Imdb[PrefixDataSource("../../ResponseType")];
			ISLibrary = Definition.AttributeValue(nameof(ISLibrary), "ISLibrary");

			// The client is the Imdb value stored under the key named by the ClientTemplateField
			// configuration setting.
			ResponseOptions = LoadResponseOptions(InspectionStep, AcceptanceCriteria, Equipment, ResponseType, Imdb[Manager.FetchConfigurationValue("ClientTemplateField")]);

			CreateBinding(() => Value, DataSource);
			CreateBinding(() => Snippet, DataSource + ".Snippet");
			CreateBinding(() => OriginalOption, DataSource + ".OriginalOption");
			CreateBinding(() => SerialisedResponseOption, DataSource + ".SerialisedResponseOption");

			// A serialised option takes precedence over the file;id reference. A failure to parse
			// or construct it is swallowed, which leaves no option selected.
			if (!string.IsNullOrEmpty(SerialisedResponseOption))
			{
				try
				{
					await SelectResponseOptionAsync(new LanleniaResponseOption(XElement.Parse(SerialisedResponseOption)));
				}
				catch
				{
				}
			}
			else if (!string.IsNullOrEmpty(OriginalOption))
			{
				var fields = OriginalOption!.Split(";");
				// The reference is matched against the same SourceFile and Id that
				// SelectResponseOptionAsync formats into OriginalOption; if nothing matches,
				// nothing is selected.
				var matchingOption = ResponseOptions.FirstOrDefault(ro => (ro.SourceFile == fields[0]) && (ro.Id == int.Parse(fields[1])));
				if (matchingOption != null)
				{
					await SelectResponseOptionAsync(matchingOption);
				}
			}

			// Opens in free text when there is no snippet and either no options exist or text is
			// already stored. For example, a saved free-text observation with options available
			// still opens as text.
			if (string.IsNullOrEmpty(Snippet) && (!ResponseOptions.Any() || !string.IsNullOrEmpty(Value)))
			{
				IsTextMode = true;
			}

			AttachDelay(UpdateFormattedText);
		}

		public LanleniaResponseOption ResponseOption { get; set; }

		private void UpdateFormattedText()
		{
			if (!IsTextMode && IsObservationSelected)
			{
				// Keeps text lines that have no DataSource, or whose Values include the current
				// Imdb value at that DataSource resolved against Prefix, and joins them with
				// newlines.
				var observationText = string.Join(Environment.NewLine, ResponseOption.Text.Where(t => t.DataSource.IsNullOrEmpty() || t.Values.Contains(Imdb.Get(PrefixDataSource(Prefix, t.DataSource)))).Select(t => t.Text));
				// The lazy match turns "#A# and #B#" into two fields, A and B. In option mode,
				// Value is recomputed from the template on every update.
				FormattedText = Regex.Replace(observationText, @"#(?<key>.+?)#", m => $"{Delimiter}{ProcessField(m.Groups[1].Value)}{Delimiter}");
				Value = Regex.Replace(observationText, @"#(?<key>.+?)#", m => ProcessField(m.Groups[1].Value));
			}
		}

		public string? FormattedText
		{
			get { return _formattedText; }
			set { SetProperty(ref _formattedText, value); }
		}

		private string? ProcessField(string key)
		{
			// A key such as Format(DateTime,dd/MM/yyyy,Visit) reads Visit from Imdb and formats it
			// with dd/MM/yyyy, returning the raw value if it does not parse. Any other key,
			// including other Format kinds, is looked up in Imdb as it stands.
			var formatMatch = Regex.Match(key, @"Format\((?<content>.*)\)");
			if (formatMatch.Success)
			{
				var formatOptions = formatMatch.Groups["content"].Value.CsvSplit();
				if (formatOptions[0] == "DateTime")
				{
					var sourceValue = Imdb.Get(PrefixDataSource(Prefix, formatOptions[2]));
					if (!DateTime.TryParse(sourceValue, out var sourceValueDateTime))
					{
						return sourceValue;
					}

					return sourceValueDateTime.ToString(formatOptions[1]);
				}
			}

			return Imdb.Get(PrefixDataSource(Prefix, key));
		}

		public ICommand SelectResponseOptionCommand { get; }

		private async Task SelectResponseOptionAsync(LanleniaResponseOption responseOption)
		{
			try
			{
				// The persisted keys are written before the controls load. If loading throws,
				// those keys already point at the new option, while ResponseOption and
				// IsObservationSelected keep their earlier values; the error is then logged and an
				// alert shown.
				Snippet = responseOption.Snippet;
				OriginalOption = string.Format("{0};{1}", responseOption.SourceFile, responseOption.Id);
				SerialisedResponseOption = responseOption.Serialise();
				ResponseOptionControls = await Control.LoadControlsAsync(MessageProcessor, Imdb, responseOption.FieldConfiguration.Elements(), Prefix);
				ResponseOption = responseOption;
				IsObservationSelected = true;
				IsSnippet = !string.IsNullOrEmpty(Snippet);
			}
			catch (Exception ex)
			{
				Manager.Log(ex, "Failed to select response option");
				await Manager.DisplayLocalisedAlertAsync(
					MessageProcessor.MessageProcessorViewModel.CurrentLocalisation,
					"Messages.FailedToSelectResponseOption");
			}
		}

		public ICommand ShowEditTextCommand { get; }

		private void ShowEditText()
		{
			IsTextMode = true;
		}

		public ICommand ShowResponseOptionSelectorCommand { get; }

		private async Task ShowResponseOptionSelector()
		{
			// Confirmation is asked only when text exists; answering No keeps the control in text
			// mode.
			if (!string.IsNullOrEmpty(Value))
			{
				if (!await Manager.DisplayLocalisedQueryAsync(
					MessageProcessor.MessageProcessorViewModel.CurrentLocalisation,
					"Messages.OverwriteObservation",
					"Messages.Yes",
					"Messages.No"))
				{
					return;
				}
			}

			IsTextMode = false;
		}

		private string? ISLibrary { get; set; }

		public string? DataSource { get; set; }

		public string? LocalisationId { get; set; }

		public string? Label { get; set; }

		public string? InspectionStep { get; set; }

		public string? AcceptanceCriteria { get; set; }

		public string? Equipment { get; set; }

		public string? ResponseType { get; set; }

		public bool IsTextMode
		{
			get => _isTextMode;
			set => SetProperty(ref _isTextMode, value);
		}

		public bool IsObservationSelected
		{
			get => _isObservationSelected;
			set => SetProperty(ref _isObservationSelected, value);
		}

		public string? Value
		{
			get => _value;
			set => SetProperty(ref _value, value);
		}

		public string? Snippet
		{
			get => _snippet;
			set => SetProperty(ref _snippet, value);
		}

		public string? OriginalOption
		{
			get => _originalOption;
			set => SetProperty(ref _originalOption, value);
		}

		public string? SerialisedResponseOption
		{
			get => _serialisedResponseOption;
			set => SetProperty(ref _serialisedResponseOption, value);
		}

		public bool IsSnippet
		{
			get => _isSnippet;
			set => SetProperty(ref _isSnippet, value);
		}

		public LanleniaResponseOption[]? ResponseOptions
		{
			get => _responseOptions;
			set => SetProperty(ref _responseOptions, value);
		}

		public Control[]? ResponseOptionControls
		{
			get => _responseOptionControls;
			set => SetProperty(ref _responseOptionControls, value);
		}

		private LanleniaResponseOption[] LoadResponseOptions(string inspectionStep, string acceptanceCriteria, string equipment, string responseType, string client)
		{
			// Six folders are read from general to specific: root, equipment, step, step with
			// equipment, step with criterion, and step with criterion and equipment. Their results
			// are appended in that order.
			var responseOptions = new List<LanleniaResponseOption>();

			responseOptions.AddRange(LoadResponseOptions(ISLibrary ?? "", responseType, equipment, client));
			responseOptions.AddRange(LoadResponseOptions(ISLibrary + "/EQ_" + equipment, responseType, equipment, client));
			responseOptions.AddRange(LoadResponseOptions(ISLibrary + "/IS_" + inspectionStep, responseType, equipment, client));
			responseOptions.AddRange(LoadResponseOptions(ISLibrary + "/IS_" + inspectionStep + "/EQ_" + equipment, responseType, equipment, client));
			responseOptions.AddRange(LoadResponseOptions(ISLibrary + "/IS_" + inspectionStep + "/AC_" + acceptanceCriteria, responseType, equipment, client));
			responseOptions.AddRange(LoadResponseOptions(ISLibrary + "/IS_" + inspectionStep + "/AC_" + acceptanceCriteria + "/EQ_" + equipment, responseType, equipment, client));

			return responseOptions.ToArray();
		}

		private IEnumerable<LanleniaResponseOption> LoadResponseOptions(string path, string responseType, string equipment, string client)
		{
			var responseOptions = new List<LanleniaResponseOption>();

			// A missing library file adds nothing.
			var libraryDocument = Manager.LoadConfigurationXElement(MessageProcessor.ConfigurationPackage, path + "/ResponseLibrary.xml");
			if (libraryDocument != null)
			{
				// The index counts only accepted responses and restarts for every file, so an
				// option is identified by its path together with this index.
				var index = 0;

				var responses = new List<XElement>();
				// Generic responses come before those of the step's response type. Both are
				// limited to entries with no Client or the current client, and each child of a
				// Response element becomes one candidate.
				responses.AddRange(
					libraryDocument.Elements("Response")
						.Where(rt => (rt.AttributeValue("Type") == "Generic") && (string.IsNullOrEmpty(rt.AttributeValue("Client")) || (rt.AttributeValue("Client") == client)))
						.SelectMany(r => r.Elements()));
				responses.AddRange(
					libraryDocument.Elements("Response")
						.Where(rt => (rt.AttributeValue("Type") == responseType) && (string.IsNullOrEmpty(rt.AttributeValue("Client")) || (rt.AttributeValue("Client") == client)))
						.SelectMany(r => r.Elements()));
				foreach (var response in responses)
				{
					var equipmentOptions = response.AttributeValue("Equipment").CsvSplit(StringSplitOptions.RemoveEmptyEntries);
					var equipmentExcludeOptions = response.AttributeValue("EquipmentExclude").CsvSplit(StringSplitOptions.RemoveEmptyEntries);
					// An Equipment list takes precedence: the response is kept only if the
					// equipment is listed. Otherwise an EquipmentExclude list drops it when
					// listed, and with neither list it is always kept. For example,
					// Equipment="Pump,Valve" skips equipment Fan.
					if (equipmentOptions.Any())
					{
						if (equipmentOptions.Contains(equipment))
						{
							responseOptions.Add(new LanleniaResponseOption(response, index++, path));
						}
					}
					else if (equipmentExcludeOptions.Any())
					{
						if (!equipmentExcludeOptions.Contains(equipment))
						{
							responseOptions.Add(new LanleniaResponseOption(response, index++, path));
						}
					}
					else
					{
						responseOptions.Add(new LanleniaResponseOption(response, index++, path));
					}
				}
			}

			return responseOptions;
		}
	}
}
