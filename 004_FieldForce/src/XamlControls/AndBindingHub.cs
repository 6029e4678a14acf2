using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    /// <summary>
    /// View that draws nothing: Value is true while Property1 and Property2 are both true.
    /// </summary>
    public class AndBindingHub : View
    {
        public static readonly BindableProperty Property1Property = BindableProperty.Create(nameof(Property1), typeof(bool), typeof(AndBindingHub), false, propertyChanged: (s, o, n) => ((AndBindingHub)s).Update());
        public static readonly BindableProperty Property2Property = BindableProperty.Create(nameof(Property2), typeof(bool), typeof(AndBindingHub), false, propertyChanged: (s, o, n) => ((AndBindingHub)s).Update());
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(bool), typeof(AndBindingHub), false);

        public AndBindingHub()
        {
            IsVisible = false;
        }

        public bool Property1 { get => (bool)GetValue(Property1Property); set => SetValue(Property1Property, value); }

        public bool Property2 { get => (bool)GetValue(Property2Property); set => SetValue(Property2Property, value); }

        public bool Value { get => (bool)GetValue(ValueProperty); private set => SetValue(ValueProperty, value); }

        void Update() => Value = Property1 && Property2;
    }
}
