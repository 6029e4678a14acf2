/*
 * Shows a button that, when tapped, opens a popup with one section per bound menu group, each item
 * listed under its localised text. Choosing an item hides the popup and runs that item's own
 * command with an OptionIteration built from the item's parameter and the bound Iteration string.
 * Visibility and width follow how many groups are bound.
 */
using System.Linq;
using FieldForce.Core;
using FieldForce.Model;
using Xamarin.Forms;
using MenuItem = FieldForce.Model.MenuItem;

namespace FieldForce.XamlControls
{
    public class MenuGroupsIterationShapeButton : ShapeButton
    {
        public static readonly BindableProperty IterationProperty = BindableProperty.Create(nameof(Iteration), typeof(string), typeof(OptionsIterationShapeButton), null, BindingMode.TwoWay);
        /// <summary>
        /// A new ItemsSource rebuilds MenuGroups and recomputes visibility.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(object), typeof(OptionsIterationShapeButton), null, BindingMode.TwoWay, propertyChanged: (s, o, n) => (s as MenuGroupsIterationShapeButton).OnItemsSourceChanged());
        public static readonly BindableProperty LocalisationProperty = BindableProperty.Create(nameof(Localisation), typeof(Model.Localisation), typeof(OptionsIterationShapeButton), null, BindingMode.TwoWay);
        public static readonly BindableProperty IsVisibleWhenSingleProperty = BindableProperty.Create(nameof(IsVisibleWhenSingle), typeof(bool), typeof(OptionsIterationShapeButton), true, BindingMode.TwoWay, propertyChanged: (s, o, n) => (s as MenuGroupsIterationShapeButton).UpdateVisibility());

        public MenuGroupsIterationShapeButton() : base()
        {
            // Typed for MenuItem, matching the values of each group's dictionary passed to the
            // popup.
            TriggerCommand = new RelayCommand<MenuItem>(Trigger);
        }

        /// <summary>
        /// Nothing opens until both ItemsSource and Localisation are set.
        /// </summary>
        public override void Tapped()
        {
            if (MenuGroups is null)
            {
                return;
            }
            if (Localisation is null)
            {
                return;
            }
            var allPopups = new System.Collections.Generic.List<MenuGroup<MenuItem>>();
            foreach (var menuGroup in MenuGroups)
            {
                // Keyed by display text, so two items in one group with the same localised text
                // collapse into the later one.
                var dictionary = new System.Collections.Generic.Dictionary<string, MenuItem>();
                foreach (var item in menuGroup.Items)
                {
                    var text = Localisation.FetchValue(item.LocalisationId, item.Label);
                    dictionary[text] = item;
                }
                allPopups.Add(new MenuGroup<MenuItem>(dictionary, TriggerCommand, -1));
            }
            Manager.ShowPopupMenu(this, allPopups.ToArray());
        }

        private System.Windows.Input.ICommand TriggerCommand { get; }

        private void Trigger(MenuItem menuItem)
        {
            // The popup is hidden before the chosen item's command runs.
            TriggerHide();
            menuItem.Command.Execute(new OptionIteration(menuItem.Parameter, Iteration));
        }

        private void UpdateVisibility()
        {
            // Example: one group is visible when IsVisibleWhenSingle is true (1 > 0) and hidden
            // when false (1 > 1); no groups always hides.
            IsVisible = (MenuGroups?.Length ?? 0) > (IsVisibleWhenSingle ? 0 : 1);
            WidthRequest = IsVisible ? 50 : 0;
        }

        private void OnItemsSourceChanged()
        {
            // Elements that are not MenuGroup are dropped; a null or non-enumerable source gives
            // an empty array, which hides the button.
            MenuGroups = (ItemsSource as System.Collections.IEnumerable)?.OfType<MenuGroup>().ToArray() ?? new MenuGroup[] { };
            UpdateVisibility();
        }

        private MenuGroup[] MenuGroups { get; set; }

        public string Iteration { get => (string)GetValue(IterationProperty); set => SetValue(IterationProperty, value); }

        public object ItemsSource { get => GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }

        public Model.Localisation Localisation { get => (Model.Localisation)GetValue(LocalisationProperty); set => SetValue(LocalisationProperty, value); }

        public bool IsVisibleWhenSingle { get => (bool)GetValue(IsVisibleWhenSingleProperty); set => SetValue(IsVisibleWhenSingleProperty, value); }
    }
}
