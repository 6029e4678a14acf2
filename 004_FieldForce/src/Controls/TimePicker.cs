using System;
using FieldForce.Core;

namespace FieldForce.Controls
{
    /// <summary>
    /// A time of day bound to DataSource; unset until one is picked.
    /// </summary>
    [Expose(typeof(Control))]
    public class TimePicker : Control
    {
        TimeSpan? _value;

        public TimePicker(Manager manager) : base(manager)
        {
        }

        protected override void Initialise()
        {
            DataSource = PrefixDataSource(Definition.AttributeValue("DataSource"));
            CreateLocalisationBinding(() => Label, Definition.AttributeValue("LocalisationId", Definition.AttributeValue("DataSource")), Definition.AttributeValue("Label"));
            CreateBinding(() => Value, DataSource, new Converters.TimeSpanConverter());
        }

        public string DataSource { get; private set; }

        public TimeSpan? Value
        {
            get => _value;
            set => SetProperty(ref _value, value);
        }
    }
}
