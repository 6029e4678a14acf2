namespace FieldForce.Templates.MessageProcessorPages {
    
    
    /// <summary>
    /// Compilation is skipped, so the XAML is parsed at runtime on each construction and markup
    /// errors only surface then.
    /// </summary>
    [global::Xamarin.Forms.Xaml.XamlFilePathAttribute("Templates\\MessageProcessorPages\\AnylineLicenceScanPage.xaml")]
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Skip)]
    [global::FieldForce.Core.Expose(typeof(global::Xamarin.Forms.ResourceDictionary), true)]
    public class AnylineLicenceScanPage : global::Xamarin.Forms.ResourceDictionary {
        
        public AnylineLicenceScanPage() {
            InitializeComponent();
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void InitializeComponent() {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::FieldForce.Templates.MessageProcessorPages.AnylineLicenceScanPage));
        }
    }
}
