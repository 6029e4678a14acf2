using System;
using System.Linq;
using System.Windows.Input;
using FieldForce.Core;

namespace FieldForce.Controls
{
    /// <summary>
    /// Single choice shown as a grid of buttons, each ItemWidth wide; the chosen one is
    /// highlighted in its own colours. Value, the Imdb value of DataSource, is the chosen option's
    /// Label. The options are the Option child elements (Label, LocalisationId, Foreground,
    /// Background), else the Options attribute (comma-separated).
    /// </summary>
    [Expose(typeof(Control))]
    public class ComboSelector : Control
    {
        string _value;

        public ComboSelector(Manager manager) : base(manager)
        {
            SetValueCommand = new RelayCommand<BrandedOption>(option => Value = option?.Label);
        }

        protected override void Initialise()
        {
            DataSource = PrefixDataSource(Definition.AttributeValue("DataSource"));
            CreateLocalisationBinding(() => Label, Definition.AttributeValue("LocalisationId", Definition.AttributeValue("DataSource")), Definition.AttributeValue("Label"));
            ItemWidth = Definition.AttributeValue("ItemWidth", 120d);
            var options = Definition.Elements("Option").Select(o => new BrandedOption(Manager, o, Imdb, Prefix)).ToArray();
            BrandedOptions = options.Length > 0 ? options : Definition.AttributeValue("Options").CsvSplit(StringSplitOptions.RemoveEmptyEntries).Select(o => new BrandedOption(o)).ToArray();
            CreateBinding(() => Value, DataSource);
        }

        public string DataSource { get; private set; }

        /// <summary>
        /// The width of one option's button; as many as fit go on a line.
        /// </summary>
        public double ItemWidth { get; private set; }

        public BrandedOption[] BrandedOptions { get; private set; }

        /// <summary>
        /// The chosen option's Label.
        /// </summary>
        public string Value
        {
            get => _value;
            set => SetProperty(ref _value, value);
        }

        /// <summary>
        /// Chooses the BrandedOption given as parameter.
        /// </summary>
        public ICommand SetValueCommand { get; }

        public override void Dispose()
        {
            foreach (var option in BrandedOptions ?? new BrandedOption[0])
                option.Dispose();
            base.Dispose();
        }
    }
}
