namespace FieldForce.Templates.MessageProcessorPages {
    
    
    /// <summary>
    /// Skipping compilation means LoadFromXaml parses the markup at runtime, so XAML mistakes fail
    /// construction, not the build.
    /// </summary>
    [global::Xamarin.Forms.Xaml.XamlFilePathAttribute("Templates\\MessageProcessorPages\\BarcodeScanPage.xaml")]
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Skip)]
    [global::FieldForce.Core.Expose(typeof(global::Xamarin.Forms.ResourceDictionary), true)]
    public class BarcodeScanPage : global::Xamarin.Forms.ResourceDictionary {
        
        public BarcodeScanPage() {
            InitializeComponent();
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void InitializeComponent() {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::FieldForce.Templates.MessageProcessorPages.BarcodeScanPage));
        }
    }
}
