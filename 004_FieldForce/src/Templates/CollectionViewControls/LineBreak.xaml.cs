/*
 * Resource dictionary whose XAML-declared entries are loaded when an instance is constructed.
 */
using FieldForce.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.CollectionViewControls
{
    [Expose(typeof(ResourceDictionary), "CVLineBreak", true)]
    public partial class LineBreak : ResourceDictionary
    {
        public LineBreak()
        {
            // Loads the entries from the paired XAML markup into this dictionary.
            InitializeComponent();
        }
    }
}
