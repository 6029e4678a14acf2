/*
 * Code-behind for a XAML-defined view derived from ViewBase, with no logic of its own.
 */
using FieldForce.ViewModels;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Views {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [DesignTimeVisible(false)]
    public partial class Migration : ViewBase {
        public Migration() {
            // Builds the elements declared in the paired XAML.
            InitializeComponent();
        }
    }
}
