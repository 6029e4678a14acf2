/*
 * Resource dictionary whose entries come from its paired XAML markup, loaded on construction.
 */
namespace ObvaTor.Templates.Controls {
    using Xamarin.Forms;
    
    
    [global::FieldForce.Core.ExposeAttribute(typeof(Xamarin.Forms.ResourceDictionary), true)]
    public partial class CheckBox : Xamarin.Forms.ResourceDictionary {
        
        public CheckBox() {
            // Loads the XAML-defined resources into this dictionary; skipping it leaves the
            // dictionary empty.
            InitializeComponent();
        }
    }
}
