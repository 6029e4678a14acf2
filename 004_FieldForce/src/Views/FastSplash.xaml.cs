/*
 * A view deriving from ViewBase whose XAML is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


using BrivaNix.Blockly;

namespace FieldForce.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FastSplash : ViewBase
    {
        public FastSplash()
        {
            // Creates the controls declared in the paired XAML; without this call the page stays
            // empty.
            InitializeComponent();
        }
    }
}
