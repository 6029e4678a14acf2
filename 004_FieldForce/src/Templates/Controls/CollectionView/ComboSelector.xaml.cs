/*
 * Resource dictionary whose entries come from its paired XAML, marked for exposure as
 * CVComboSelector.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.Controls.CollectionView {
    [global::FieldForce.Core.Expose(typeof(global::Xamarin.Forms.ResourceDictionary), "CVComboSelector", false)]
    public partial class ComboSelector : global::Xamarin.Forms.ResourceDictionary {
        public ComboSelector () {
            // Loads the XAML-declared resources; without this call the dictionary stays empty.
            InitializeComponent ();
        }
    }
}
