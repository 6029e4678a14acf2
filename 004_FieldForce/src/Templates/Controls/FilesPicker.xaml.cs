/*
 * Resource dictionary whose constructor loads the resources declared in its paired XAML markup
 * through the generated InitializeComponent call.
 */
using FieldForce.Core;
using FieldForce.Model;
using FieldForce.XamlControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.Controls
{
    [Expose(typeof(ResourceDictionary), true)]
    public partial class FilesPicker : ResourceDictionary
    {
        public FilesPicker()
        {
            InitializeComponent();
        }
    }
}
