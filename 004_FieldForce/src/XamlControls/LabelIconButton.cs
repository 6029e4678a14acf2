using FieldForce.Core;
using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    using Binding = Xamarin.Forms.Binding;
    /// <summary>
    /// A ContentButton showing a line of text. IsNarrow makes it shorter, IsTransparent drops its
    /// background, and HideMenu closes the chrome's menu on a tap. Icon names a glyph; no icon
    /// font is bundled, so only the text is drawn.
    /// </summary>
    public class LabelIconButton : ContentButton
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(LabelIconButton));
        public static readonly BindableProperty IconProperty = BindableProperty.Create(nameof(Icon), typeof(string), typeof(LabelIconButton));
        public static readonly BindableProperty TextAlignmentProperty = BindableProperty.Create(nameof(TextAlignment), typeof(TextAlignment), typeof(LabelIconButton), TextAlignment.Start);
        public static readonly BindableProperty HideMenuProperty = BindableProperty.Create(nameof(HideMenu), typeof(bool), typeof(LabelIconButton), false);
        public static readonly BindableProperty IsNarrowProperty = BindableProperty.Create(nameof(IsNarrow), typeof(bool), typeof(LabelIconButton), false, propertyChanged: (s, o, n) => s.Cast<LabelIconButton>().UpdatePadding());
        public static readonly BindableProperty IsTransparentProperty = BindableProperty.Create(nameof(IsTransparent), typeof(bool), typeof(LabelIconButton), false, propertyChanged: (s, o, n) => s.Cast<LabelIconButton>().OnPropertyChanged(nameof(BackgroundColor)));

        public LabelIconButton()
        {
            var label = new Label { VerticalTextAlignment = TextAlignment.Center };
            label.SetBinding(Label.TextProperty, new Binding(nameof(Text), source: this));
            label.SetBinding(Label.HorizontalTextAlignmentProperty, new Binding(nameof(TextAlignment), source: this));
            label.SetBinding(Label.TextColorProperty, new Binding(nameof(ForegroundColor), source: this));
            label.SetBinding(OpacityProperty, new Binding(nameof(FadeValue), source: this));
            Content = label;
            Margin = new Thickness(13, 0);
            UpdatePadding();
        }

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public string Icon { get => (string)GetValue(IconProperty); set => SetValue(IconProperty, value); }
        public TextAlignment TextAlignment { get => (TextAlignment)GetValue(TextAlignmentProperty); set => SetValue(TextAlignmentProperty, value); }
        public bool HideMenu { get => (bool)GetValue(HideMenuProperty); set => SetValue(HideMenuProperty, value); }
        public bool IsNarrow { get => (bool)GetValue(IsNarrowProperty); set => SetValue(IsNarrowProperty, value); }
        public bool IsTransparent { get => (bool)GetValue(IsTransparentProperty); set => SetValue(IsTransparentProperty, value); }

        void UpdatePadding() => Padding = IsNarrow ? new Thickness(12, 6) : new Thickness(12, 14);

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == nameof(BackgroundColor) && IsTransparent && BackgroundColor != Color.Transparent)
                BackgroundColor = Color.Transparent;
        }

        public override void Tapped()
        {
            if (HideMenu && Manager != null)
                Manager.IsMenuShown = false;
            base.Tapped();
        }
    }
}
