/*
 * Resource dictionary filled from its paired XAML markup when an instance is constructed.
 */
namespace ObvaTor.Templates.Controls {
    using Xamarin.Forms;
    
    
    [global::FieldForce.Core.ExposeAttribute(typeof(Xamarin.Forms.ResourceDictionary), true)]
    public partial class Combo : Xamarin.Forms.ResourceDictionary {
        
        public Combo() {
            // Generated loader that adds the markup's resources to this dictionary; without it
            // nothing is defined.
            InitializeComponent();
        }
    }
}
