/*
 * Resource dictionary whose entries come from its paired XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using FieldForce.Core;

namespace FieldForce.Templates.CollectionViewEFolderActions
{
    [Expose(typeof(ResourceDictionary), "CVGroupedItems", true)]
    public partial class GroupedItems : ResourceDictionary
    {
        public GroupedItems()
        {
            // Loads the XAML-declared resources into this dictionary.
            InitializeComponent();
        }
    }
}
