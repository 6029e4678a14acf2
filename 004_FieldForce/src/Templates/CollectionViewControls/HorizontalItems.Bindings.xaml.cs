/*
 * Supplies path bindings for the horizontal items template as static properties, each building a
 * new Binding on every read, so views applying them never share one binding object.
 */
using Xamarin.Forms;

namespace FieldForce.Templates.CollectionViewControls
{
    public partial class HorizontalItems
    {
        // Bindings used by the "HorizontalItemsTemplate" entry; the data context is a
        // FieldForce.ControlBindings.HorizontalItemsTemplate.
        internal static BindingBase ItemBinding =>
            new Xamarin.Forms.Binding("Item", BindingMode.TwoWay);

        /// <summary>
        /// Two-way, so layout changes made in the view are written back to the item.
        /// </summary>
        internal static BindingBase FrozenLayoutBinding =>
            new Xamarin.Forms.Binding("Item.FrozenLayout", BindingMode.TwoWay);

        internal static BindingBase ManagerBinding =>
            new Xamarin.Forms.Binding("Item.Manager");

        internal static BindingBase HasFrozenLayoutBinding =>
            new Xamarin.Forms.Binding("Item.HasFrozenLayout");

        /// <summary>
        /// Two-way through the adaptor's filtered layouts, letting the view update the item's
        /// filtered list.
        /// </summary>
        internal static BindingBase FilteredLayoutsBinding =>
            new Xamarin.Forms.Binding("Item.LayoutAdaptor.FilteredLayouts", BindingMode.TwoWay);
    }
}
