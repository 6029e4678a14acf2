using System;
using FieldForce.Core;

namespace FieldForce.Controls
{
    /// <summary>
    /// A date and time of day bound to DataSource; unset until one is picked.
    /// </summary>
    [Expose(typeof(Control))]
    public class DateTimePicker : Control
    {
        DateTime? _value;

        public DateTimePicker(Manager manager) : base(manager)
        {
        }

        protected override void Initialise()
        {
            DataSource = PrefixDataSource(Definition.AttributeValue("DataSource"));
            CreateLocalisationBinding(() => Label, Definition.AttributeValue("LocalisationId", Definition.AttributeValue("DataSource")), Definition.AttributeValue("Label"));
            CreateBinding(() => Value, DataSource, new Converters.DateTimeConverter());
        }

        public string DataSource { get; private set; }

        public DateTime? Value
        {
            get => _value;
            set => SetProperty(ref _value, value);
        }
    }
}
