using Xamarin.Forms;
using Layout = FieldForce.Model.Header.Layout;

namespace FieldForce.XamlControls
{
    /// <summary>
    /// A button showing a header layout, in Background and Foreground, or the highlight colours
    /// while it is held down.
    /// </summary>
    public class LayoutCanvasButton : ContentButton
    {
        public static readonly BindableProperty HeaderLayoutProperty = BindableProperty.Create(nameof(HeaderLayout), typeof(Layout), typeof(LayoutCanvasButton), null, propertyChanged: (s, o, n) => ((LayoutCanvasButton)s)._presenter.HeaderLayout = (Layout)n);
        public static new readonly BindableProperty BackgroundProperty = Create(nameof(Background));
        public static readonly BindableProperty ForegroundProperty = Create(nameof(Foreground));
        public static readonly BindableProperty HighlightBackgroundProperty = Create(nameof(HighlightBackground));
        public static readonly BindableProperty HighlightForegroundProperty = Create(nameof(HighlightForeground));

        static BindableProperty Create(string name) =>
            BindableProperty.Create(name, typeof(Color), typeof(LayoutCanvasButton), Color.Default, propertyChanged: (s, o, n) => ((LayoutCanvasButton)s).UpdateColors());

        readonly LayoutPresenter _presenter = new LayoutPresenter { Margin = 6 };

        public LayoutCanvasButton()
        {
            Content = _presenter;
            PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(FadeValue))
                    UpdateColors();
            };
        }

        public Layout HeaderLayout { get => (Layout)GetValue(HeaderLayoutProperty); set => SetValue(HeaderLayoutProperty, value); }

        public new Color Background { get => (Color)GetValue(BackgroundProperty); set => SetValue(BackgroundProperty, value); }

        public Color Foreground { get => (Color)GetValue(ForegroundProperty); set => SetValue(ForegroundProperty, value); }

        public Color HighlightBackground { get => (Color)GetValue(HighlightBackgroundProperty); set => SetValue(HighlightBackgroundProperty, value); }

        public Color HighlightForeground { get => (Color)GetValue(HighlightForegroundProperty); set => SetValue(HighlightForegroundProperty, value); }

        void UpdateColors()
        {
            BackgroundColor = FadeValue > 0 ? HighlightBackground : Background;
            _presenter.Foreground = FadeValue > 0 ? HighlightForeground : Foreground;
        }
    }
}
