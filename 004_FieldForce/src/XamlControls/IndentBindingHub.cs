using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    /// <summary>
    /// View that draws nothing: Value is Text after four spaces for each step of Indent.
    /// </summary>
    public class IndentBindingHub : View
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(IndentBindingHub), null, propertyChanged: (s, o, n) => ((IndentBindingHub)s).Update());
        public static readonly BindableProperty IndentProperty = BindableProperty.Create(nameof(Indent), typeof(int), typeof(IndentBindingHub), 0, propertyChanged: (s, o, n) => ((IndentBindingHub)s).Update());
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(string), typeof(IndentBindingHub), null);

        public IndentBindingHub()
        {
            IsVisible = false;
        }

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }

        public int Indent { get => (int)GetValue(IndentProperty); set => SetValue(IndentProperty, value); }

        public string Value { get => (string)GetValue(ValueProperty); private set => SetValue(ValueProperty, value); }

        void Update() => Value = new string(' ', System.Math.Max(0, Indent) * 4) + Text;
    }
}
