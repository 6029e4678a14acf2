/*
 * A Xamarin.Forms resource dictionary filled from its paired XAML when constructed.
 */
namespace FieldForce.Templates.CollectionViewControls {
    [global::FieldForce.Core.Expose(typeof(global::Xamarin.Forms.ResourceDictionary), "CVFallback", true)]
    public partial class Fallback : global::Xamarin.Forms.ResourceDictionary {
        public Fallback() {
            // Loads the XAML-declared resources; without it the dictionary stays empty.
            InitializeComponent();
        }
    }
}
