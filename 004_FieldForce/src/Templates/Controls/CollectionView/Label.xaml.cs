/*
 * Backs a XAML resource dictionary, filling it from its paired markup when constructed.
 */
using FieldForce.Core;


using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.Controls.CollectionView {
    [Expose(typeof(ResourceDictionary), "CVLabel", true)]
    public partial class Label : ResourceDictionary {
        public Label () {
            // Loads the XAML-declared resources; without it the dictionary stays empty.
            InitializeComponent ();
        }
    }
}
