/*
 * Provides a resource dictionary whose entries come from its paired XAML markup, loaded by the
 * constructor.
 */
using FieldForce.Core;
using Xamarin.Forms;

namespace FieldForce.Templates.CollectionViewControls
{
    [Expose(typeof(ResourceDictionary), "CVImageBuilderPreview", true)]
    public partial class ImageBuilderPreview : ResourceDictionary
    {
        public ImageBuilderPreview()
        {
            // Without this generated call, the dictionary stays empty.
            InitializeComponent();
        }
    }
}
