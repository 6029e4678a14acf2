/*
 * Resource dictionary loaded from its XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using FieldForce.Core;

namespace FieldForce.Templates.MessageProcessorPages
{
    [Expose(typeof(ResourceDictionary), true)]
    public partial class ScanditMatrixScanPage : ResourceDictionary
    {
        public ScanditMatrixScanPage()
        {
            // With no class-level XamlCompilation attribute, any assembly-level setting decides
            // how this markup is loaded.
            InitializeComponent();
        }
    }
}
