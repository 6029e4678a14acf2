using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    /// <summary>
    /// View that draws nothing: Value is Color, or FallbackColor while Color is not set
    /// (Color.Default).
    /// </summary>
    public class ColorBindingHub : View
    {
        public static readonly BindableProperty ColorProperty = BindableProperty.Create(nameof(Color), typeof(Color), typeof(ColorBindingHub), Color.Default, propertyChanged: (s, o, n) => ((ColorBindingHub)s).Update());
        public static readonly BindableProperty FallbackColorProperty = BindableProperty.Create(nameof(FallbackColor), typeof(Color), typeof(ColorBindingHub), Color.Default, propertyChanged: (s, o, n) => ((ColorBindingHub)s).Update());
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(Color), typeof(ColorBindingHub), Color.Default);

        public ColorBindingHub()
        {
            IsVisible = false;
        }

        public Color Color { get => (Color)GetValue(ColorProperty); set => SetValue(ColorProperty, value); }

        public Color FallbackColor { get => (Color)GetValue(FallbackColorProperty); set => SetValue(FallbackColorProperty, value); }

        public Color Value { get => (Color)GetValue(ValueProperty); private set => SetValue(ValueProperty, value); }

        void Update() => Value = Color == Color.Default ? FallbackColor : Color;
    }
}
