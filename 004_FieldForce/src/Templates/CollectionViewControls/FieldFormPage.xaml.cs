/*
 * A Xamarin.Forms resource dictionary whose constructor fills it with the resources declared in
 * its paired XAML.
 */
namespace FieldForce.Templates.CollectionViewControls {
    [global::FieldForce.Core.ExposeAttribute(typeof(global::Xamarin.Forms.ResourceDictionary), "CVFilePicker", true)]
    public partial class FilePicker : global::Xamarin.Forms.ResourceDictionary {
        
        public FilePicker() {
            // Without this call, none of the XAML-declared resources would be added to the
            // dictionary.
            this.InitializeComponent();
        }
    }
}
