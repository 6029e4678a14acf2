/*
 * Code-behind for a XAML resource dictionary whose entries are declared in the paired markup.
 */
using FieldForce.Core;

using Xamarin.Forms;

namespace FieldForce.Templates.CollectionViewControls {
    [Expose(typeof(ResourceDictionary), "CVFormActionButton", true)]
    public partial class FormActionButton : ResourceDictionary {
        public FormActionButton() {
            // Loads the XAML-declared resources; without this call the dictionary stays empty.
            InitializeComponent();
        }
    }
}
