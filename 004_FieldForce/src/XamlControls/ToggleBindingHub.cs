using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    /// <summary>
    /// View that draws nothing: Value is TrueValue while ToggleValue is true, else FalseValue.
    /// </summary>
    public class ToggleBindingHub : View
    {
        public static readonly BindableProperty ToggleValueProperty = BindableProperty.Create(nameof(ToggleValue), typeof(bool), typeof(ToggleBindingHub), false, propertyChanged: (s, o, n) => ((ToggleBindingHub)s).Update());
        public static readonly BindableProperty TrueValueProperty = BindableProperty.Create(nameof(TrueValue), typeof(object), typeof(ToggleBindingHub), null, propertyChanged: (s, o, n) => ((ToggleBindingHub)s).Update());
        public static readonly BindableProperty FalseValueProperty = BindableProperty.Create(nameof(FalseValue), typeof(object), typeof(ToggleBindingHub), null, propertyChanged: (s, o, n) => ((ToggleBindingHub)s).Update());
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(object), typeof(ToggleBindingHub), null);

        public ToggleBindingHub()
        {
            IsVisible = false;
        }

        public bool ToggleValue { get => (bool)GetValue(ToggleValueProperty); set => SetValue(ToggleValueProperty, value); }

        public object TrueValue { get => GetValue(TrueValueProperty); set => SetValue(TrueValueProperty, value); }

        public object FalseValue { get => GetValue(FalseValueProperty); set => SetValue(FalseValueProperty, value); }

        public object Value { get => GetValue(ValueProperty); private set => SetValue(ValueProperty, value); }

        void Update() => Value = ToggleValue ? TrueValue : FalseValue;
    }
}
