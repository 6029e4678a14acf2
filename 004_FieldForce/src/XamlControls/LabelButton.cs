using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    using Binding = Xamarin.Forms.Binding;

    /// <summary>
    /// A ContentButton showing a line of text, placed by HorizontalContentOptions.
    /// </summary>
    public class LabelButton : ContentButton
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(LabelButton));
        public static readonly BindableProperty HorizontalContentOptionsProperty = BindableProperty.Create(nameof(HorizontalContentOptions), typeof(LayoutOptions), typeof(LabelButton), LayoutOptions.Start);

        public LabelButton()
        {
            var label = new Label { VerticalOptions = LayoutOptions.Center, VerticalTextAlignment = TextAlignment.Center };
            label.SetBinding(Label.TextProperty, new Binding(nameof(Text), source: this));
            label.SetBinding(HorizontalOptionsProperty, new Binding(nameof(HorizontalContentOptions), source: this));
            label.SetBinding(Label.TextColorProperty, new Binding(nameof(ForegroundColor), source: this));
            Content = label;
            Padding = new Thickness(12, 10);
        }

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }

        public LayoutOptions HorizontalContentOptions { get => (LayoutOptions)GetValue(HorizontalContentOptionsProperty); set => SetValue(HorizontalContentOptionsProperty, value); }
    }
}
