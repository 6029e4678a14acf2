/*
 * Lays out a vertical list with one view per item of a bound collection, creating each item's view
 * from a data template only once the stacked height reaches within 100 units past the viewport
 * end. Measuring stacks the views that exist and estimates the rest from their average height, so
 * the reported height grows as views get created. The parent scroll view reports scrolling through
 * NotifyScroll, which invalidates layout when the viewport passes the measured items. Source or
 * collection changes rebuild the item list, reusing views of items still present.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using FieldForce.Core;
using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    /// <summary>
    /// Without ParentScrollView the viewport end stays at its last value, initially zero, so only
    /// items starting within the first 100 units get views.
    /// </summary>
    public abstract class ListViewBase : Layout<View>, INotifyScroll
    {
        /// <summary>
        /// A change rewires the collection-change subscription and rebuilds the items.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(object), typeof(ListViewBase), null, BindingMode.TwoWay, propertyChanged: (s, o, n) => (s as ListViewBase).OnItemsSourceChanged(o, n));

        public object ItemsSource { get => GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }

        /// <summary>
        /// Returning null leaves the item without a view: it is still marked initialised, takes no
        /// height and is never retried.
        /// </summary>
        protected abstract DataTemplate FetchDataTemplateForItem(object item);

        /// <summary>
        /// Matches ItemsSource in enumeration order; null until ItemsSource is first set, so
        /// measure returns zero size and layout does nothing.
        /// </summary>
        private ItemView[] ItemViews { get; set; }

        private double CurrentViewportEnd { get; set; }

        public NotifyScrollView ParentScrollView { get; set; }

        /// <summary>
        /// Height of the measured views only, without the estimate; NotifyScroll and LayoutChildren
        /// compare against it.
        /// </summary>
        private double ItemsHeight { get; set; }

        private bool ItemsLoaded { get; set; }

        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            // Items are measured at the given width, so an infinite width yields a zero size.
            if (ItemViews is null || double.IsInfinity(widthConstraint))
            {
                return new SizeRequest(new Size(0, 0));
            }
            CalculatedWidth = widthConstraint;
            CurrentViewportEnd = ParentScrollView?.FetchViewportEnd(this) ?? CurrentViewportEnd;
            var height = 0.0;
            var forceInit = true;
            var measuredItemCount = 0;
            foreach (var itemView in ItemViews)
            {
                // The height before the item is checked, and once creation stops it stays off for
                // this pass. Example: viewport end 600 and items 200 tall: items starting at 0,
                // 200, 400 and 600 get views, while the next starts at 800 > 700 and does not.
                if (height > CurrentViewportEnd + 100)
                {
                    forceInit = false;
                }
                if (!itemView.Initialised & forceInit)
                {
                    var dataTemplate = FetchDataTemplateForItem(itemView.Item);
                    if (dataTemplate != null)
                    {
                        var view = dataTemplate.CreateContent().Cast<View>();
                        view.BindingContext = itemView.Item;
                        Children.Add(view);
                        itemView.View = view;
                    }
                    itemView.Initialised = true;
                }
                if (!(itemView.View is null))
                {
                    // A region never set has bottom 0, so a newly measured item never raises the
                    // flag; it is raised when an item ends higher than before, e.g. because it or
                    // an item above shrank.
                    var previousBottom = itemView.Region.Bottom;
                    var request = itemView.View.Measure(widthConstraint, double.PositiveInfinity, MeasureFlags.IncludeMargins);
                    var itemHeight = request.Request.Height;
                    var newBottom = height + itemHeight;
                    itemView.Region = new Rectangle(0, height, widthConstraint, itemHeight);
                    if (newBottom < previousBottom)
                    {
                        RequestScrollUpdate = true;
                    }
                    height += itemHeight;
                    measuredItemCount++;
                }
            }

            ItemsHeight = height;
            var numUninitialised = ItemViews.Count(i => !i.Initialised);
            ItemsLoaded = numUninitialised == 0;
            // Example: 4 measured views totalling 800 and 6 items not yet created give 800 + 200 *
            // 6 = 2000.
            if (measuredItemCount > 0 && numUninitialised > 0)
            {
                var averageHeight = height / measuredItemCount;
                height += averageHeight * numUninitialised;
            }

            return new SizeRequest(new Size(widthConstraint, height + new System.Random().NextDouble()));
        }

        private double CalculatedWidth { get; set; }

        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            if (ItemViews is null)
            {
                return;
            }
            // UpdateItems sets CalculatedWidth to -1 to force this; it also remeasures when
            // unloaded items remain and the measured ones don't fill the given height.
            if (width != CalculatedWidth || (!ItemsLoaded && ItemsHeight < height))
            {
                OnMeasure(width, double.PositiveInfinity);
            }
            foreach (var itemView in ItemViews)
            {
                if (!(itemView.View is null))
                {
                    try
                    {
                        LayoutChildIntoBoundingRegion(itemView.View, itemView.Region);
                    }
                    catch (System.ArgumentOutOfRangeException) { }
                }
            }
            // After a shrink the parent is asked to refresh its scroll children once, and the flag
            // is cleared first.
            if (RequestScrollUpdate)
            {
                RequestScrollUpdate = false;
                ParentScrollView?.UpdateScrollChildren();
            }
        }

        /// <summary>
        /// Views are added inside OnMeasure; returning false keeps each add or remove from
        /// invalidating again, and UpdateItems invalidates once itself.
        /// </summary>
        protected override bool ShouldInvalidateOnChildAdded(View child) => false;

        protected override bool ShouldInvalidateOnChildRemoved(View child) => false;

        /// <summary>
        /// Layout is only invalidated when the viewport end passes the measured height, so
        /// scrolling within measured content creates nothing.
        /// </summary>
        public void NotifyScroll(double offset, double length)
        {
            CurrentViewportEnd = offset + length;
            if (CurrentViewportEnd > ItemsHeight)
            {
                InvalidateLayout();
            }
        }

        private class ItemView
        {
            public object Item { get; set; }

            public bool Initialised { get; set; }

            public View View { get; set; }

            public Rectangle Region { get; set; }
        }

        private void OnItemsSourceChanged(object oldValue, object newValue)
        {
            // The handler is detached from the old collection only if one was stored.
            if (oldValue is INotifyCollectionChanged oldValueNotifying
                && CollectionChangedHandler != null)
            {
                oldValueNotifying.CollectionChanged -= CollectionChangedHandler.Handler;
                CollectionChangedHandler = null;
            }

            if (newValue is INotifyCollectionChanged newValueNotifying)
            {
                CollectionChangedHandler = new WeakEventHandler<NotifyCollectionChangedEventArgs>(OnItemsSourceCollectionChanged);
                newValueNotifying.CollectionChanged += CollectionChangedHandler.Handler;
            }

            UpdateItems();
        }

        private WeakEventHandler<NotifyCollectionChangedEventArgs> CollectionChangedHandler { get; set; }

        private void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateItems();
        }

        private void UpdateItems()
        {
            // Items are matched by reference; each previous entry is removed once reused, so a
            // duplicated object reuses one view and later copies get fresh entries.
            var previousItemViews = ItemViews?.ToList();
            ItemViews = (ItemsSource as System.Collections.IEnumerable)?.OfType<object>().Select(o => new ItemView { Item = o }).ToArray() ?? new ItemView[] { };
            if (!(previousItemViews is null))
            {
                foreach (var itemView in ItemViews)
                {
                    var matching = previousItemViews.FirstOrDefault(i => i.Item == itemView.Item);
                    if (!(matching is null))
                    {
                        itemView.Initialised = matching.Initialised;
                        itemView.Region = matching.Region;
                        itemView.View = matching.View;
                        previousItemViews.Remove(matching);
                    }
                }
                // Views of items no longer in the source are removed from Children.
                foreach (var unused in previousItemViews)
                {
                    if (!(unused.View is null))
                    {
                        Children.Remove(unused.View);
                    }
                }
            }
            // -1 never equals a real width, so the next layout remeasures.
            CalculatedWidth = -1;
            InvalidateLayout();
        }

        private bool RequestScrollUpdate { get; set; }
    }
}
