using System;
using System.Linq;
using System.Windows.Input;
using FieldForce.Core;

namespace FieldForce.Controls
{
    /// <summary>
    /// Multiple choice: each option is a button that selects or unselects it; buttons select all
    /// and none. Value, the Imdb value of DataSource, is the selected options comma-separated, in
    /// the order of Options. Options come from the localised text of OptionsLocalisationId, else
    /// the Options attribute (comma-separated); with AllowAddOption the user can add options,
    /// which are kept under "{DataSource}.Options".
    /// </summary>
    [Expose(typeof(Control))]
    public class Selector : Control
    {
        string[] _fixedOptions = new string[0];
        string[] _addedOptions = new string[0];
        string[] _options = new string[0];
        string _value;
        string _addOptionValue;

        public Selector(Manager manager) : base(manager)
        {
            ToggleItemCommand = new RelayCommand<string>(ToggleItem);
            SelectAllCommand = new RelayCommand(() => Value = Options.Join());
            RemoveAllCommand = new RelayCommand(() => Value = string.Empty);
            AddOptionCommand = new RelayCommand(AddOption);
        }

        protected override void Initialise()
        {
            DataSource = PrefixDataSource(Definition.AttributeValue("DataSource"));
            CreateLocalisationBinding(() => Label, Definition.AttributeValue("LocalisationId", Definition.AttributeValue("DataSource")), Definition.AttributeValue("Label"));
            CreateLocalisationBinding(() => LocalisedOptions, Definition.AttributeValue("OptionsLocalisationId"));
            AllowAddOption = Definition.AttributeValue("AllowAddOption", false);
            if (AllowAddOption)
                CreateBinding(() => AddedOptions, DataSource + ".Options", new Converters.CsvSplitConverter(DataSource + ".Options"));
            CreateBinding(() => Value, DataSource);
        }

        public string DataSource { get; private set; }

        public bool AllowAddOption { get; private set; }

        /// <summary>
        /// Write-only: sets the fixed options from the localised CSV, or from the Options attribute
        /// when that is empty.
        /// </summary>
        public string LocalisedOptions
        {
            get => null;
            set
            {
                var options = (value.HasContent() ? value : Definition.AttributeValue("Options")).CsvSplit(StringSplitOptions.RemoveEmptyEntries);
                if (!options.SequenceEqual(_fixedOptions))
                {
                    _fixedOptions = options;
                    UpdateOptions();
                }
            }
        }

        /// <summary>
        /// The options the user has added.
        /// </summary>
        public string[] AddedOptions
        {
            get => _addedOptions;
            set
            {
                if (SetProperty(ref _addedOptions, value ?? new string[0]))
                    UpdateOptions();
            }
        }

        /// <summary>
        /// The fixed options, then the added ones.
        /// </summary>
        public string[] Options
        {
            get => _options;
            private set => SetProperty(ref _options, value);
        }

        /// <summary>
        /// The selected options, comma-separated.
        /// </summary>
        public string Value
        {
            get => _value;
            set => SetProperty(ref _value, value);
        }

        /// <summary>
        /// The text of the option to add.
        /// </summary>
        public string AddOptionValue
        {
            get => _addOptionValue;
            set => SetProperty(ref _addOptionValue, value);
        }

        /// <summary>
        /// Selects the option given as parameter, or unselects it when it is selected.
        /// </summary>
        public ICommand ToggleItemCommand { get; }

        public ICommand SelectAllCommand { get; }

        public ICommand RemoveAllCommand { get; }

        /// <summary>
        /// Adds AddOptionValue to the options, selected, and clears it.
        /// </summary>
        public ICommand AddOptionCommand { get; }

        void UpdateOptions()
        {
            var options = _fixedOptions.Union(_addedOptions).ToArray();
            if (!options.SequenceEqual(Options))
                Options = options;
        }

        string[] Selected => Value.CsvSplit(StringSplitOptions.RemoveEmptyEntries);

        void ToggleItem(string option)
        {
            if (option == null)
                return;
            var selected = Selected;
            var chosen = selected.Contains(option) ? selected.Except(new[] { option }) : selected.Union(new[] { option });
            // Kept in the order of Options; a selected value no longer among them stays at the end.
            Value = Options.Where(o => chosen.Contains(o)).Union(chosen).Join();
        }

        void AddOption()
        {
            var option = AddOptionValue?.Trim().Replace(",", " ");
            if (!option.HasContent())
                return;
            if (!Options.Contains(option))
                AddedOptions = AddedOptions.Union(new[] { option }).ToArray();
            if (!Selected.Contains(option))
                ToggleItem(option);
            AddOptionValue = null;
        }
    }
}
