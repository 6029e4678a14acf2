/*
 * Resource dictionary whose entries are defined in its paired XAML and loaded by the constructor.
 */
using FieldForce.Core;
using Xamarin.Forms;

namespace FieldForce.Templates.CollectionViewControls
{
    [Expose(typeof(ResourceDictionary), "CVPdfPicker", true)]
    public partial class PdfPicker : ResourceDictionary
    {
        public PdfPicker()
        {
            // Without this call the XAML-defined resources are never added to the dictionary.
            InitializeComponent();
        }
    }
}
