/*
 * Code-behind for a XAML resource dictionary that the Expose attribute tags as "Combo-DataGrid".
 * Its constructor fills it from the paired XAML.
 */
using FieldForce.Core;
using FieldForce.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.DataGridControls {
    [Expose(typeof(ResourceDictionary), "Combo-DataGrid", true)]
    public partial class Combo : ResourceDictionary {
        public Combo() {
            InitializeComponent();
        }
    }
}
