/*
 * Resource dictionary whose XAML is compiled at build time, registered through Expose under the
 * name CVTransferView.
 */
using FieldForce.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.CollectionViewControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [Expose(typeof(ResourceDictionary), "CVTransferView", true)]
    public partial class TransferView : ResourceDictionary
    {
        public TransferView()
        {
            // Loads the compiled XAML entries into this dictionary; skipping it leaves the
            // dictionary empty.
            InitializeComponent();
        }
    }
}
