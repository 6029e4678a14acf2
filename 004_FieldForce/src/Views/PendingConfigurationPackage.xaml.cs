/*
 * Code-behind for a XAML page compiled at build time; it only loads the page's markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PendingConfigurationPackage : ViewBase
    {
        public PendingConfigurationPackage()
        {
            // Builds the controls declared in the XAML; without it the page stays empty.
            InitializeComponent();
        }
    }
}
