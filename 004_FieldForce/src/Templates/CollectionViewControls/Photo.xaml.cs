/*
 * Resource dictionary whose entries are defined in its paired XAML and loaded when constructed.
 */
using FieldForce.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.CollectionViewControls
{
    [Expose(typeof(ResourceDictionary), "CVPhoto", true)]
    public partial class Photo : ResourceDictionary
    {
        public Photo()
        {
            // Loads the XAML-defined resources; without this call the dictionary has no entries.
            InitializeComponent();
        }
    }
}
