/*
 * Code-behind for a XAML resource dictionary tagged by Expose as "DamageCheck-DataGrid".
 * Constructing it loads the XAML-declared resources.
 */
using FieldForce.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.DataGridControls {
    [Expose(typeof(ResourceDictionary), "DamageCheck-DataGrid", true)]
    public partial class DamageCheck : ResourceDictionary {
        public DamageCheck() {
            InitializeComponent();
        }
    }
}
