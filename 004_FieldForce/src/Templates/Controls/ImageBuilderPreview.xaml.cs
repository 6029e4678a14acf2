/*
 * Resource dictionary whose resources are declared in its XAML counterpart.
 */
using Xamarin.Forms;

using FieldForce.Core;

namespace FieldForce.Templates.Controls
{
    [Expose(typeof(ResourceDictionary), true)]
    public partial class ImageBuilderPreview : ResourceDictionary
    {
        public ImageBuilderPreview()
        {
            // Adds those XAML-declared resources to this instance.
            InitializeComponent();
        }
    }
}
