/*
 * Code-behind for a XAML resource dictionary, registered through the Expose attribute under the
 * key CVDateTimeRangePicker.
 */
using Xamarin.Forms;

using FieldForce.Model;
using FieldForce.Core;
using FieldForce.XamlControls;

namespace FieldForce.Templates.CollectionViewControls
{
    /// <summary>
    /// Template for the FieldForce.Controls.DateTimeRangePicker (custom control)
    /// </summary>
    [Expose(typeof(ResourceDictionary), "CVDateTimeRangePicker", true)]
    public partial class DateTimeRangePicker : ResourceDictionary
    {
        public DateTimeRangePicker()
        {
            // Loads the resources declared in the paired XAML; without this call the dictionary
            // stays empty.
            InitializeComponent();
        }
    }
}
