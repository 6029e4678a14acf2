using System.Windows.Input;
using FieldForce.Core;
using FieldForce.Model;
using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    /// <summary>
    /// A tappable frame around any content, coloured from the branding: item colours (header
    /// colours with IsHeader), highlight colours while highlighted; InvertColor swaps the two.
    /// Colours set on the button win over the branding. The content follows ForegroundColor, and
    /// FadeValue, which is 1 while the button is held down and 0 otherwise.
    /// </summary>
    public class ContentButton : ContentView, IButton
    {
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(ContentButton));
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(ContentButton));
        public static readonly BindableProperty ManagerProperty = BindableProperty.Create(nameof(Manager), typeof(Manager), typeof(ContentButton));
        public static readonly BindableProperty HideInfoProperty = BindableProperty.Create(nameof(HideInfo), typeof(bool), typeof(ContentButton), false);
        public static readonly BindableProperty BrandingProperty = Create<Branding>(nameof(Branding), null);
        public static readonly BindableProperty ItemBackgroundColorProperty = Create(nameof(ItemBackgroundColor), Color.Default);
        public static readonly BindableProperty ItemForegroundColorProperty = Create(nameof(ItemForegroundColor), Color.Default);
        public static readonly BindableProperty HighlightBackgroundColorProperty = Create(nameof(HighlightBackgroundColor), Color.Default);
        public static readonly BindableProperty HighlightForegroundColorProperty = Create(nameof(HighlightForegroundColor), Color.Default);
        public static readonly BindableProperty InvertColorProperty = Create(nameof(InvertColor), false);
        public static readonly BindableProperty IsHighlightedProperty = Create(nameof(IsHighlighted), false);
        public static readonly BindableProperty IsHeaderProperty = Create(nameof(IsHeader), false);
        public static readonly BindableProperty ForegroundColorProperty = BindableProperty.Create(nameof(ForegroundColor), typeof(Color), typeof(ContentButton), Color.Default);
        public static readonly BindableProperty FadeValueProperty = BindableProperty.Create(nameof(FadeValue), typeof(double), typeof(ContentButton), 0d);

        static BindableProperty Create<T>(string name, T defaultValue) =>
            BindableProperty.Create(name, typeof(T), typeof(ContentButton), defaultValue, propertyChanged: (s, o, n) => ((ContentButton)s).UpdateColors());

        public ContentButton()
        {
            GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(Tapped) });
        }

        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }
        public Manager Manager { get => (Manager)GetValue(ManagerProperty); set => SetValue(ManagerProperty, value); }
        public bool HideInfo { get => (bool)GetValue(HideInfoProperty); set => SetValue(HideInfoProperty, value); }
        public Branding Branding { get => (Branding)GetValue(BrandingProperty); set => SetValue(BrandingProperty, value); }
        public Color ItemBackgroundColor { get => (Color)GetValue(ItemBackgroundColorProperty); set => SetValue(ItemBackgroundColorProperty, value); }
        public Color ItemForegroundColor { get => (Color)GetValue(ItemForegroundColorProperty); set => SetValue(ItemForegroundColorProperty, value); }
        public Color HighlightBackgroundColor { get => (Color)GetValue(HighlightBackgroundColorProperty); set => SetValue(HighlightBackgroundColorProperty, value); }
        public Color HighlightForegroundColor { get => (Color)GetValue(HighlightForegroundColorProperty); set => SetValue(HighlightForegroundColorProperty, value); }
        public bool InvertColor { get => (bool)GetValue(InvertColorProperty); set => SetValue(InvertColorProperty, value); }
        public bool IsHighlighted { get => (bool)GetValue(IsHighlightedProperty); set => SetValue(IsHighlightedProperty, value); }
        public bool IsHeader { get => (bool)GetValue(IsHeaderProperty); set => SetValue(IsHeaderProperty, value); }
        public Color ForegroundColor { get => (Color)GetValue(ForegroundColorProperty); set => SetValue(ForegroundColorProperty, value); }
        public double FadeValue { get => (double)GetValue(FadeValueProperty); set => SetValue(FadeValueProperty, value); }

        void UpdateColors()
        {
            var branding = Branding;
            if (branding == null)
                return;
            var highlighted = IsHighlighted != InvertColor;
            BackgroundColor = highlighted
                ? Pick(HighlightBackgroundColor, branding.HighlightBackground)
                : Pick(ItemBackgroundColor, IsHeader ? branding.HeaderBackground : branding.ItemBackground);
            ForegroundColor = highlighted
                ? Pick(HighlightForegroundColor, branding.HighlightForeground)
                : Pick(ItemForegroundColor, IsHeader ? branding.HeaderForeground : branding.ItemForeground);
        }

        static Color Pick(Color set, Color branded) => set == Color.Default ? branded : set;

        /// <summary>
        /// Runs Command with CommandParameter, closing the info panel first when HideInfo is set.
        /// </summary>
        public virtual void Tapped()
        {
            TriggerHide();
            if (Command?.CanExecute(CommandParameter) == true)
                Command.Execute(CommandParameter);
        }

        protected void TriggerHide()
        {
            if (HideInfo && Manager != null)
                Manager.IsInfoShown = false;
        }

        public void Down() => FadeValue = 1;

        public void Up() => FadeValue = 0;
    }
}
