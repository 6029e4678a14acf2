/*
 * Resource dictionary populated from its XAML markup when constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.Controls
{
    [Core.Expose(typeof(ResourceDictionary), true)]
    public partial class LineBreak : ResourceDictionary
    {
        public LineBreak()
        {
            // Loads the markup-declared resources.
            InitializeComponent();
        }
    }
}
