/*
 * Builds, in code, the visual tree for one card of a horizontally scrolling list. Every binding
 * path starts with "Item", so each card reads from the "Item" member of the binding context it
 * inherits. The card stacks a title row with an add button, a search bar, a header control
 * wrapping a horizontal lazy-loading list, and a spacer. Converters are resolved by key, first
 * from root and then from application resources. Each list entry is built by an ItemTemplateLoader
 * that receives this card's ancestor chain and the same root.
 */
using FieldForce.Core;
using FieldForce.Effects;
using FieldForce.XamlControls;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.CollectionViewControls
{
    using Binding = Xamarin.Forms.Binding;

    public partial class HorizontalItems : global::Xamarin.Forms.ResourceDictionary
    {
        private sealed partial class CardTemplateLoader
        {
            internal object LoadDataTemplate()
            {
                // StackLayout stacks vertically by default, so children appear in the order they
                // are added: hub, title row, search grid, header, spacer. This instance is the
                // value returned to the template.
                var layout = new StackLayout();
                var nameScope = new NameScope();
                // Attaching the scope to the root layout lets names registered below be looked up
                // within this card only, separately from other cards built by the same template.
                NameScope.SetNameScope(layout, nameScope);

                var items = new BindingHub();
                ((INameScope)nameScope).RegisterName("Items", items);
                // StyleId is only filled in when it has no value yet, so a value the control
                // assigns for itself is kept.
                if (items.StyleId == null)
                {
                    items.StyleId = "Items";
                }
                // This is the only binding to the whole "Item" object, rather than one of its
                // members, apart from the spacer's height.
                items.SetBinding(BindingHub.ValueProperty, new Binding("Item"));
                layout.Children.Add(items);

                var titleRow = new StackLayout
                {
                    Margin = new Thickness(6, 3),
                    Orientation = StackOrientation.Horizontal
                };
                // Visibility and height request both follow HideHeader, through two different
                // converters looked up by key.
                titleRow.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("Item.HideHeader", converter: Converter("InverseConverter")));
                titleRow.SetBinding(VisualElement.HeightRequestProperty,
                    new Binding("Item.HideHeader", converter: Converter("InverseSizeRequestConverter")));

                var title = new Label
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Center
                };
                // Title text and colour are bound separately, so changes to the label or to the
                // branding each refresh on their own.
                title.SetBinding(Label.TextProperty, new Binding("Item.Label"));
                title.SetBinding(Label.TextColorProperty, new Binding("Item.Manager.Branding.PageForeground"));
                titleRow.Children.Add(title);

                var addButton = new ShapeButton
                {
                    HorizontalOptions = LayoutOptions.End
                };
                addButton.SetBinding(ContentButton.CommandProperty, new Binding("Item.CreateItemCommand"));
                addButton.SetBinding(ContentButton.ManagerProperty, new Binding("Item.Manager"));
                addButton.SetBinding(ContentButton.BrandingProperty, new Binding("Item.Manager.Branding"));
                // The icon is a fixed string set once rather than bound, so every card shows the
                // same add icon.
                addButton.SetValue(ShapeButton.IconProperty, "plus");
                addButton.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("Item.HideAdd", converter: Converter("InverseConverter")));
                // The string "50" is handed to the converter as its parameter for width and
                // height. It matches the fixed 50 by 50 size given to the clear button below.
                addButton.SetBinding(VisualElement.WidthRequestProperty,
                    new Binding("Item.HideAdd", converter: Converter("InverseSizeRequestConverter"), converterParameter: "50"));
                addButton.SetBinding(VisualElement.HeightRequestProperty,
                    new Binding("Item.HideAdd", converter: Converter("InverseSizeRequestConverter"), converterParameter: "50"));
                titleRow.Children.Add(addButton);
                layout.Children.Add(titleRow);

                var searchGrid = new Grid
                {
                    Margin = new Thickness(6, 3),
                    ColumnSpacing = 6
                };
                // Visibility takes IsSearchEnabled unconverted, while the height request passes
                // the same flag through SizeRequestConverter.
                searchGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("Item.LayoutAdaptor.IsSearchEnabled"));
                searchGrid.SetBinding(VisualElement.HeightRequestProperty,
                    new Binding("Item.LayoutAdaptor.IsSearchEnabled", converter: Converter("SizeRequestConverter")));
                // Three columns: Auto, star, Auto. The icon stays in the default column 0, the
                // entry goes in column 1 and takes the remaining width, and the clear button goes
                // in column 2.
                searchGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                searchGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                searchGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

                var searchIcon = new ShapeDisplay
                {
                    WidthRequest = 32,
                    HeightRequest = 32,
                    Margin = new Thickness(7)
                };
                searchIcon.SetValue(ShapeDisplay.IconProperty, "Find");
                searchIcon.SetBinding(ShapeDisplay.ForegroundProperty, new Binding("Item.Manager.Branding.PageForeground"));
                searchGrid.Children.Add(searchIcon);

                var searchEntry = new DelayEntry();
                searchEntry.SetBinding(DelayEntry.DelayTextProperty,
                    new Binding("Item.LayoutAdaptor.CurrentSearch", BindingMode.TwoWay));
                Grid.SetColumn(searchEntry, 1);
                searchEntry.SetBinding(VisualElement.BackgroundColorProperty, new Binding("Item.Manager.Branding.ItemBackground"));
                searchEntry.SetBinding(Entry.TextColorProperty, new Binding("Item.Manager.Branding.ItemForeground"));
                // The border colour is an attached property owned by BorderEffect, set here on the
                // entry like any other bindable property.
                searchEntry.SetBinding(BorderEffect.BorderColorProperty, new Binding("Item.Manager.Branding.ItemBorder"));
                searchGrid.Children.Add(searchEntry);

                var clearButton = new ShapeButton();
                clearButton.SetBinding(ContentButton.CommandProperty, new Binding("Item.LayoutAdaptor.ClearSearchCommand"));
                Grid.SetColumn(clearButton, 2);
                clearButton.SetBinding(ContentButton.ManagerProperty, new Binding("Item.Manager"));
                clearButton.SetBinding(ContentButton.BrandingProperty, new Binding("Item.Manager.Branding"));
                clearButton.SetValue(ShapeButton.IconProperty, "Clear");
                clearButton.WidthRequest = 50;
                clearButton.HeightRequest = 50;
                clearButton.HorizontalOptions = LayoutOptions.End;
                searchGrid.Children.Add(clearButton);
                layout.Children.Add(searchGrid);

                var header = new ResponsiveHeaderControl();

                var frozenLayoutButton = new LayoutButton
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                // The same FrozenLayout value serves both as the button's header layout and as the
                // parameter passed to OpenItemCommand.
                frozenLayoutButton.SetBinding(LayoutButton.HeaderLayoutProperty, new Binding("Item.FrozenLayout"));
                frozenLayoutButton.SetBinding(LayoutButton.OpenCommandProperty, new Binding("Item.OpenItemCommand"));
                frozenLayoutButton.SetBinding(LayoutButton.OpenCommandParameterProperty, new Binding("Item.FrozenLayout"));
                frozenLayoutButton.SetBinding(LayoutButton.ManagerProperty, new Binding("Item.Manager"));
                frozenLayoutButton.SetValue(LayoutButton.ShowMenuProperty, (bool?)false);
                frozenLayoutButton.Margin = new Thickness(6, 3);
                frozenLayoutButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("Item.HasFrozenLayout"));
                frozenLayoutButton.SetBinding(VisualElement.WidthRequestProperty,
                    new Binding("Item.HasFrozenLayout", converter: Converter("SizeRequestConverter")));
                frozenLayoutButton.SetBinding(VisualElement.HeightRequestProperty,
                    new Binding("Item.HasFrozenLayout", converter: Converter("SizeRequestConverter")));
                // The frozen-layout button fills the header control's Header slot. The scroll view
                // filled below goes into its Content slot.
                header.SetValue(ResponsiveHeaderControl.HeaderProperty, frozenLayoutButton);

                var scrollView = new NotifyScrollView
                {
                    Orientation = ScrollOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                Grid.SetColumn(scrollView, 2);

                var listView = new HorizontalLazyLoadingListView();
                listView.SetBinding(HorizontalLazyLoadingListView.ItemsSourceProperty, new Binding("Item.LayoutAdaptor.FilteredLayouts"));
                listView.Margin = new Thickness(12, 3);

                var itemTemplate = new DataTemplate();
                // The ancestor chain passed down is innermost first: itemTemplate, listView,
                // scrollView, header, layout, then this loader's own parentValues. Passing root
                // along means item templates resolve converters from the same dictionary.
                var itemLoader = new ItemTemplateLoader
                {
                    parentValues = Prepend(parentValues, itemTemplate, listView, scrollView, header, layout),
                    root = root
                };
                ((IDataTemplate)itemTemplate).LoadTemplate = itemLoader.LoadDataTemplate;
                // Assigning the DataTemplate's LoadTemplate to the loader's method means each
                // realized list item calls ItemTemplateLoader.LoadDataTemplate to build its
                // content.
                listView.SetValue(HorizontalLazyLoadingListView.ItemTemplateProperty, itemTemplate);

                scrollView.Content = listView;
                // The scroll view is given to the header only after its list and template are in
                // place, so the header receives a complete subtree.
                header.SetValue(ResponsiveHeaderControl.ContentProperty, scrollView);
                layout.Children.Add(header);

                var spacer = new BoxView();
                spacer.SetBinding(VisualElement.HeightRequestProperty,
                    new Binding("Item", converter: Converter("RandomHeightConverter")));
                layout.Children.Add(spacer);

                return layout;
            }

            /// <summary>
            /// Lookup order matters: a key found in root wins over one of the same name in
            /// Application.Current.Resources.
            /// </summary>
            private IValueConverter Converter(string key)
            {
                object value;
                if (root != null && root.TryGetValue(key, out value))
                {
                    // Using "as" means a key that exists but holds something other than a
                    // converter yields null instead of throwing.
                    return value as IValueConverter;
                }
                if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                {
                    return value as IValueConverter;
                }
                // A null converter makes the Binding pass the source value through unchanged.
                return null;
            }

            /// <summary>
            /// Places head before tail in one new array. For example, a head of 6 and a tail of 3
            /// give a length of 9, with head at indexes 0 to 5 and tail at 6 to 8.
            /// </summary>
            private static object[] Prepend(object[] tail, params object[] head)
            {
                // A null tail counts as empty, so the result is then just a copy of head.
                int tailLength = tail == null ? 0 : tail.Length;
                var result = new object[head.Length + tailLength];
                head.CopyTo(result, 0);
                if (tail != null)
                {
                    tail.CopyTo(result, head.Length);
                }
                return result;
            }
        }
    }
}
