/*
 * XAML-backed resource dictionary whose constructor loads the declared resources when created.
 */
namespace FieldForce.Templates.Controls {
    
    
    public partial class BinaryDataItem : global::Xamarin.Forms.ResourceDictionary {
        
        public BinaryDataItem() {
            this.InitializeComponent();
        }
    }
}
