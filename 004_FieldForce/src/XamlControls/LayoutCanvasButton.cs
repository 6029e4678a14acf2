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

        readonly LayoutPresenter _presenter = new LayoutPresenter { Margin = 6 };

        public LayoutCanvasButton()
        {
            Content = _presenter;
            PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(FadeValue))
                {
                    BackgroundColor = FadeValue > 0 ? HighlightBackground : Background;
                    _presenter.Foreground = FadeValue > 0 ? HighlightForeground : Foreground;
                }
            };
        }

        public Layout HeaderLayout { get => (Layout)GetValue(HeaderLayoutProperty); set => SetValue(HeaderLayoutProperty, value); }

        public new Color Background
        {
            get => ItemBackgroundColor;
            set
            {
                ItemBackgroundColor = value;
                BackgroundColor = value;
            }
        }

        public Color Foreground
        {
            get => ItemForegroundColor;
            set
            {
                ItemForegroundColor = value;
                _presenter.Foreground = value;
            }
        }

        public Color HighlightBackground { get => HighlightBackgroundColor; set => HighlightBackgroundColor = value; }

        public Color HighlightForeground { get => HighlightForegroundColor; set => HighlightForegroundColor = value; }
    }
}
