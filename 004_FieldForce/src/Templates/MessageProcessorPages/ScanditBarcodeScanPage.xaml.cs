/*
 * Code-behind for a resource dictionary that is loaded from XAML when constructed.
 */
using FieldForce.Core;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace FieldForce.Templates.MessageProcessorPages
{
    [XamlCompilation(XamlCompilationOptions.Skip)]
    [Expose(typeof(ResourceDictionary), true)]
    public partial class ScanditBarcodeScanPage : ResourceDictionary
    {
        public ScanditBarcodeScanPage()
        {
            // XAML compilation is skipped, so this parses the markup at runtime.
            InitializeComponent();
        }
    }
}
