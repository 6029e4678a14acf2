using FieldForce.Core;

namespace FieldForce.Controls
{
    /// <summary>
    /// A text entry bound to DataSource; multi-line when IsMultiline.
    /// </summary>
    [Expose(typeof(Control))]
    public class Text : Control
    {
        string _value;
        bool _isMultiline;

        public Text(Manager manager) : base(manager)
        {
        }

        protected override void Initialise()
        {
            DataSource = PrefixDataSource(Definition.AttributeValue("DataSource"));
            CreateLocalisationBinding(() => Label, Definition.AttributeValue("LocalisationId", Definition.AttributeValue("DataSource")), Definition.AttributeValue("Label"));
            IsMultiline = Definition.AttributeValue("IsMultiline", false);
            IsReadOnly = Definition.AttributeValue("IsReadOnly", false);
            IsPassword = Definition.AttributeValue("IsPassword", false);
            MaxLength = Definition.AttributeValue("MaxLength", int.MaxValue);
            InputScope = Definition.AttributeValue("InputScope");
            CreateBinding(() => Value, DataSource);
        }

        public string DataSource { get; private set; }

        public string Value
        {
            get => _value;
            set => SetProperty(ref _value, value);
        }

        public bool IsMultiline
        {
            get => _isMultiline;
            set => SetProperty(ref _isMultiline, value);
        }

        public bool IsReadOnly { get; private set; }

        public bool IsPassword { get; private set; }

        public int MaxLength { get; private set; }

        /// <summary>
        /// The keyboard to type with (InputScopeConverter): Number, Email, Telephone, ...
        /// </summary>
        public string InputScope { get; private set; }
    }
}
