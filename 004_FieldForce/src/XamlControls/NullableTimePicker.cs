using System;
using FieldForce.Core;
using FieldForce.Model;
using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    /// <summary>
    /// A time picker whose Value may be unset: it then shows a dash (and offers the current minute), and picking a time sets it.
    /// In the branding's page foreground colour.
    /// </summary>
    public class NullableTimePicker : TimePicker
    {
        public static readonly BindableProperty ManagerProperty = BindableProperty.Create(nameof(Manager), typeof(Manager), typeof(NullableTimePicker));
        public static readonly BindableProperty BrandingProperty = BindableProperty.Create(nameof(Branding), typeof(Branding), typeof(NullableTimePicker), propertyChanged: (s, o, n) => ((NullableTimePicker)s).UpdateColors());
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(TimeSpan?), typeof(NullableTimePicker), null, BindingMode.TwoWay, propertyChanged: (s, o, n) => ((NullableTimePicker)s).UpdateTime());

        bool _isUpdating;

        public NullableTimePicker()
        {
            UpdateTime();
            // A device's picker tells nothing when the time already shown is chosen, so closing
            // it while unset takes that time.
            Unfocused += (s, e) =>
            {
                if (Value == null)
                    SetValue();
            };
        }

        public Manager Manager { get => (Manager)GetValue(ManagerProperty); set => SetValue(ManagerProperty, value); }
        public Branding Branding { get => (Branding)GetValue(BrandingProperty); set => SetValue(BrandingProperty, value); }

        /// <summary>
        /// The time of day picked; null when none is.
        /// </summary>
        public TimeSpan? Value { get => (TimeSpan?)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == TimeProperty.PropertyName)
                SetValue();
        }

        void SetValue()
        {
            if (!_isUpdating)
                Value = Time;
        }

        void UpdateTime()
        {
            _isUpdating = true;
            try
            {
                Time = Value ?? new TimeSpan(DateTime.Now.Hour, DateTime.Now.Minute, 0);
                Format = Value == null ? "'-'" : "t";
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
