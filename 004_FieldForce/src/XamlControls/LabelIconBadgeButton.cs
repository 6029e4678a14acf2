using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    using Binding = Xamarin.Forms.Binding;
    /// <summary>
    /// A LabelIconButton with a badge after its text showing Number; no badge when it is empty.
    /// </summary>
    public class LabelIconBadgeButton : LabelIconButton
    {
        public static readonly BindableProperty NumberProperty = BindableProperty.Create(nameof(Number), typeof(string), typeof(LabelIconBadgeButton), propertyChanged: (s, o, n) => ((LabelIconBadgeButton)s)._badge.IsVisible = !string.IsNullOrEmpty((string)n));

        readonly Label _badge = new Label { VerticalTextAlignment = TextAlignment.Center, HorizontalOptions = LayoutOptions.End, FontAttributes = FontAttributes.Bold, IsVisible = false };

        public LabelIconBadgeButton()
        {
            _badge.SetBinding(Label.TextProperty, new Binding(nameof(Number), source: this));
            _badge.SetBinding(Label.TextColorProperty, new Binding(nameof(ForegroundColor), source: this));
            var text = Content;
            text.HorizontalOptions = LayoutOptions.FillAndExpand;
            Content = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { text, _badge } };
        }

        public string Number { get => (string)GetValue(NumberProperty); set => SetValue(NumberProperty, value); }
    }
}
