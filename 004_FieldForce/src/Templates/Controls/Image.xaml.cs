/*
 * Resource dictionary built from the matching XAML file.
 */
using Xamarin.Forms;

using FieldForce.Core;

namespace FieldForce.Templates.Controls
{
    [Expose(typeof(ResourceDictionary), true)]
    public partial class Image : ResourceDictionary
    {
        public Image()
        {
            // Parses that markup and adds its resources here.
            InitializeComponent();
        }
    }
}
