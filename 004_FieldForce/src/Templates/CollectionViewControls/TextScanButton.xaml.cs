/*
 * Provides a resource dictionary defined in XAML, tagged by the Expose attribute with the name
 * CVTextScanButton.
 */
using FieldForce.XamlControls;
using FieldForce.Model;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FieldForce.Core;

namespace FieldForce.Templates.CollectionViewControls
{
    [Expose(typeof(ResourceDictionary), "CVTextScanButton", true)]
    public partial class TextScanButton : ResourceDictionary
    {
        public TextScanButton()
        {
            // Loads the resources declared in the paired XAML markup into this dictionary.
            InitializeComponent();
        }
    }
}
