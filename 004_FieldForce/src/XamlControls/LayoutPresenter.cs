using System.Collections.Generic;
using FieldForce.Model.Header;
using Xamarin.Forms;
using Layout = FieldForce.Model.Header.Layout;

namespace FieldForce.XamlControls
{
    using Binding = Xamarin.Forms.Binding;
    /// <summary>
    /// Shows a header layout on a grid of its rows and columns: fields (with their labels when
    /// shown), labels, shapes and nested layouts, each in its cell. Text and shapes take
    /// Foreground (ItemForeground when that is unset), faded toward HighlightForeground by
    /// FadeValue; a shape's own colour wins.
    /// </summary>
    public class LayoutPresenter : ContentView
    {
        public static readonly BindableProperty HeaderLayoutProperty = BindableProperty.Create(nameof(HeaderLayout), typeof(Layout), typeof(LayoutPresenter), null, propertyChanged: (s, o, n) => ((LayoutPresenter)s).Build());
        public static readonly BindableProperty ForegroundProperty = Create(nameof(Foreground), Color.Default);
        public static readonly BindableProperty ItemForegroundProperty = Create(nameof(ItemForeground), Color.Default);
        public static readonly BindableProperty HighlightForegroundProperty = Create(nameof(HighlightForeground), Color.Default);
        public static readonly BindableProperty FadeValueProperty = Create(nameof(FadeValue), 0d);

        static BindableProperty Create<T>(string name, T defaultValue) =>
            BindableProperty.Create(name, typeof(T), typeof(LayoutPresenter), defaultValue, propertyChanged: (s, o, n) => ((LayoutPresenter)s).UpdateColor());

        readonly List<Label> _labels = new List<Label>();
        readonly List<ShapeDisplay> _shapes = new List<ShapeDisplay>();

        public Layout HeaderLayout { get => (Layout)GetValue(HeaderLayoutProperty); set => SetValue(HeaderLayoutProperty, value); }
        public Color Foreground { get => (Color)GetValue(ForegroundProperty); set => SetValue(ForegroundProperty, value); }
        public Color ItemForeground { get => (Color)GetValue(ItemForegroundProperty); set => SetValue(ItemForegroundProperty, value); }
        public Color HighlightForeground { get => (Color)GetValue(HighlightForegroundProperty); set => SetValue(HighlightForegroundProperty, value); }
        public double FadeValue { get => (double)GetValue(FadeValueProperty); set => SetValue(FadeValueProperty, value); }

        void Build()
        {
            _labels.Clear();
            _shapes.Clear();
            var layout = HeaderLayout;
            if (layout == null)
            {
                Content = null;
                return;
            }
            var grid = new Grid { RowSpacing = 0, ColumnSpacing = 6 };
            foreach (var row in layout.Definition.Rows)
                grid.RowDefinitions.Add(new RowDefinition { Height = Length(row.Height, row.Unit) });
            foreach (var column in layout.Definition.Columns)
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = Length(column.Width, column.Unit) });
            foreach (var field in layout.Fields)
            {
                var value = Text(field, nameof(HeaderField.Value), field.Definition.FontSize, field.Definition.IsBold, field.Definition.IsItalic);
                View view = value;
                if (field.Definition.ShowLabel)
                    view = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { Text(field, nameof(HeaderField.Label), field.Definition.FontSize, false, false), value } };
                Add(grid, view, field.Definition);
            }
            foreach (var label in layout.Labels)
                Add(grid, Text(label, nameof(HeaderLabel.Label), label.Definition.FontSize, label.Definition.IsBold, label.Definition.IsItalic), label.Definition);
            foreach (var shape in layout.Shapes)
            {
                var display = new ShapeDisplay { BindingContext = shape, WidthRequest = shape.Definition.Width > 0 ? shape.Definition.Width : -1, HeightRequest = shape.Definition.Height > 0 ? shape.Definition.Height : -1 };
                display.SetBinding(ShapeDisplay.IconProperty, nameof(HeaderShape.Shape));
                _shapes.Add(display);
                Add(grid, display, shape.Definition);
            }
            foreach (var nested in layout.Layouts)
            {
                var presenter = new LayoutPresenter { HeaderLayout = nested };
                presenter.SetBinding(ForegroundProperty, new Binding(nameof(Foreground), source: this));
                presenter.SetBinding(ItemForegroundProperty, new Binding(nameof(ItemForeground), source: this));
                presenter.SetBinding(HighlightForegroundProperty, new Binding(nameof(HighlightForeground), source: this));
                presenter.SetBinding(FadeValueProperty, new Binding(nameof(FadeValue), source: this));
                Add(grid, presenter, nested.Definition);
            }
            Content = grid;
            UpdateColor();
        }

        Label Text(object item, string path, float fontSize, bool isBold, bool isItalic)
        {
            var label = new Label { BindingContext = item, FontSize = fontSize, FontAttributes = (isBold ? FontAttributes.Bold : 0) | (isItalic ? FontAttributes.Italic : 0) };
            label.SetBinding(Label.TextProperty, path);
            _labels.Add(label);
            return label;
        }

        static void Add(Grid grid, View view, HeaderDefinition definition)
        {
            view.HorizontalOptions = Options(definition.HorizontalAlignment);
            view.VerticalOptions = Options(definition.VerticalAlignment);
            Grid.SetRow(view, definition.Row);
            Grid.SetRowSpan(view, definition.RowSpan);
            Grid.SetColumn(view, definition.Column);
            Grid.SetColumnSpan(view, definition.ColumnSpan);
            grid.Children.Add(view);
        }

        static GridLength Length(int value, object unit)
        {
            switch (unit.ToString())
            {
                case "Pixel":
                    return new GridLength(value, GridUnitType.Absolute);
                case "Star":
                    return new GridLength(value, GridUnitType.Star);
                default:
                    return GridLength.Auto;
            }
        }

        static LayoutOptions Options(object alignment)
        {
            switch (alignment.ToString())
            {
                case "Left":
                case "Top":
                    return LayoutOptions.Start;
                case "Center":
                case "Centre":
                    return LayoutOptions.Center;
                case "Right":
                case "Bottom":
                    return LayoutOptions.End;
                default:
                    return LayoutOptions.Fill;
            }
        }

        void UpdateColor()
        {
            var from = Foreground == Color.Default ? ItemForeground : Foreground;
            var to = HighlightForeground == Color.Default ? from : HighlightForeground;
            var f = FadeValue;
            var color = from == Color.Default ? Color.Default : new Color(from.R + (to.R - from.R) * f, from.G + (to.G - from.G) * f, from.B + (to.B - from.B) * f, from.A + (to.A - from.A) * f);
            foreach (var label in _labels)
                label.TextColor = color;
            foreach (var shape in _shapes)
                shape.Foreground = ((HeaderShape)shape.BindingContext).Foreground ?? color;
        }
    }
}
