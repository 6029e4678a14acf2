/*
 * Code-behind for a XAML resource dictionary that Expose tags as "DateTimePicker-DataGrid". Its
 * constructor loads the resources declared in XAML.
 */
using FieldForce.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.DataGridControls {
    [Expose(typeof(ResourceDictionary), "DateTimePicker-DataGrid", true)]
    public partial class DateTimePicker : ResourceDictionary {
        public DateTimePicker() {
            InitializeComponent();
        }
    }
}
