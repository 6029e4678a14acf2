/*
 * Code-behind for a XAML-compiled Xamarin.Forms page that derives from ViewBase and only loads its
 * markup.
 */
using FieldForce.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SyncConnect : ViewBase
    {
        public SyncConnect()
        {
            // Builds the controls declared in XAML; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
