/*
 * Code-behind for a compiled XAML resource dictionary, filled with its resources on construction.
 */
using FieldForce.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.CollectionViewControls
{
    [Expose(typeof(ResourceDictionary), "CVCombo")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Combo : ResourceDictionary
    {
      
        public Combo()
        {
            // Without this call the dictionary stays empty of its XAML-defined resources.
            InitializeComponent();

        }
    }
}
