/*
 * Code-behind for a XAML resource dictionary tagged by Expose as "Display-DataGrid". Constructing
 * it loads the XAML-declared resources.
 */
using FieldForce.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.DataGridControls {
    [Expose(typeof(ResourceDictionary), "Display-DataGrid", true)]
    public partial class Display : ResourceDictionary {
        public Display() {
            InitializeComponent();
        }
    }
}
