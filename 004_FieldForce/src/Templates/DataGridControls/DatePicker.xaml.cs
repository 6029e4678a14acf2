/*
 * Code-behind for a XAML resource dictionary tagged by Expose as "DatePicker-DataGrid".
 * Constructing it loads the XAML-declared resources.
 */
using FieldForce.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.DataGridControls {
    [Expose(typeof(ResourceDictionary), "DatePicker-DataGrid", true)]
    public partial class DatePicker : ResourceDictionary {
        public DatePicker() {
            InitializeComponent();
        }
    }
}
