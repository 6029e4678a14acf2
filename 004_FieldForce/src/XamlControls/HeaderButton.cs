using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    using Binding = Xamarin.Forms.Binding;
    /// <summary>
    /// A chrome button: its Icon above a short Text, both in the button's ForegroundColor.
    /// </summary>
    public class HeaderButton : ContentButton
    {
        public static readonly BindableProperty IconProperty = BindableProperty.Create(nameof(Icon), typeof(string), typeof(HeaderButton));
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(HeaderButton));

        public HeaderButton()
        {
            HeightRequest = 50;
            IconDisplay = new ShapeDisplay { WidthRequest = 24, HeightRequest = 24, HorizontalOptions = LayoutOptions.Center };
            IconDisplay.SetBinding(ShapeDisplay.IconProperty, new Binding(nameof(Icon), source: this));
            IconDisplay.SetBinding(ShapeDisplay.ForegroundProperty, new Binding(nameof(ForegroundColor), source: this));
            var label = new Label { FontSize = 10, HorizontalTextAlignment = TextAlignment.Center };
            label.SetBinding(Label.TextProperty, new Binding(nameof(Text), source: this));
            label.SetBinding(Label.TextColorProperty, new Binding(nameof(ForegroundColor), source: this));
            Content = new StackLayout { Spacing = 0, Padding = new Thickness(6, 3), VerticalOptions = LayoutOptions.Center, Children = { IconDisplay, label } };
        }

        protected ShapeDisplay IconDisplay { get; }

        public string Icon { get => (string)GetValue(IconProperty); set => SetValue(IconProperty, value); }

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
    }
}
