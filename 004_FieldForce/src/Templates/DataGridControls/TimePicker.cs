/*
 * Exposes a XAML-backed resource dictionary as "TimePicker-DataGrid"; its constructor loads the
 * markup via InitializeComponent.
 */
namespace FieldForce.Templates.DataGridControls
{
	[Core.Expose ( typeof(Xamarin.Forms.ResourceDictionary), "TimePicker-DataGrid", true )]
	public partial class TimePicker : Xamarin.Forms.ResourceDictionary
	{
		public TimePicker()
		{
			InitializeComponent();
		}
	}
}
