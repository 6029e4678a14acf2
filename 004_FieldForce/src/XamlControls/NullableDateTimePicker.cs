using System;
using FieldForce.Core;
using FieldForce.Model;
using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    /// <summary>
    /// A date picker and a time picker side by side for one Value that may be unset. Picking a
    /// time first takes today's date; picking a date first takes midnight.
    /// </summary>
    public class NullableDateTimePicker : Grid
    {
        public static readonly BindableProperty ManagerProperty = BindableProperty.Create(nameof(Manager), typeof(Manager), typeof(NullableDateTimePicker), propertyChanged: (s, o, n) => ((NullableDateTimePicker)s).UpdatePickers());
        public static readonly BindableProperty BrandingProperty = BindableProperty.Create(nameof(Branding), typeof(Branding), typeof(NullableDateTimePicker), propertyChanged: (s, o, n) => ((NullableDateTimePicker)s).UpdatePickers());
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(DateTime?), typeof(NullableDateTimePicker), null, BindingMode.TwoWay, propertyChanged: (s, o, n) => ((NullableDateTimePicker)s).UpdatePickers());

        readonly NullableDatePicker _date = new NullableDatePicker();
        readonly NullableTimePicker _time = new NullableTimePicker();
        bool _isUpdating;

        public NullableDateTimePicker()
        {
            ColumnSpacing = 6;
            ColumnDefinitions = new ColumnDefinitionCollection { new ColumnDefinition(), new ColumnDefinition() };
            Children.Add(_date, 0, 0);
            Children.Add(_time, 1, 0);
            _date.PropertyChanged += (s, e) => OnPickerChanged(e.PropertyName);
            _time.PropertyChanged += (s, e) => OnPickerChanged(e.PropertyName);
        }

        public Manager Manager { get => (Manager)GetValue(ManagerProperty); set => SetValue(ManagerProperty, value); }
        public Branding Branding { get => (Branding)GetValue(BrandingProperty); set => SetValue(BrandingProperty, value); }

        /// <summary>
        /// The date and time of day picked; null when none is.
        /// </summary>
        public DateTime? Value { get => (DateTime?)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }

        void OnPickerChanged(string propertyName)
        {
            if (_isUpdating || propertyName != nameof(NullableDatePicker.Value))
                return;
            var date = _date.Value ?? (_time.Value == null ? (DateTime?)null : DateTime.SpecifyKind(DateTime.Today, DateTimeKind.Unspecified));
            Value = date?.Add(_time.Value ?? TimeSpan.Zero);
        }

        void UpdatePickers()
        {
            _isUpdating = true;
            try
            {
                _date.Manager = _time.Manager = Manager;
                _date.Branding = _time.Branding = Branding;
                _date.Value = Value?.Date;
                _time.Value = Value?.TimeOfDay;
            }
            finally
            {
                _isUpdating = false;
            }
        }
    }
}
