/*
 * Resource dictionary whose contents come from its compiled XAML, tagged for exposure under the
 * key "CVItemSelector_Search".
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FieldForce.Controls;
using FieldForce.Core;

namespace FieldForce.Templates.CollectionViewControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [Expose(typeof(ResourceDictionary), "CVItemSelector_Search", true)]
     public partial class ItemSelector_Search : ResourceDictionary
    {
        public ItemSelector_Search()
        {
            // Loads the XAML-defined resources into this dictionary; without this call it stays
            // empty.
            InitializeComponent();
        }
    }
}
