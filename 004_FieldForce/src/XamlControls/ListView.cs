using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    /// <summary>
    /// A column of the items of ItemsSource, each shown by ItemTemplate (a DataTemplate or a
    /// DataTemplateSelector) with the item as its binding context.
    /// </summary>
    public class ListView : StackLayout
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(System.Collections.IEnumerable), typeof(ListView), null, propertyChanged: (s, o, n) => BindableLayout.SetItemsSource((ListView)s, (System.Collections.IEnumerable)n));
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(ListView), null, propertyChanged: (s, o, n) => ((ListView)s).UpdateItemTemplate());

        public ListView()
        {
            Spacing = 0;
        }

        public System.Collections.IEnumerable ItemsSource { get => (System.Collections.IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }

        public DataTemplate ItemTemplate { get => (DataTemplate)GetValue(ItemTemplateProperty); set => SetValue(ItemTemplateProperty, value); }

        void UpdateItemTemplate()
        {
            if (ItemTemplate is DataTemplateSelector selector)
                BindableLayout.SetItemTemplateSelector(this, selector);
            else
                BindableLayout.SetItemTemplate(this, ItemTemplate);
        }
    }
}
