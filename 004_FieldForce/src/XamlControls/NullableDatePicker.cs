using System;
using FieldForce.Core;
using FieldForce.Model;
using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    /// <summary>
    /// A date picker whose Value may be unset: it then shows a dash, and picking a date sets it.
    /// In the branding's page foreground colour.
    /// </summary>
    public class NullableDatePicker : DatePicker
    {
        public static readonly BindableProperty ManagerProperty = BindableProperty.Create(nameof(Manager), typeof(Manager), typeof(NullableDatePicker));
        public static readonly BindableProperty BrandingProperty = BindableProperty.Create(nameof(Branding), typeof(Branding), typeof(NullableDatePicker), propertyChanged: (s, o, n) => ((NullableDatePicker)s).UpdateColors());
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(DateTime?), typeof(NullableDatePicker), null, BindingMode.TwoWay, propertyChanged: (s, o, n) => ((NullableDatePicker)s).UpdateDate());

        bool _isUpdating;

        public NullableDatePicker()
        {
            UpdateDate();
            DateSelected += (s, e) => SetValue();
            // A device's picker tells nothing when the date already shown is chosen, so closing
            // it while unset takes that date.
            Unfocused += (s, e) =>
            {
                if (Value == null)
                    SetValue();
            };
        }

        public Manager Manager { get => (Manager)GetValue(ManagerProperty); set => SetValue(ManagerProperty, value); }
        public Branding Branding { get => (Branding)GetValue(BrandingProperty); set => SetValue(BrandingProperty, value); }

        /// <summary>
        /// The date picked, with no time of day; null when none is.
        /// </summary>
        public DateTime? Value { get => (DateTime?)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }

        void SetValue()
        {
            // Unspecified, as a typed or picked date is: a day on the wall calendar, not an instant.
            if (!_isUpdating)
                Value = DateTime.SpecifyKind(Date, DateTimeKind.Unspecified);
        }

        void UpdateDate()
        {
            _isUpdating = true;
            try
            {
                Date = Value?.Date ?? DateTime.Today;
                Format = Value == null ? "'-'" : "d";
            }
            finally
            {
                _isUpdating = false;
            }
        }

        void UpdateColors()
        {
            if (Branding != null)
                TextColor = Branding.PageForeground;
        }
    }
}
