/*
 * A resource dictionary whose entries come from its paired XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using FieldForce.Core;
using FieldForce.XamlControls;

namespace FieldForce.Templates.Controls
{
	[Expose(typeof(ResourceDictionary), true)]
	public partial class AddressLookup : ResourceDictionary
	{
		public AddressLookup()
		{
			// Loads the XAML-declared resources; without this call the dictionary stays empty.
			InitializeComponent();
		}
	}
}
