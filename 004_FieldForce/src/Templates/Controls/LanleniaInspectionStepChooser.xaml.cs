/*
 * Partial class whose XAML markup supplies this resource dictionary's entries.
 */
using FieldForce.Core;
using Xamarin.Forms;

namespace FieldForce.Templates.Controls {
    
    
    [Expose(typeof(ResourceDictionary), true)]
    public partial class LanleniaInspectionStepChooser : ResourceDictionary {
        public LanleniaInspectionStepChooser() {
            // Loads the paired XAML markup; without this call the dictionary stays empty.
            this.InitializeComponent();
        }
    }
}
