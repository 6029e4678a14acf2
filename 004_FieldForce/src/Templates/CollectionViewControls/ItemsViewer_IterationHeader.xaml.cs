/*
 * Resource dictionary whose entries come from its paired XAML markup, tagged with the Expose
 * attribute under a name.
 */
using FieldForce.Core;
using Xamarin.Forms;

namespace FieldForce.Templates.CollectionViewControls
{
    [Expose( typeof( ResourceDictionary ), "CVItemsViewer_IterationHeader", true )]
    public partial class ItemsViewer_IterationHeader : ResourceDictionary
    {
        public ItemsViewer_IterationHeader()
        {
            // Loads the resources declared in the XAML; without this call the dictionary stays
            // empty.
            InitializeComponent();
        }
    }
}
