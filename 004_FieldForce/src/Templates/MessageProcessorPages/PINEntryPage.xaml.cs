/*
 * Code-behind for a XAML resource dictionary that is filled when constructed.
 */
using FieldForce.Core;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace FieldForce.Templates.MessageProcessorPages
{
    [XamlCompilation(XamlCompilationOptions.Skip)]
    [Expose(typeof(ResourceDictionary), true)]
    public partial class PINEntryPage : ResourceDictionary
    {
        public PINEntryPage()
        {
            // XAML compilation is skipped, so the markup is parsed here at runtime.
            InitializeComponent();
        }
    }
}
