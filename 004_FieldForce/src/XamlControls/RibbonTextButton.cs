using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    using Binding = Xamarin.Forms.Binding;
    /// <summary>
    /// A Ribbon's button that shows its Text after its Icon, in the item foreground of the
    /// Manager's branding, and runs Command with CommandParameter.
    /// </summary>
    public class RibbonTextButton : RibbonButton
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(RibbonTextButton));

        public RibbonTextButton()
        {
            WidthRequest = -1;
            var label = new Label { VerticalOptions = LayoutOptions.Center };
            label.SetBinding(Label.TextProperty, new Binding(nameof(Text), source: this));
            label.SetBinding(Label.TextColorProperty, new Binding("Manager.Branding.ItemForeground", source: this));
            var icon = Content;
            Content = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 6, Padding = new Thickness(10, 0), Children = { icon, label } };
        }

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
    }
}
