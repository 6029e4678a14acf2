/*
 * Backs a resource dictionary declared in XAML, whose resources load when an instance is built.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
// ReSharper disable InconsistentNaming
// ReSharper disable UnusedType.Global
namespace FieldForce.Templates.CollectionViewEFolderActions {
    using Exposed = Core.ExposeAttribute;

    [Exposed(typeof(ResourceDictionary), "CVWebServerAction", true)]
    public partial class WebServerAction : Xamarin.Forms.ResourceDictionary {
        public WebServerAction() {
        // Loads the paired XAML markup into this dictionary; skipping it leaves none of the
        // markup's resources.
        InitializeComponent();
        }
    }
}
