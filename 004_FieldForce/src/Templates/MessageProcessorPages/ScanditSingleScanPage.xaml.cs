/*
 * Code-behind for a XAML-defined resource dictionary, whose constructor fills it with the entries
 * declared in its paired markup.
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
    [Expose(typeof(ResourceDictionary), true)]
    public partial class ScanditSingleScanPage : ResourceDictionary
    {
        public ScanditSingleScanPage()
        {
            // Loads the markup's entries into this dictionary, so lookups made after construction
            // can find them.
            InitializeComponent();
        }
    }
}
