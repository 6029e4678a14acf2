namespace ObvaTor.Templates.Controls {
    using Xamarin.Forms;
    
    
    [global::ObvaTor.Core.ExposeAttribute(typeof(Xamarin.Forms.ResourceDictionary), true)]
    public partial class Combo : Xamarin.Forms.ResourceDictionary {
        
        public Combo() {
            // Loads the XAML; without it this dictionary holds no "Combo" template.
            InitializeComponent();
        }
    }
}
