/*
 * Defines a resource dictionary whose entries come from its paired compiled XAML; its constructor
 * fills it when created.
 */
namespace FieldForce.Templates.CollectionViewControls {
    
    
    /// <summary>
    /// Interaction logic for BarcodeScannerButton.xaml
    /// </summary>
    [global::FieldForce.Core.Expose(typeof(global::Xamarin.Forms.ResourceDictionary), "CVBarcodeScannerButton", true)]
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class BarcodeScannerButton : global::Xamarin.Forms.ResourceDictionary {
        
        public BarcodeScannerButton() {
            // Loads the XAML-defined resources into this dictionary; without this call it stays
            // empty.
            this.InitializeComponent();
        }
    }
}
