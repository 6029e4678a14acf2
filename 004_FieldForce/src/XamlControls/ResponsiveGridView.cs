using System.Collections;
using System.Linq;
using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    /// <summary>
    /// A grid of one view per item of ItemsSource, made from ItemTemplate: as many columns as items
    /// ItemWidth wide fit in the width (at least one), filled row by row.
    /// </summary>
    public class ResponsiveGridView : Grid
    {
        public static readonly BindableProperty ItemWidthProperty = BindableProperty.Create(nameof(ItemWidth), typeof(double), typeof(ResponsiveGridView), 120d, propertyChanged: (s, o, n) => ((ResponsiveGridView)s).Arrange());
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(ResponsiveGridView), null, propertyChanged: (s, o, n) => ((ResponsiveGridView)s).Fill());
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(ResponsiveGridView), null, propertyChanged: (s, o, n) => ((ResponsiveGridView)s).Fill());

        int _columns;

        public ResponsiveGridView()
        {
            ColumnSpacing = 3;
            RowSpacing = 3;
        }

        public double ItemWidth { get => (double)GetValue(ItemWidthProperty); set => SetValue(ItemWidthProperty, value); }

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }

        public DataTemplate ItemTemplate { get => (DataTemplate)GetValue(ItemTemplateProperty); set => SetValue(ItemTemplateProperty, value); }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            if (Columns(width) != _columns)
                Arrange();
        }

        /// <summary>
        /// Makes the views of the items anew.
        /// </summary>
        void Fill()
        {
            Children.Clear();
            if (ItemsSource != null && ItemTemplate != null)
            {
                foreach (var item in ItemsSource)
                {
                    var template = ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, this) : ItemTemplate;
                    if (template.CreateContent() is View view)
                    {
                        view.BindingContext = item;
                        Children.Add(view);
                    }
                }
            }
            Arrange();
        }

        /// <summary>
        /// How many columns the items take in width: as many as fit, no more than there are items,
        /// at least one.
        /// </summary>
        int Columns(double width)
        {
            var fit = width > 0 && ItemWidth > 0 ? (int)((width + ColumnSpacing) / (ItemWidth + ColumnSpacing)) : 1;
            return System.Math.Max(1, System.Math.Min(fit, Children.Count));
        }

        /// <summary>
        /// Places the views in as many columns as fit.
        /// </summary>
        void Arrange()
        {
            _columns = Columns(Width);
            ColumnDefinitions.Clear();
            RowDefinitions.Clear();
            for (var column = 0; column < _columns; column++)
                ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            var children = Children.ToArray();
            for (var row = 0; row * _columns < children.Length; row++)
                RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            for (var i = 0; i < children.Length; i++)
            {
                SetColumn(children[i], i % _columns);
                SetRow(children[i], i / _columns);
            }
        }
    }
}
