/*
 * Declares a XAML resource dictionary, exposed as CVDisplayFormButton, whose constructor fills it
 * from its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FieldForce.Core;
using FieldForce.XamlControls;
using FieldForce.Controls;

namespace FieldForce.Templates.CollectionViewControls {
    [Expose(typeof(ResourceDictionary), "CVDisplayFormButton", false)]
    public partial class DisplayFormButton : ResourceDictionary {
        public DisplayFormButton() {
            // Loads the paired XAML, so the dictionary's resources exist only after this call.
            InitializeComponent();
        }
    }
}
