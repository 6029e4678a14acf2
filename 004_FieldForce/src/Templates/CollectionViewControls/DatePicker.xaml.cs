/*
 * Resource dictionary whose entries come from its paired XAML file, marked with the Expose
 * attribute under "CVDatePicker".
 */
using FieldForce.XamlControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Runtime.CompilerServices;

namespace FieldForce.Templates.CollectionViewControls
{
	[FieldForce.Core.Expose(typeof(ResourceDictionary), "CVDatePicker", true)]
	public partial class DatePicker : ResourceDictionary
	{
		public DatePicker()
		{
			// Loads the XAML-defined resources; without this call the dictionary stays empty.
			InitializeComponent();
		}
	}
}
