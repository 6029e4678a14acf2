using FieldForce.ControlBindings;
using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    using Binding = Xamarin.Forms.Binding;
    /// <summary>
    /// The Ribbon of an item of an Items control: its Body, then a button that deletes the Item
    /// (the Items' DeleteItemCommand with the item's layout), hidden while the Items hide deleting.
    /// </summary>
    public class ItemsRibbon : Ribbon
    {
        public static readonly BindableProperty ItemProperty = BindableProperty.Create(nameof(Item), typeof(Item), typeof(ItemsRibbon));

        public ItemsRibbon()
        {
            var delete = new RibbonButton { Icon = "trash-alt" };
            delete.SetBinding(RibbonButton.CommandProperty, new Binding("Item.Items.DeleteItemCommand", source: this));
            delete.SetBinding(RibbonButton.CommandParameterProperty, new Binding("Item.Layout", source: this));
            delete.SetBinding(IsVisibleProperty, new Binding("Item.Items.HideDelete", source: this, converter: new Converters.InverseConverter()));
            Buttons.Add(delete);
        }

        public Item Item { get => (Item)GetValue(ItemProperty); set => SetValue(ItemProperty, value); }
    }
}
