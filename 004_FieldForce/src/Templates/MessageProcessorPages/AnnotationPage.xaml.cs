/*
 * A resource dictionary whose entries come from its paired XAML markup.
 */
namespace FieldForce.Templates.MessageProcessorPages {
    
    
    [global::FieldForce.Core.Expose(typeof(global::Xamarin.Forms.ResourceDictionary), true)]
    public partial class AnnotationPage : global::Xamarin.Forms.ResourceDictionary {
        
        public AnnotationPage() {
            // Fills the dictionary from the XAML; without this call those resources are never
            // added.
            InitializeComponent();
        }
    }
}
