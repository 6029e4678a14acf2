/*
 * Code-behind that turns its XAML markup into resource dictionary entries.
 */
using FieldForce.Core;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.MessageProcessorPages
{
    [XamlCompilation(XamlCompilationOptions.Skip)]
    [Expose(typeof(ResourceDictionary), true)]
    public partial class PhotoEditPage : ResourceDictionary
    {
        public PhotoEditPage()
        {
            // Parsing the markup at runtime fills the dictionary, because compilation is skipped.
            InitializeComponent();
        }
    }
}
