/*
 * Backs a resource dictionary whose entries come from its XAML markup.
 */
using FieldForce.Core;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace FieldForce.Templates.MessageProcessorPages
{
    [XamlCompilation(XamlCompilationOptions.Skip)]
    [Expose(typeof(ResourceDictionary), true)]
    public partial class PhotoCropPage : ResourceDictionary
    {
        public PhotoCropPage()
        {
            // Loads the entries at runtime, because XAML compilation is skipped.
            InitializeComponent();
        }
    }
}
