/*
 * A resource dictionary whose entries are defined in its paired XAML markup.
 */
namespace FieldForce.Templates.Controls
{
    [global::FieldForce.Core.Expose(typeof(global::Xamarin.Forms.ResourceDictionary), true)]
    public partial class DateTimeRangePicker : global::Xamarin.Forms.ResourceDictionary
    {
        public DateTimeRangePicker()
        {
            // Without this call, the XAML-defined resources are never loaded into the dictionary.
            this.InitializeComponent();
        }
    }
}
