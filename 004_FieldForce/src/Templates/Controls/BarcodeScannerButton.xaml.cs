/*
 * Xamarin.Forms resource dictionary whose entries are declared in its companion XAML markup.
 */
namespace FieldForce.Templates.Controls {
    
    
    [global::FieldForce.Core.Expose(typeof(global::Xamarin.Forms.ResourceDictionary), true)]
    public partial class BarcodeScannerButton : global::Xamarin.Forms.ResourceDictionary {
        
        public BarcodeScannerButton() {
            // Without this call the dictionary stays empty.
            this.InitializeComponent();
        }
    }
}
