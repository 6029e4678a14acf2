using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    /// <summary>
    /// View that draws nothing: Value is true while Property1 equals Property2.
    /// </summary>
    public class EqualsBindingHub : View
    {
        public static readonly BindableProperty Property1Property = BindableProperty.Create(nameof(Property1), typeof(object), typeof(EqualsBindingHub), null, propertyChanged: (s, o, n) => ((EqualsBindingHub)s).Update());
        public static readonly BindableProperty Property2Property = BindableProperty.Create(nameof(Property2), typeof(object), typeof(EqualsBindingHub), null, propertyChanged: (s, o, n) => ((EqualsBindingHub)s).Update());
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(bool), typeof(EqualsBindingHub), true);

        public EqualsBindingHub()
        {
            IsVisible = false;
        }

        public object Property1 { get => GetValue(Property1Property); set => SetValue(Property1Property, value); }

        public object Property2 { get => GetValue(Property2Property); set => SetValue(Property2Property, value); }

        public bool Value { get => (bool)GetValue(ValueProperty); private set => SetValue(ValueProperty, value); }

        void Update() => Value = Equals(Property1, Property2);
    }
}
