/*
 * Code-behind for a resource dictionary whose XAML is compiled at build time.
 */
using FieldForce.Core;
using Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace FieldForce.Templates.Controls
{
	[Expose(typeof(ResourceDictionary), true)]
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class HorizontalItems : ResourceDictionary
	{
		public HorizontalItems()
		{
			// Loads the resources defined in the XAML into this dictionary; without this call it
			// stays empty.
			InitializeComponent ();
		}
	}
}
