using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    /// <summary>
    /// A row of the items of ItemsSource, each shown by ItemTemplate with the item as its binding
    /// context. The views are made a batch at a time: the first batch at once, the next each time
    /// the scroll view it sits in is scrolled to within a viewport of the row's end.
    /// </summary>
    public class HorizontalLazyLoadingListView : StackLayout
    {
        const int BatchSize = 10;

        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(HorizontalLazyLoadingListView), null, propertyChanged: (s, o, n) => ((HorizontalLazyLoadingListView)s).OnItemsSourceChanged((IEnumerable)o, (IEnumerable)n));
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(HorizontalLazyLoadingListView), null, propertyChanged: (s, o, n) => ((HorizontalLazyLoadingListView)s).Reload());

        List<object> _items = new List<object>();
        ScrollView _scrollView;

        public HorizontalLazyLoadingListView()
        {
            Orientation = StackOrientation.Horizontal;
            Spacing = 6;
        }

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }

        public DataTemplate ItemTemplate { get => (DataTemplate)GetValue(ItemTemplateProperty); set => SetValue(ItemTemplateProperty, value); }

        protected override void OnParentSet()
        {
            base.OnParentSet();
            if (_scrollView != null)
                _scrollView.Scrolled -= OnScrolled;
            _scrollView = Parent as ScrollView;
            if (_scrollView != null)
                _scrollView.Scrolled += OnScrolled;
        }

        void OnItemsSourceChanged(IEnumerable oldItems, IEnumerable newItems)
        {
            if (oldItems is INotifyCollectionChanged oldCollection)
                oldCollection.CollectionChanged -= OnCollectionChanged;
            if (newItems is INotifyCollectionChanged newCollection)
                newCollection.CollectionChanged += OnCollectionChanged;
            Reload();
        }

        void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => Reload();

        void OnScrolled(object sender, ScrolledEventArgs e)
        {
            if (e.ScrollX + 2 * _scrollView.Width >= Width)
                LoadBatch();
        }

        /// <summary>
        /// Starts again from the first batch of the items.
        /// </summary>
        void Reload()
        {
            _items = ItemsSource?.Cast<object>().ToList() ?? new List<object>();
            Children.Clear();
            LoadBatch();
        }

        void LoadBatch()
        {
            if (ItemTemplate == null)
                return;
            foreach (var item in _items.Skip(Children.Count).Take(BatchSize).ToArray())
            {
                var template = ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, this) : ItemTemplate;
                if (template?.CreateContent() is View view)
                {
                    view.BindingContext = item;
                    Children.Add(view);
                }
            }
        }
    }
}
