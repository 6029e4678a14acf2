/*
 * Code-behind for a second XAML resource dictionary, filled at construction from its markup.
 */
using FieldForce.Core;
using FieldForce.XamlControls;
using Scandit.DataCapture.Barcode.Data.Unified;
using Scandit.DataCapture.Barcode.UI.Unified;
using Scandit.DataCapture.Core.UI.Unified;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.MessageProcessorPages
{
    [XamlCompilation(XamlCompilationOptions.Skip)]
    [Expose(typeof(ResourceDictionary), true)]
    public partial class ScanditTextScanPage : ResourceDictionary
    {
        public ScanditTextScanPage()
        {
            InitializeComponent();
        }
    }
}
