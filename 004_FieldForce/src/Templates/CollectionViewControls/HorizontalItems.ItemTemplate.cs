/*
 * Builds the view for each item of the horizontal list in code: a stack holding an equality hub, a
 * layout button that opens the item and a trash button that deletes it. The item loader finds the
 * "Items" element in a parent's name scope and passes it in. Bindings with that source read the
 * shared list model under "Value", while bindings without a source read the item from its binding
 * context. FindResource supplies the converters, looking in the control's own resources before the
 * application's.
 */
using System.Linq;
using FieldForce.XamlControls;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace FieldForce.Templates.CollectionViewControls
{
    using Binding = Xamarin.Forms.Binding;

    public partial class HorizontalItems
    {
        /// <summary>
        /// Builds one horizontal item: a filter highlight hub, the layout button and the delete button.
        /// </summary>
        /// <param name="items">The element named "Items" that holds the list's view model</param>
        private View LoadItemTemplate(object items)
        {
            StackLayout layout = new StackLayout();
            // Each call makes a fresh scope on its own stack, so every item can register the same
            // name "IsFilterHighlighted" without a clash.
            NameScope nameScope = new NameScope();
            NameScope.SetNameScope(layout, nameScope);

            EqualsBindingHub isFilterHighlighted = new EqualsBindingHub();
            ((INameScope)nameScope).RegisterName("IsFilterHighlighted", isFilterHighlighted);
            // StyleId takes the registered name only when nothing has set it already.
            if (isFilterHighlighted.StyleId == null)
                isFilterHighlighted.StyleId = "IsFilterHighlighted";

            layout.Margin = new Thickness(3);

            // The hub receives the list's current filter value and, below, the item's own Id as
            // its two properties.
            isFilterHighlighted.SetBinding(EqualsBindingHub.Property1Property, new Binding("Value.FilterValue", source: items));
            isFilterHighlighted.SetBinding(EqualsBindingHub.Property2Property, new Binding("Id"));
            layout.Children.Add(isFilterHighlighted);

            LayoutButton layoutButton = new LayoutButton();
            layoutButton.HorizontalOptions = LayoutOptions.FillAndExpand;
            // "." binds to the whole item, so the button gets the item as its header layout and,
            // below, as the open command's parameter.
            layoutButton.SetBinding(LayoutButton.HeaderLayoutProperty, new Binding("."));
            layoutButton.SetBinding(LayoutButton.OpenCommandProperty, new Binding("Value.OpenItemCommand", source: items));
            layoutButton.SetBinding(LayoutButton.OpenCommandParameterProperty, new Binding("."));
            layoutButton.SetBinding(LayoutButton.ManagerProperty, new Binding("Value.Manager", source: items));
            // The menu flag is set as a fixed nullable bool, not bound.
            layoutButton.SetValue(LayoutButton.ShowMenuProperty, (bool?)false);
            layout.Children.Add(layoutButton);

            ShapeButton deleteButton = new ShapeButton();
            // Visibility and height both follow Value.HideDelete through converters fetched by
            // key; the height converter also gets "50" as its parameter.
            deleteButton.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("Value.HideDelete", converter: (IValueConverter)FindResource("InverseConverter"), source: items));
            deleteButton.SetBinding(VisualElement.HeightRequestProperty,
                new Binding("Value.HideDelete", converter: (IValueConverter)FindResource("InverseSizeRequestConverter"),
                    converterParameter: "50", source: items));
            deleteButton.Margin = new Thickness(0, 6, 0, 0);
            deleteButton.SetBinding(ContentButton.CommandProperty, new Binding("Value.DeleteItemCommand", source: items));
            deleteButton.SetBinding(ContentButton.CommandParameterProperty, new Binding("."));
            deleteButton.SetBinding(ContentButton.ManagerProperty, new Binding("Value.Manager", source: items));
            deleteButton.SetBinding(ContentButton.BrandingProperty, new Binding("Value.Manager.Branding", source: items));
            deleteButton.SetValue(ShapeButton.IconProperty, "trash-alt");
            layout.Children.Add(deleteButton);

            return layout;
        }

        /// <summary>
        /// Builds the horizontal items of one card (the loader of the item template that
        /// CardTemplateLoader.LoadDataTemplate gives the list).
        /// </summary>
        private sealed partial class ItemTemplateLoader
        {
            internal object[] parentValues;
            internal HorizontalItems root;

            /// <summary>
            /// The card among parentValues holds the "Items" hub in its name scope; each item's
            /// bindings to the control go through it.
            /// </summary>
            internal object LoadDataTemplate()
            {
                // Each BindableObject among parentValues is checked for a name scope holding
                // "Items". Non-bindable values and objects without a scope are skipped, the first
                // hit wins, and items stays null when none is found.
                var items = parentValues.OfType<BindableObject>()
                    .Select(NameScope.GetNameScope)
                    .Select(scope => scope?.FindByName("Items"))
                    .FirstOrDefault(found => found != null);
                return root.LoadItemTemplate(items);
            }
        }

        private object FindResource(string key)
        {
            object value;
            // The control's own resources are searched first, so a key defined here overrides the
            // application's.
            if (TryGetValue(key, out value))
                return value;
            value = null;
            // Application.Current can be null, and then the result stays null. A null result
            // becomes a null converter after the cast in LoadItemTemplate.
            if (Application.Current != null)
                Application.Current.Resources.TryGetValue(key, out value);
            return value;
        }
    }
}
