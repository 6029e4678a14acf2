using FieldForce.Core;

namespace FieldForce.Controls
{
    /// <summary>
    /// A read-only value of the message: the Imdb value of DataSource beside its label.
    /// </summary>
    [Expose(typeof(Control))]
    public class Display : Control
    {
        string _value;

        public Display(Manager manager) : base(manager)
        {
        }

        protected override void Initialise()
        {
            DataSource = PrefixDataSource(Definition.AttributeValue("DataSource"));
            CreateLocalisationBinding(() => Label, Definition.AttributeValue("LocalisationId", Definition.AttributeValue("DataSource")), Definition.AttributeValue("Label"));
            CreateBinding(() => Value, DataSource);
        }

        public string DataSource { get; private set; }

        public string Value
        {
            get => _value;
            set => SetProperty(ref _value, value);
        }
    }
}
