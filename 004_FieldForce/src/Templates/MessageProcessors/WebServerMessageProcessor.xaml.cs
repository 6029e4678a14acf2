/*
 * A resource dictionary whose contents are loaded from its paired XAML markup.
 */
namespace FieldForce.Templates.MessageProcessors {
    
    
    [global::FieldForce.Core.Expose(typeof(global::Xamarin.Forms.ResourceDictionary), true)]
    public partial class WebServerMessageProcessor : global::Xamarin.Forms.ResourceDictionary {
        
        public WebServerMessageProcessor() {
            // The XAML entries join the dictionary here, during construction.
            InitializeComponent();
        }
    }
}
