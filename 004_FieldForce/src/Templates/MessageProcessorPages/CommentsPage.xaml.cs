namespace FieldForce.Templates.MessageProcessorPages {
    
    
    /// <summary>
    /// Not compiled: the XAML is parsed at runtime in InitializeComponent, so markup errors throw
    /// when this is constructed.
    /// </summary>
    [global::Xamarin.Forms.Xaml.XamlFilePathAttribute("Templates\\MessageProcessorPages\\CommentsPage.xaml")]
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Skip)]
    [global::FieldForce.Core.Expose(typeof(global::Xamarin.Forms.ResourceDictionary), true)]
    public class CommentsPage : global::Xamarin.Forms.ResourceDictionary {
        
        public CommentsPage() {
            InitializeComponent();
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void InitializeComponent() {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::FieldForce.Templates.MessageProcessorPages.CommentsPage));
        }
    }
}
