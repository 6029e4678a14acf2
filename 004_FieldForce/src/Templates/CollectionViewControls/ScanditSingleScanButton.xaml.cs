/*
 * Resource dictionary whose entries come from its paired XAML, loaded when constructed.
 */
using FieldForce.Core;

using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.CollectionViewControls
{
    [Expose(typeof(Xamarin.Forms.ResourceDictionary), "CVScanditSingleScanButton", true)]
    public partial class ScanditSingleScanButton : Xamarin.Forms.ResourceDictionary
    {
        public ScanditSingleScanButton()
        {
            // Loads the XAML-defined resources; without this call the dictionary stays empty.
            InitializeComponent();
        }
    }
}
