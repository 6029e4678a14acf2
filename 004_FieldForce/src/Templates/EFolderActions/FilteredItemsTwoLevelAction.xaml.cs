/*
 * Resource dictionary whose contents come from its paired XAML markup.
 */
using FieldForce.Core;
using Xamarin.Forms;

namespace FieldForce.Templates.EFolderActions
{
    [Expose(typeof(ResourceDictionary), true)]
    public partial class FilteredItemsTwoLevelAction : ResourceDictionary
    {
        public FilteredItemsTwoLevelAction()
        {
            // Loads the XAML-declared resources; without this call the dictionary stays empty.
            InitializeComponent();
        }
    }
}
