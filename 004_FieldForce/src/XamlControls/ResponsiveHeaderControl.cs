using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    /// <summary>
    /// A header and its content: the header beside the content (as wide as it needs) from
    /// SnapWidth up, above it when narrower.
    /// </summary>
    public class ResponsiveHeaderControl : Grid
    {
        const double SnapWidth = 770;

        public static readonly BindableProperty HeaderProperty = BindableProperty.Create(nameof(Header), typeof(View), typeof(ResponsiveHeaderControl), null, propertyChanged: (s, o, n) => ((ResponsiveHeaderControl)s).Replace((View)o, (View)n));
        public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(View), typeof(ResponsiveHeaderControl), null, propertyChanged: (s, o, n) => ((ResponsiveHeaderControl)s).Replace((View)o, (View)n));

        public ResponsiveHeaderControl()
        {
            ColumnSpacing = 0;
            RowSpacing = 0;
            ColumnDefinitions = new ColumnDefinitionCollection { new ColumnDefinition { Width = GridLength.Auto }, new ColumnDefinition() };
            RowDefinitions = new RowDefinitionCollection { new RowDefinition { Height = GridLength.Auto }, new RowDefinition { Height = GridLength.Auto } };
            SizeChanged += (s, e) => UpdateLayout();
        }

        public View Header { get => (View)GetValue(HeaderProperty); set => SetValue(HeaderProperty, value); }

        public View Content { get => (View)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }

        void Replace(View oldView, View newView)
        {
            if (oldView != null)
                Children.Remove(oldView);
            if (newView != null)
                Children.Add(newView);
            UpdateLayout();
        }

        void UpdateLayout()
        {
            var beside = Width >= SnapWidth;
            if (Header != null)
                SetColumnSpan(Header, beside ? 1 : 2);
            if (Content != null)
            {
                SetColumn(Content, beside ? 1 : 0);
                SetColumnSpan(Content, beside ? 1 : 2);
                SetRow(Content, beside ? 0 : 1);
            }
        }
    }
}
