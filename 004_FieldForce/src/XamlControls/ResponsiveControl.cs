using FieldForce.Core;
using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    /// <summary>
    /// Where a ResponsiveControl puts its label: Auto beside the content from SnapWidth up and
    /// above it below that, or always Expanded (beside) or Collapsed (above).
    /// </summary>
    public enum ResponsiveMode
    {
        Auto,
        Expanded,
        Collapsed
    }

    /// <summary>
    /// A label and its content: side by side, the label LabelWidth wide, or stacked when narrow.
    /// </summary>
    [ContentProperty(nameof(Content))]
    public class ResponsiveControl : Grid
    {
        public static readonly BindableProperty LabelProperty = Create(nameof(Label), typeof(string), null);
        public static readonly BindableProperty TextColorProperty = Create(nameof(TextColor), typeof(Color), Color.Default);
        public static readonly BindableProperty ContentProperty = Create(nameof(Content), typeof(View), null);
        public static readonly BindableProperty ResponsiveModeProperty = Create(nameof(ResponsiveMode), typeof(ResponsiveMode), ResponsiveMode.Auto);
        public static readonly BindableProperty LabelWidthProperty = Create(nameof(LabelWidth), typeof(double), 200d);
        public static readonly BindableProperty SnapWidthProperty = Create(nameof(SnapWidth), typeof(double), 770d);
        public static readonly BindableProperty ExpandedLabelAlignmentProperty = Create(nameof(ExpandedLabelAlignment), typeof(TextAlignment), TextAlignment.End);
        public static readonly BindableProperty CollapsedLabelAlignmentProperty = Create(nameof(CollapsedLabelAlignment), typeof(TextAlignment), TextAlignment.Start);

        static BindableProperty Create(string name, System.Type type, object defaultValue) =>
            BindableProperty.Create(name, type, typeof(ResponsiveControl), defaultValue, propertyChanged: (s, o, n) => s.Cast<ResponsiveControl>().UpdateLayout());

        readonly Label _label = new Label { VerticalTextAlignment = TextAlignment.Center, Margin = new Thickness(13, 0) };
        View _content;

        public ResponsiveControl()
        {
            ColumnSpacing = 0;
            RowSpacing = 0;
            ColumnDefinitions = new ColumnDefinitionCollection { new ColumnDefinition { Width = 0 }, new ColumnDefinition() };
            RowDefinitions = new RowDefinitionCollection { new RowDefinition { Height = GridLength.Auto }, new RowDefinition { Height = GridLength.Auto } };
            Children.Add(_label);
            SizeChanged += (s, e) => UpdateLayout();
        }

        public string Label { get => (string)GetValue(LabelProperty); set => SetValue(LabelProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public View Content { get => (View)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
        public ResponsiveMode ResponsiveMode { get => (ResponsiveMode)GetValue(ResponsiveModeProperty); set => SetValue(ResponsiveModeProperty, value); }
        public double LabelWidth { get => (double)GetValue(LabelWidthProperty); set => SetValue(LabelWidthProperty, value); }
        public double SnapWidth { get => (double)GetValue(SnapWidthProperty); set => SetValue(SnapWidthProperty, value); }
        public TextAlignment ExpandedLabelAlignment { get => (TextAlignment)GetValue(ExpandedLabelAlignmentProperty); set => SetValue(ExpandedLabelAlignmentProperty, value); }
        public TextAlignment CollapsedLabelAlignment { get => (TextAlignment)GetValue(CollapsedLabelAlignmentProperty); set => SetValue(CollapsedLabelAlignmentProperty, value); }

        void UpdateLayout()
        {
            if (_content != Content)
            {
                if (_content != null)
                    Children.Remove(_content);
                _content = Content;
                if (_content != null)
                    Children.Add(_content);
            }

            var expanded = ResponsiveMode == ResponsiveMode.Expanded || ResponsiveMode == ResponsiveMode.Auto && Width >= SnapWidth;
            _label.Text = Label;
            _label.TextColor = TextColor;
            _label.HorizontalTextAlignment = expanded ? ExpandedLabelAlignment : CollapsedLabelAlignment;
            // A label with no text takes no room when stacked; beside the content its column
            // still lines the content up with the labelled rows.
            _label.IsVisible = expanded || !string.IsNullOrEmpty(Label);
            var width = new GridLength(expanded ? LabelWidth : 0);
            if (!ColumnDefinitions[0].Width.Equals(width))
                ColumnDefinitions[0].Width = width;
            SetColumnSpan(_label, expanded ? 1 : 2);
            if (_content != null)
            {
                SetColumn(_content, expanded ? 1 : 0);
                SetColumnSpan(_content, expanded ? 1 : 2);
                SetRow(_content, expanded ? 0 : 1);
            }
        }
    }
}
