namespace FieldForce.Templates.MessageProcessorPages {
    
    
    /// <summary>
    /// XAML compilation is skipped, so LoadFromXaml parses the markup whenever an instance is built
    /// and errors appear at runtime.
    /// </summary>
    [global::Xamarin.Forms.Xaml.XamlFilePathAttribute("Templates\\MessageProcessorPages\\AnylineTextScanPage.xaml")]
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Skip)]
    [global::FieldForce.Core.Expose(typeof(global::Xamarin.Forms.ResourceDictionary), true)]
    public class AnylineTextScanPage : global::Xamarin.Forms.ResourceDictionary {
        
        public AnylineTextScanPage() {
            InitializeComponent();
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void InitializeComponent() {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::FieldForce.Templates.MessageProcessorPages.AnylineTextScanPage));
        }
    }
}
