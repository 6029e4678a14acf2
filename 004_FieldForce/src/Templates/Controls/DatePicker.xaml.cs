/*
 * A resource dictionary whose entries are declared in its paired XAML file and loaded by the
 * constructor.
 */
using FieldForce.Data;
using FieldForce.XamlControls;
using FieldForce;
using BrivaNix.Blockly.Blocks.Dates;
using Xamarin.Forms;

namespace FieldForce.Templates.Controls
{
	[Core.Expose(typeof(ResourceDictionary), true)]
	public partial class DatePicker : ResourceDictionary
	{
		public DatePicker()
		{
			InitializeComponent();
		}
	}
}
