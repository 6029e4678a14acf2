/*
 * Compiled XAML resource dictionary for collection-view file opening, tagged by Expose with the
 * name CVFileOpener.
 */
using FieldForce.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.CollectionViewControls
{
    [Expose(typeof(ResourceDictionary), "CVFileOpener", true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FileOpener : ResourceDictionary
    {
        public FileOpener()
        {
            // Loads the XAML-declared resources; without this call the dictionary stays empty.
            InitializeComponent();
        }
    }
}
