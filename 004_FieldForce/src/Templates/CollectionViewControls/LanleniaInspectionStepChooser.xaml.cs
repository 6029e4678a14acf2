/*
 * Code-behind for a compiled XAML resource dictionary whose constructor fills it with the
 * resources its markup defines.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FieldForce.Core;
using FieldForce.XamlControls;

namespace FieldForce.Templates.CollectionViewControls
{
    [Expose(typeof(ResourceDictionary), "CVLanleniaInspectionStepChooser", true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LanleniaInspectionStepChooser : ResourceDictionary
    {
        public LanleniaInspectionStepChooser()
        {
            // Until this generated call runs, the dictionary holds none of its markup-defined
            // resources.
            InitializeComponent();
        }
    }
}
