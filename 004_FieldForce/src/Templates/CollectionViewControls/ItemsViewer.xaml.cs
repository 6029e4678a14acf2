/*
 * Resource dictionary whose content comes from its paired XAML, exposed under the name
 * CVItemsViewer.
 */
using FieldForce.Core;
using Xamarin.Forms;

namespace FieldForce.Templates.CollectionViewControls
{
    [Expose(typeof(ResourceDictionary), "CVItemsViewer", true)]
    public partial class ItemsViewer : ResourceDictionary
    {
        public ItemsViewer()
        {
            // Loads the XAML-declared resources; without this call the dictionary stays empty.
            InitializeComponent();
        }
    }
}
