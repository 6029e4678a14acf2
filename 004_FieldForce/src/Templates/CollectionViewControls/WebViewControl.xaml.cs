/*
 * Resource dictionary whose XAML markup is compiled at build time and loaded when an instance is
 * constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Xml.Serialization;
using FieldForce.Core;


namespace FieldForce.Templates.CollectionViewControls
{
    [Expose(typeof(ResourceDictionary), "CVWebViewControl", true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WebViewControl : ResourceDictionary
    {
        public WebViewControl()
        {
            // Fills the dictionary from its compiled XAML; without this call the dictionary would
            // stay empty.
            InitializeComponent();
        }
    }
}
