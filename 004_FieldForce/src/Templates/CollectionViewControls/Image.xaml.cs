/*
 * Resource dictionary built from compiled XAML, marked with the Expose attribute and the name
 * CVImage.
 */
using FieldForce.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.CollectionViewControls
{
    [Expose(typeof(ResourceDictionary), "CVImage", true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Image : ResourceDictionary
    {
        public Image()
        {
            // Loads the resources declared in the paired XAML file; without this call the
            // dictionary stays empty.
            InitializeComponent();
        }
    }
}
