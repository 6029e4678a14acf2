/*
 * Its resources come entirely from the paired XAML, which InitializeComponent loads into this
 * dictionary on construction.
 */
using FieldForce.Data;
using FieldForce.XamlControls;
using FieldForce;
using Xamarin.Forms;

namespace FieldForce.Templates.Controls
{
	[Core.Expose(typeof(ResourceDictionary), true)]
	public partial class DateTimePicker : ResourceDictionary
	{
		public DateTimePicker()
		{
			InitializeComponent();
		}
	}
}
